using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: does Unity's part and no more. It loads a scene of the build list, runs the frames at
/// 1/60 s, turns each typed line into a player's action and prints what each frame changed.
/// </summary>
public static class Program
{
	static Dictionary<string, string> seen = new Dictionary<string, string> (), built;
	static int loads;

	public static void Main (string[] args)
	{
		if (!Start (args.Length > 0 ? args[0] : "Loading"))
			return;
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			Do (line);
	}

	/// <summary>
	/// A fresh run: loads the scene and runs its first frame.
	/// </summary>
	public static bool Start (string scene)
	{
		Engine.Reset ();
		seen = State (true);
		SceneManager.build = Scenes.build.Select (s => new KeyValuePair<string, Action> (s.Key, () => {
			s.Value ();
			built = State (false);
		})).ToList ();
		int index = SceneManager.build.FindIndex (s => s.Key == scene);
		if (index < 0) {
			Console.WriteLine ("scene \"" + scene + "\" is not in this build");
			return false;
		}
		SceneManager.Load (index);
		Report ();
		Run (1);
		return true;
	}

	public static void Do (string line)
	{
		var words = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		KeyCode key;
		float seconds = 0;
		bool held = words.Length == 3 && float.TryParse (words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds);
		if (words[0] == "key" && (words.Length == 2 || held) && Enum.TryParse (words[1], out key)) {
			Engine.Key (key, true);
			Run (held ? Math.Max (1, (int)Math.Round (seconds * 60)) : 1);
			Engine.Key (key, false);
			Run (1);
		} else if (words[0] == "wait" && words.Length == 2 && float.TryParse (words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
			Run ((int)Math.Round (seconds * 60));
		else if ((words[0] == "enter" || words[0] == "exit" || words[0] == "hit") && (words.Length == 2 || words.Length == 3))
			Touch (words[0], words[1], words.Length == 3 ? words[2] : null);
		else if (words.Length == 1 && IsButton (words[0])) {
			Scenes.controller.gameObject.SendMessage (words[0]);
			Run (1);
		} else
			Console.WriteLine ("no such button or action here: " + line);
	}

	static bool IsButton (string name)
	{
		var m = Scenes.controller.GetType ().GetMethod (name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
		return m != null && m.ReturnType == typeof (void) && m.GetParameters ().Length == 0;
	}

	/// <summary>
	/// The other object, by default the bus, enters or leaves the trigger of the object, or hits it:
	/// both sides hear of it, as in Unity's physics.
	/// </summary>
	static void Touch (string what, string name, string otherName)
	{
		var a = GameObject.Find (name);
		var b = otherName == null ? GameObject.FindWithTag ("Player") : GameObject.Find (otherName);
		if (!a || !b || !a.GetComponent<Collider> () || !b.GetComponent<Collider> ()) {
			Console.WriteLine ("no such object to touch here: " + (name + " " + otherName).Trim ());
			return;
		}
		if (what == "hit") {
			a.SendMessage ("OnCollisionEnter", new Collision { gameObject = b });
			b.SendMessage ("OnCollisionEnter", new Collision { gameObject = a });
		} else {
			string message = what == "enter" ? "OnTriggerEnter" : "OnTriggerExit";
			a.SendMessage (message, b.GetComponent<Collider> ());
			b.SendMessage (message, a.GetComponent<Collider> ());
		}
		Run (1);
	}

	/// <summary>
	/// Runs the frames, and one more after a frame that loaded a scene, so that the new scene has
	/// run its first frame.
	/// </summary>
	static void Run (int frames)
	{
		bool loaded = false;
		for (int i = 0; (i < frames || loaded) && !Engine.quit; i++) {
			Engine.Frame ();
			loaded = Report ();
		}
	}

	/// <summary>
	/// Prints each change since the last frame, one line each; after a load, since the scene was built.
	/// </summary>
	static bool Report ()
	{
		bool loaded = loads != SceneManager.loads;
		if (loaded) {
			loads = SceneManager.loads;
			Console.WriteLine ("scene loaded: " + SceneManager.loaded);
			foreach (var global in seen.Where (g => g.Key.EndsWith (" =")))
				built[global.Key] = global.Value;
			seen = built;
		}
		var now = State (true);
		foreach (var change in now.Where (s => !seen.ContainsKey (s.Key) || seen[s.Key] != s.Value))
			Console.WriteLine (change.Key + " " + change.Value);
		foreach (var gone in seen.Where (s => !now.ContainsKey (s.Key) && (s.Value == "shown" || s.Value == "hidden")))
			Console.WriteLine (gone.Key + " removed");
		seen = now;
		return loaded;
	}

	/// <summary>
	/// What the player sees of each object, then PlayerPrefs and the steering settings.
	/// </summary>
	static Dictionary<string, string> State (bool globals)
	{
		var state = new Dictionary<string, string> ();
		foreach (var g in Engine.Objects) {
			state[g.name] = g.activeSelf ? "shown" : "hidden";
			state[g.name + " position:"] = g.transform.position.ToString ();
			state[g.name + " rotation:"] = g.transform.rotation.eulerAngles.ToString ();
			foreach (var c in g.GetComponents<Component> ()) {
				if (c is Behaviour)
					state[g.name + " " + c.GetType ().Name + " enabled:"] = ((Behaviour)c).enabled.ToString ();
				if (c is Text)
					state[g.name + " text:"] = "\"" + ((Text)c).text + "\"";
				if (c is Image)
					state[g.name + " fill:"] = ((Image)c).fillAmount.ToString ("0.###", CultureInfo.InvariantCulture);
				if (c is Renderer)
					state[g.name + " texture:"] = ((Renderer)c).materials[0].mainTexture.name;
			}
		}
		if (!globals)
			return state;
		foreach (var pref in Engine.Prefs)
			state["PlayerPrefs " + pref.Key + " ="] = pref.Value.ToString ();
		state["RCC_Settings useAccelerometerForSteering ="] = RCC_Settings.Instance.useAccelerometerForSteering.ToString ();
		state["RCC_Settings useSteeringWheelForSteering ="] = RCC_Settings.Instance.useSteeringWheelForSteering.ToString ();
		return state;
	}
}
