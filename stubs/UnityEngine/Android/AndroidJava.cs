// Stand-in for Unity's Java bridge (AndroidJavaClass/AndroidJavaObject) and, behind it, the game's own Android
// activity (the native side): every call is recorded in AndroidNative.Calls, and the activity answers by
// UnitySendMessage to the "Komunikacija" object (see AndroidNative.Primi).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		internal readonly string className;
		internal AndroidJavaObject(string className) { this.className = className; }
		public void Call(string methodName, params object[] args) { AndroidNative.Primi(this, methodName, args); }
		public T Call<T>(string methodName, params object[] args) => (T)AndroidNative.Primi(this, methodName, args);
		public T GetStatic<T>(string fieldName)
		{
			if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
				return (T)(object)new AndroidJavaObject("android.app.Activity");
			throw new Exception("java.lang.NoSuchFieldError: " + className + "." + fieldName);
		}
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	// The native side of the game: what the activity does when the scripts call it.
	public static class AndroidNative
	{
		public class Poziv
		{
			public string Name;
			public object[] Args;
			public override string ToString() => Name + "(" + string.Join(", ", Args) + ")";
		}

		// Every call the scripts made to the native side, in order (cleared by EngineHost.Reset).
		public static readonly List<Poziv> Calls = new List<Poziv>();
		// Billing answers unpaid; only test code may switch this on (set back to false by EngineHost.Reset).
		public static bool Paid = false;
		// The version code the native side reports at start (env ANDROID_GAME_VERSION, default 1).
		public static string GameVersion = Environment.GetEnvironmentVariable("ANDROID_GAME_VERSION") ?? "1";
		// Bundles of other apps installed on the device (env ANDROID_INSTALLED_BUNDLES, separated by ';' or ',').
		public static List<string> InstalledBundles = (Environment.GetEnvironmentVariable("ANDROID_INSTALLED_BUNDLES") ?? "")
			.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToList();

		static AndroidNative()
		{
			EngineHost.Resetting += () => { Calls.Clear(); Paid = false; };
		}

		// The activity answers later, by UnitySendMessage (run on the next frame).
		static void Odgovori(string method, string arg)
		{
			EngineHost.SendMessageTo("Komunikacija", method, arg);
		}

		internal static object Primi(AndroidJavaObject obj, string name, object[] args)
		{
			Calls.Add(new Poziv { Name = name, Args = args ?? new object[0] });
			string arg = args != null && args.Length > 0 ? args[0] as string : null;
			switch (name)
			{
				case "getPackageManager":
					return new AndroidJavaObject("android.content.pm.PackageManager");
				case "getLaunchIntentForPackage":
					return InstalledBundles.Contains(arg) ? new AndroidJavaObject("android.content.Intent") : null;
				case "ProveraVideoReklama":
					Odgovori("ProverioVideoReklame", "ima");
					break;
				case "PokrenutUnityZaPaljenjeIgre":
					Odgovori("TrenutnaVerzijaIgre", GameVersion);
					Odgovori("InitializeUpdateCheck", "");
					break;
				case "PustiVideoReklame":
					Odgovori("OdgledaoVideoReklame", arg);
					break;
				case "KupiConsumableInApp":
					if (Paid)
						Odgovori("KupioInApp", arg);
					break;
			}
			return null;
		}
	}
}
