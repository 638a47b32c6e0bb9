/*
 * Keeps the game's scenes as an ordered list of name and builder pairs. Each builder creates
 * GameObjects, which register with the loaded scene, adds the scene's controller script and sets
 * controller for Program's buttons. Wire then fills the script's empty public fields with objects
 * named after those fields. The builders run inside SceneManager.Load before any Awake, so the
 * scripts find those fields already set when they wake.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the objects of each scene in the build list as the game's scenes hold them: each object
/// named after the field that references it, or after its script's class for a trigger.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The loaded scene's controller script, whose public methods the buttons call.
	/// </summary>
	public static MonoBehaviour controller;

	/// <summary>
	/// The order is the build index that Application.LoadLevel(int) and loadedLevel use, and names
	/// must match exactly, so the city scene is "city".
	/// </summary>
	public static readonly List<KeyValuePair<string, Action>> build = new List<KeyValuePair<string, Action>> {
		Scene ("Loading", () => {
			controller = Add ("Loading").AddComponent<Loading> ();
			Add ("StartAppBackPlugin").AddComponent<StartAppBackPlugin> ();
		}),
		Scene ("Menu", () => controller = Wire (Add ("Menu").AddComponent<Menu> (), "exitPanel|controlPanel")),
		Scene ("Mode Selection", () => controller = Wire (Add ("ModeSelection").AddComponent<ModeSelection> (), "")),
		Scene ("City Level Selection", () => {
			// Loading, infoPanel, the five cars and msg1 to msg15 start hidden; the messages and
			// cars are then put under infoPanel, so showing infoPanel wakes only those of them
			// that are shown themselves.
			var levels = Wire (Add ("CityLevels").AddComponent<CityLevels> (), "Loading|infoPanel|.*Car|msg\\d+");
			var letter = new AudioClip { name = "letter" };
			for (int i = 1; i <= 15; i++) {
				var msg = (GameObject)typeof (CityLevels).GetField ("msg" + i).GetValue (levels);
				msg.AddComponent<Text> ().text = "Level " + i;
				msg.AddComponent<AudioSource> ();
				msg.AddComponent<AutoTypeText> ().sound = letter;
				msg.transform.parent = levels.infoPanel.transform;
			}
			foreach (var car in new[] { levels.blueCar, levels.greenCar, levels.redCar, levels.yellowCar, levels.brownCar })
				car.transform.parent = levels.infoPanel.transform;
			controller = levels;
		}),
		Scene ("city", City),
	};

	static KeyValuePair<string, Action> Scene (string name, Action objects)
	{
		return new KeyValuePair<string, Action> (name, () => {
			objects ();
			Add ("Click").AddComponent<AudioSource> ();
		});
	}

	/// <summary>
	/// The tag is set before SetActive; a new object has no scripts yet, so hiding it here wakes or
	/// disables nothing.
	/// </summary>
	static GameObject Add (string name, bool shown = true, string tag = "Untagged")
	{
		var g = new GameObject (name) { tag = tag };
		g.SetActive (shown);
		return g;
	}

	/// <summary>
	/// Fills each unset field of the script with a clip, an object or a component on an object, named
	/// after the field; the objects whose names match hidden start hidden.
	/// </summary>
	static T Wire<T> (T script, string hidden) where T : MonoBehaviour
	{
		// Only null instance fields are filled, so fields assigned beforehand, such as playerTag,
		// are kept; value-type fields are never null once boxed and are skipped, and arrays stay
		// as they are.
		foreach (var f in typeof (T).GetFields ().Where (f => !f.IsStatic && f.GetValue (script) == null)) {
			// The pattern is anchored, so busPassengers\d? hides busPassengers and busPassengers3
			// but not busPassengers12; an empty list gives ^()$, which hides no field.
			bool shown = !Regex.IsMatch (f.Name, "^(" + hidden + ")$");
			if (f.FieldType == typeof (AudioClip))
				f.SetValue (script, new AudioClip { name = f.Name });
			else if (f.FieldType == typeof (GameObject))
				f.SetValue (script, Add (f.Name, shown));
			else if (typeof (Component).IsAssignableFrom (f.FieldType))
				f.SetValue (script, Add (f.Name, shown).AddComponent (f.FieldType));
		}
		return script;
	}

	static void City ()
	{
		var bus = Add ("playerTag", true, "Player");
		bus.AddComponent<Rigidbody> ();
		bus.AddComponent<Collider> ();
		var city = Add ("CityModeController").AddComponent<CityModeController> ();
		city.playerTag = bus;
		city.busColor = Enumerable.Range (1, 5).Select (i => new Texture { name = "skin" + i }).ToArray ();
		// Matched names start hidden: dropPointLv1 to dropPointLv9, lv1 to lv9 and rccCam1 to
		// rccCam9, while rccCam, with no digit, stays shown.
		Wire (city, "completepanel|pasuePanel|failPanel|busGateClose|busPassengers\\d?|bushorn|openPick|closePick|openDrop|doorSound|blackImg|dropPointLv\\d|lv\\d|rccCam\\d|pickCamLv\\d|dropCamLv\\d");
		// busBody starts with the texture "default", so a skin put on at start shows as a change
		// after the load.
		city.busGateOpen.AddComponent<Animator> ().enabled = false;
		city.busBody.AddComponent<Renderer> ().materials[0].mainTexture = new Texture { name = "default" };
		controller = city;
		var pick = Add ("PickPoint", true, "PickPoint");
		foreach (var trigger in new[] { typeof (parkingPoint), typeof (parkingPoint1), typeof (parkingPoint2), typeof (parkingPoint3), typeof (DropPoint), typeof (DropPoint1), typeof (DropPoint2), typeof (DropPoint3), typeof (PlayerDetection), typeof (Seat) }) {
			var g = Add (trigger.Name);
			g.AddComponent (trigger);
			g.AddComponent<Collider> ();
			// Drop triggers sit under dropPointLv1, which is hidden at start, so GameObject.Find
			// cannot reach them until it is shown; Seat rides on the bus.
			g.transform.parent = trigger.Name.StartsWith ("park") ? pick.transform : trigger.Name.StartsWith ("Drop") ? city.dropPointLv1.transform : trigger == typeof (Seat) ? bus.transform : null;
		}
		Add ("TractorPoint").AddComponent<TractorPoint> ().Tractor = bus;
		for (int i = 1; i <= 2; i++) {
			var passenger = Add ("passenger" + i, true, "passengers");
			passenger.transform.position = new Vector3 (170 + i, 87, 370);
			passenger.AddComponent<Rigidbody> ();
			passenger.AddComponent<Collider> ();
			var walk = passenger.AddComponent<WayPointsRunning> ();
			walk.enabled = false;
			walk.Speed = 3;
			walk.doPatrol = false;
			walk.anim = passenger.AddComponent<Animation> ();
			walk.runAnimation = new AnimationClip { name = "run" };
			walk.walkAnimation = new AnimationClip { name = "walk" };
			// ToArray runs the Select inside this pass of the loop, so the names use the current
			// i, e.g. passenger1 waypoint1 at (168, 87, 375), then waypoint2 at (166, 87, 379).
			walk.waypooints = new[] { new Vector3 (168, 87, 375), new Vector3 (166, 87, 379) }.Select ((p, n) => {
				var point = Add ("passenger" + i + " waypoint" + (n + 1));
				point.transform.position = p;
				return point.transform;
			}).ToArray ();
		}
	}
}
