using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does Unity's part for the scripts: builds the scene that is loaded, runs its frames and calls a
/// script's method as a button or SendMessage does. The tests drive it the same way.
/// </summary>
public static class Host
{
	public static bool ended;

	public static void Load(int level)
	{
		Engine.Clear();
		Application.loadedLevel = level;
		ended = false;
		if (level == 1)
			Scenes.Menu();
		else if (level == 2 || level == 3)
			Scenes.Level();
		else
		{
			ended = true;
			Console.WriteLine("scene " + level + " is not in these sources: the run ends");
		}
	}

	public static void Frame()
	{
		int next = Engine.Frame();
		if (Engine.quit)
			ended = true;
		else if (next >= 0)
			Load(next);
	}

	public static void Wait(float seconds)
	{
		for (int i = (int)Math.Round(seconds / Engine.frame); i > 0 && !ended; i--)
			Frame();
	}

	public static T Script<T>() where T : Component =>
		Engine.scene.Select(o => o.GetComponent<T>()).FirstOrDefault(s => s != null);

	/// <summary>Calls the method, public or not, on the scene's script of that type, then runs one frame.</summary>
	public static void Call(string script, string method, params object[] args)
	{
		var target = Engine.scene.SelectMany(o => o.GetComponents<MonoBehaviour>()).FirstOrDefault(s => s.GetType().Name == script);
		var m = target?.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (m == null)
			Console.WriteLine("no " + script + "." + method + " in this scene");
		else
			m.Invoke(target, args.Length > 0 ? args : null);
		Frame();
	}
}
