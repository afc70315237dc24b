// Stand-in for the MiniJSON plug-in (MiniJSON.Json): reads and writes JSON for the saved player
// data, handed on to System.Text.Json. Deserialize gives Dictionary<string,object> (IDictionary),
// List<object> (IList), string, long or double, bool and null; Serialize writes the same kinds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace MiniJSON
{
	public static class Json
	{
		public static object Deserialize(string json)
		{
			if (json == null) return null;
			try
			{
				// JsonDocument stops at 64 levels of nesting, and the JsonException makes this
				// return null; MiniJSON itself has no such depth limit.
				using (JsonDocument doc = JsonDocument.Parse(json)) return Read(doc.RootElement);
			}
			catch (JsonException) { return null; }
		}

		static object Read(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					var dict = new Dictionary<string, object>();
					foreach (JsonProperty p in e.EnumerateObject()) dict[p.Name] = Read(p.Value);
					return dict;
				case JsonValueKind.Array:
					var list = new List<object>();
					foreach (JsonElement item in e.EnumerateArray()) list.Add(Read(item));
					return list;
				case JsonValueKind.String: return e.GetString();
				case JsonValueKind.Number:
					long l;
					if (e.TryGetInt64(out l)) return l;
					return e.GetDouble();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				default: return null;
			}
		}

		public static string Serialize(object obj)
		{
			var stream = new MemoryStream();
			using (var w = new Utf8JsonWriter(stream, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
				Write(w, obj);
			return System.Text.Encoding.UTF8.GetString(stream.ToArray());
		}

		static void Write(Utf8JsonWriter w, object value)
		{
			if (value == null) w.WriteNullValue();
			else if (value is string s) w.WriteStringValue(s);
			else if (value is bool b) w.WriteBooleanValue(b);
			else if (value is IDictionary d)
			{
				w.WriteStartObject();
				foreach (DictionaryEntry entry in d)
				{
					w.WritePropertyName(entry.Key.ToString());
					Write(w, entry.Value);
				}
				w.WriteEndObject();
			}
			else if (value is IList list)
			{
				w.WriteStartArray();
				foreach (object item in list) Write(w, item);
				w.WriteEndArray();
			}
			else if (value is char c) w.WriteStringValue(c.ToString());
			else if (value is float f) w.WriteRawValue(f.ToString("R", CultureInfo.InvariantCulture));
			else if (value is double db) w.WriteNumberValue(db);
			else if (value is decimal m) w.WriteNumberValue(m);
			else if (value is ulong ul) w.WriteNumberValue(ul);
			else if (value is sbyte || value is byte || value is short || value is ushort || value is int || value is uint || value is long)
				w.WriteNumberValue(Convert.ToInt64(value));
			else w.WriteStringValue(value.ToString());
		}
	}
}
