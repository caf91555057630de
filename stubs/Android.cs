// Stand-in for the Android device reached through Unity's JNI classes: an object keeps its class
// name, its arguments and the calls made on it, and an activity's startActivity shows the chooser.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public string className;
		object[] args;
		List<(string method, object[] args)> calls = new List<(string, object[])>();

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			this.args = args;
		}

		/// <summary>Setters return the object itself, as Intent's do.</summary>
		public T Call<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return (T)(object)this;
		}

		public void Call(string methodName, params object[] args)
		{
			calls.Add((methodName, args));
			if (methodName != "startActivity") return;
			var chooser = (AndroidJavaObject)args[0];
			var intent = (AndroidJavaObject)chooser.args[0];
			Engine.Show("activity started: chooser \"" + chooser.args[1] + "\" for " + intent.Arg("setAction", 0) + " "
				+ intent.Arg("setType", 0) + ": " + intent.Arg("putExtra", 1));
		}

		object Arg(string method, int index) => calls.FindLast(c => c.method == method).args?[index];

		public T GetStatic<T>(string fieldName) =>
			(T)(fieldName == "currentActivity" ? new AndroidJavaObject("android.app.Activity") : (object)(className + "." + fieldName));

		public T CallStatic<T>(string methodName, params object[] args) => (T)(object)new AndroidJavaObject(className, args);
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
