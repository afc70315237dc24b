// Part of the stand-in for the Unity engine: PlayerPrefs kept in a JSON file (RUNNER_PLAYERPREFS),
// written through on every change so a run persists like a device.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string path = "playerprefs.json";
		static readonly JsonSerializerOptions readable = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		static PlayerPrefs() { Load(Environment.GetEnvironmentVariable("RUNNER_PLAYERPREFS")); }

		internal static void Load(string file)
		{
			path = string.IsNullOrEmpty(file) ? "playerprefs.json" : file;
			values.Clear();
			if (!File.Exists(path)) return;
			using (var doc = JsonDocument.Parse(File.ReadAllText(path)))
			{
				foreach (var p in doc.RootElement.EnumerateObject())
				{
					if (p.Value.ValueKind == JsonValueKind.String) values[p.Name] = p.Value.GetString();
					else if (p.Value.ValueKind == JsonValueKind.Number)
					{
						string raw = p.Value.GetRawText();
						if (raw.IndexOfAny(new[] { '.', 'e', 'E' }) >= 0) values[p.Name] = p.Value.GetSingle();
						else values[p.Name] = p.Value.GetInt32();
					}
				}
			}
		}

		public static void Save()
		{
			var sb = new StringBuilder("{\n");
			int i = 0;
			foreach (var kv in values)
			{
				sb.Append("  ").Append(JsonSerializer.Serialize(kv.Key, readable)).Append(": ");
				if (kv.Value is string s) sb.Append(JsonSerializer.Serialize(s, readable));
				else if (kv.Value is int n) sb.Append(n.ToString(CultureInfo.InvariantCulture));
				else
				{
					string f = ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture);
					sb.Append(f.IndexOfAny(new[] { '.', 'E' }) >= 0 ? f : f + ".0");
				}
				sb.Append(++i < values.Count ? ",\n" : "\n");
			}
			sb.Append("}\n");
			File.WriteAllText(path, sb.ToString());
		}

		/// <summary>
		/// Every set, like DeleteKey and DeleteAll below, rewrites the whole file at once; Unity
		/// keeps changes in memory until Save is called or the application quits.
		/// </summary>
		static void Set(string key, object value) { values[key] = value; Save(); }

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }

		public static int GetInt(string key, int defaultValue = 0)
		{
			object v;
			return values.TryGetValue(key, out v) && v is int n ? n : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			object v;
			return values.TryGetValue(key, out v) && v is float f ? f : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			object v;
			return values.TryGetValue(key, out v) && v is string s ? s : defaultValue;
		}

		public static bool HasKey(string key) { return values.ContainsKey(key); }

		public static void DeleteKey(string key) { values.Remove(key); Save(); }

		public static void DeleteAll() { values.Clear(); Save(); }
	}
}
