// Part of the stand-in for the Unity engine: the Android bridge. This is the device: a Java class
// named in javaClasses answers through its stand-in (public members, static ones for an
// AndroidJavaClass; a Java object it returns comes back as an AndroidJavaObject); any other class
// does nothing and returns defaults.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		static readonly Dictionary<string, Type> javaClasses = new Dictionary<string, Type>
		{
			{ "com.unity3d.player.UnityPlayer", typeof(AndroidDevice.UnityPlayer) },
			{ "android.net.Uri", typeof(AndroidDevice.Uri) },
			{ "android.content.Intent", typeof(AndroidDevice.Intent) },
			{ "com.redbricklane.zapr.unity.banner.ZaprInterstitialPlugin", typeof(Zapr.ZaprInterstitialPlugin) },
		};

		readonly Type type;
		readonly object instance;

		public AndroidJavaObject(string className, params object[] args)
		{
			if (javaClasses.TryGetValue(className, out type) && !(this is AndroidJavaClass))
				instance = Activator.CreateInstance(type, Unwrap(args));
		}

		AndroidJavaObject(object instance)
		{
			this.instance = instance;
			type = instance.GetType();
		}

		public void Call(string methodName, params object[] args) { Invoke(methodName, args); }
		public T Call<T>(string methodName, params object[] args) { return Wrap<T>(Invoke(methodName, args)); }
		public T CallStatic<T>(string methodName, params object[] args) { return Wrap<T>(Invoke(methodName, args)); }
		public T GetStatic<T>(string fieldName) { return type == null ? default(T) : Wrap<T>(type.GetField(fieldName).GetValue(null)); }
		public void Dispose() { }

		object Invoke(string methodName, object[] args)
		{
			MethodInfo method = type == null ? null : type.GetMethod(methodName);
			return method == null ? null : method.Invoke(instance, Unwrap(args));
		}

		static object[] Unwrap(object[] args)
		{
			return args.Select(a => a is AndroidJavaObject java ? java.instance : a).ToArray();
		}

		static T Wrap<T>(object value)
		{
			if (value == null) return default(T);
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(value) : (T)value;
		}
	}
}
