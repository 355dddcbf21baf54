// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject): a device stand-in that
// answers the calls the scripts make. The locale gives this machine's language, an intent keeps what it
// carries, the activity prints what it would share, and any other call (the ad plugins) is printed.
using System;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		readonly string className;
		string action, text, type;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			if (args.Length > 0) action = args[0] as string;
		}

		public T Call<T>(string methodName, params object[] args)
		{
			switch (methodName)
			{
				case "getLanguage":
					return (T)(object)CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
				case "putExtra":
					text = args[1] as string;
					return (T)(object)this;
				case "setType":
					type = args[0] as string;
					return (T)(object)this;
			}
			Call(methodName, args);
			return default(T);
		}

		public void Call(string methodName, params object[] args)
		{
			AndroidJavaObject intent = args.Length > 0 ? args[0] as AndroidJavaObject : null;
			if (methodName == "startActivity" && intent != null)
				Engine.Say("share " + intent.action + " " + intent.type + ": " + intent.text);
			else
				Engine.Say(className + "." + methodName + "(" + string.Join(", ", args.Select(a => a is AndroidJavaObject o ? o.className : a)) + ")");
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			if (methodName == "getDefault") return (T)(object)new AndroidJavaObject(className);
			CallStatic(methodName, args);
			return default(T);
		}

		public void CallStatic(string methodName, params object[] args) { Call(methodName, args); }

		public T GetStatic<T>(string fieldName)
		{
			return (T)(object)new AndroidJavaObject(className + "." + fieldName);
		}

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
