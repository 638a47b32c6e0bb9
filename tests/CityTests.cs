/*
 * Drives the city scene with typed lines through Play and checks the change lines that Program
 * prints, reading the bus's body through Bus. Level sets CityLevels.levelNo before the city loads,
 * so the chosen level is in place when the scene starts. The expected numbers come from the
 * objects, positions and times that Scenes builds.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 8 to 16: the city level from its start to its end.
/// </summary>
public class CityTests
{
	/// <summary>
	/// All four corner triggers, then 2.2 s: the meter test prints 0.008 for the first frame with
	/// all four in, about 0.5 a second, so the meter is full after about 2 s.
	/// </summary>
	static readonly string[] Pickup = { "enter parkingPoint", "enter parkingPoint1", "enter parkingPoint2", "enter parkingPoint3", "wait 2.2" };
	static readonly string[] Drop = { "enter DropPoint", "enter DropPoint1", "enter DropPoint2", "enter DropPoint3", "wait 2.2" };

	static System.Collections.Generic.List<string> Level (int level, params string[] lines)
	{
		CityLevels.levelNo = level;
		return Play.From ("city", lines);
	}

	/// <summary>
	/// FindWithTag sees only active objects; the Player tag is on the bus that Scenes names
	/// playerTag.
	/// </summary>
	static Rigidbody Bus {
		get { return GameObject.FindWithTag ("Player").GetComponent<Rigidbody> (); }
	}

	[Fact]
	public void LevelStartsWithSkinPlaceRouteAndClock ()
	{
		Play.From ("City Level Selection");
		CarSelection.Counter = 2;
		PlayerPrefs.SetInt ("car3", 1);
		var printed = Play.Then ("level8", "next", "wait 5");
		// Counter 2 picks busColor index 2, skin3, and since busBody was built with "default", the
		// skin is the first change after the load.
		Assert.Equal (new[] { "scene loaded: city", "busBody texture: skin3" }, printed.GetRange (printed.IndexOf ("scene loaded: city"), 2));
		Assert.Contains ("playerTag position: (164.9, 86.97, 379.3)", printed);
		Assert.Contains ("playerTag rotation: (0, 90, 0)", printed);
		Assert.Contains ("lv3 shown", printed);
		// Level 8 takes route (8 - 1) % 5 + 1 = lv3 and 195 s, shown as 194 s left, 03:14.
		Assert.Contains ("TimeDisplay text: \"03:14\"", printed);
		CarSelection.Counter = 4;
		Assert.DoesNotContain ("busBody texture: skin5", Level (1));
	}

	[Fact]
	public void LaterLevelsTakeTheFirstFiveRoutesWithTheirOwnTime ()
	{
		int[] seconds = { 200, 170, 190, 160, 170, 190, 170, 195, 160, 140, 140, 170, 150, 140, 130 };
		for (int level = 1; level <= 15; level++) {
			var printed = Level (level);
			Assert.Contains ("lv" + ((level - 1) % 5 + 1) + " shown", printed);
			// The first reading is one second under the level's time: level 2 has 170 s, so 169
			// gives "02:49"; the fixed leading 0 holds because no time reaches 10 minutes.
			int left = seconds[level - 1] - 1;
			Assert.Contains (string.Format ("TimeDisplay text: \"0{0}:{1:00}\"", left / 60, left % 60), printed);
		}
	}

	[Fact]
	public void AllFourCornersFillTheMeterAndAnyOneEmptiesIt ()
	{
		var printed = Level (1, "enter parkingPoint", "enter parkingPoint1", "enter parkingPoint2", "enter parkingPoint3");
		// The last line of the frame after the fourth corner: the meter has just started filling.
		Assert.Equal ("parkImg fill: 0.008", printed[printed.Count - 1]);
		// Leaving any corner empties the meter at once, and it stays at 0 while a corner is out.
		Assert.Equal (new[] { "parkImg fill: 0" }, Play.Then ("exit parkingPoint2"));
		Assert.DoesNotContain (Play.Then ("wait 1"), line => line.StartsWith ("parkImg"));
		printed = Play.Then ("enter parkingPoint2", "wait 2.2");
		Assert.Contains ("parkImg fill: 1", printed);
		Assert.Contains ("openPick shown", printed);
		Assert.Contains ("PickPoint hidden", printed);
		Assert.Contains ("dropPointLv5 shown", printed);
	}

	[Fact]
	public void PassengersBoardThroughTheOpenDoor ()
	{
		Level (3, Pickup);
		var printed = Play.Then ("doorOpen");
		Assert.Contains ("busGateOpen Animator enabled: True", printed);
		Assert.Contains ("pickCamLv3 shown", printed);
		Assert.Contains ("passenger2 WayPointsRunning enabled: True", printed);
		Assert.True (Bus.isKinematic);
		printed = Play.Then ("wait 3");
		Assert.Contains ("pickCamLv3 hidden", printed);
		Assert.Contains ("closePick shown", printed);
		Play.Then ("wait 1");
		// The walk from (171, 87, 370) by (168, 87, 375) to (166, 87, 379) is about 5.8 + 4.5 =
		// 10.3 units, at Speed 3; passenger1 must end within 1 unit of the last point.
		Assert.True ((GameObject.Find ("passenger1").transform.position - new Vector3 (166, 87, 379)).magnitude < 1);
		// With the default other, the bus, entering Seat changes nothing; a passenger entering it
		// is destroyed, which Report prints as "removed".
		Assert.Empty (Play.Then ("enter Seat"));
		Assert.Equal (new[] { "passenger1 removed" }, Play.Then ("enter Seat passenger1"));
		printed = Play.Then ("doorClose", "wait 1");
		Assert.Contains ("busGateClose shown", printed);
		Assert.Contains ("closePick hidden", printed);
		Assert.False (Bus.isKinematic);
	}

	[Fact]
	public void DropOffPaysAndCompletesTheLevel ()
	{
		Play.From ("City Level Selection");
		PlayerPrefs.SetInt ("TotalScore", 12000);
		Play.Then ("level3", "next", "wait 5");
		Play.Then (Pickup);
		var printed = Play.Then (Drop);
		Assert.Contains ("dropPointLv1 hidden", printed);
		Assert.Contains ("openDrop shown", printed);
		Assert.Contains ("LevelScore text: \"5000\"", printed);
		// 5000 for the level on top of the 12000 set before it: 17000.
		Assert.Contains ("PlayerPrefs TotalScore = 17000", printed);
		printed = Play.Then ("doorOpenDropPoint", "wait 4.9");
		Assert.Contains ("busPassengers3 shown", printed);
		Assert.Contains ("PlayerPrefs lv3 = 1", printed);
		Assert.DoesNotContain ("completepanel shown", printed);
		// The complete panel comes between 4.9 and 5.1 s after the drop door opens.
		printed = Play.Then ("wait 0.2");
		Assert.Contains ("ad: ShowLevelPauseCompleteQuitAds levelcomplete", printed);
		Assert.Contains ("completepanel shown", printed);
		Assert.Contains ("l4 hidden", Play.Then ("next"));
	}

	[Fact]
	public void HittingAnObstacleFailsTheLevel ()
	{
		Level (2, "hit PlayerDetection");
		Assert.True (Bus.isKinematic);
		Assert.Contains ("blackImg shown", Play.Then ("wait 2"));
		var printed = Play.Then ("wait 3");
		// Assert.Single: the failed-level ad is printed exactly once in these 3 s.
		Assert.Single (printed, "ad: ShowLevelPauseCompleteQuitAds levelFailed");
		Assert.Contains ("failPanel shown", printed);
		Assert.Contains ("blackImg hidden", printed);
		// At scale 0.01 each later frame moves game time by 0.01 / 60 = 1/6000 s.
		Assert.Equal (0.01f, Time.timeScale);
	}

	[Fact]
	public void PauseMenuButtons ()
	{
		var printed = Level (4, "pause");
		Assert.Contains ("ad: ShowLevelPauseCompleteQuitAds Pause", printed);
		Assert.Contains ("pasuePanel shown", printed);
		Assert.Contains ("steeringImg Image enabled: False", printed);
		Assert.Equal (0.01f, Time.timeScale);
		printed = Play.Then ("resume");
		Assert.Contains ("pasuePanel hidden", printed);
		Assert.Contains ("myButtons shown", printed);
		Assert.Equal (1f, Time.timeScale);
		printed = Play.Then ("restart");
		Assert.Contains ("scene loaded: city", printed);
		Assert.Contains ("lv4 shown", printed);
		Assert.StartsWith ("open: https://play.google.com/store/apps/developer?id=", Play.Then ("more")[1]);
		Assert.Contains ("scene loaded: City Level Selection", Play.Then ("next"));
		Assert.Contains ("scene loaded: Loading", Level (4, "pause", "home"));
		Assert.Contains ("scene loaded: Menu", Play.Then ("wait 5"));
	}

	[Fact]
	public void CamerasCycleThroughFourViews ()
	{
		var printed = Level (1, "cameras");
		// The button's sound is printed while it runs, before Report lists the frame's changes, so
		// it comes first; the driver is hidden for rccCam1 and rccCam2 and shown again for
		// rccCam3.
		Assert.Equal (new[] { "sound: click", "driver hidden", "rccCam hidden", "rccCam1 shown" }, printed.GetRange (printed.Count - 4, 4));
		Assert.Equal (new[] { "sound: click", "rccCam1 hidden", "rccCam2 shown" }, Play.Then ("cameras"));
		Assert.Equal (new[] { "sound: click", "driver shown", "rccCam2 hidden", "rccCam3 shown" }, Play.Then ("cameras"));
		Assert.Equal (new[] { "sound: click", "rccCam shown", "rccCam3 hidden" }, Play.Then ("cameras"));
	}

	[Fact]
	public void HornSoundsForThreeSeconds ()
	{
		Assert.Contains ("bushorn shown", Level (1, "horn"));
		// The horn lasts 3 s: still shown at 2.9 s, hidden by 3.1 s.
		Assert.DoesNotContain ("bushorn hidden", Play.Then ("wait 2.9"));
		Assert.Contains ("bushorn hidden", Play.Then ("wait 0.2"));
	}

	[Fact]
	public void MapMarkerFollowsTheBus ()
	{
		Level (5);
		// With no gravity, 60 frames of 6 × 1/60 move the bus 6 units along x.
		Bus.velocity = new Vector3 (6, 0, 0);
		var printed = Play.Then ("wait 1");
		Assert.Equal ("TractorPoint position: (-434.71, 60, -218.37)", printed.FindLast (line => line.StartsWith ("TractorPoint")));
	}

	[Fact]
	public void ClockReadsEachSecondAndTimeOverFails ()
	{
		var clock = Level (1, "wait 200").FindAll (line => line.StartsWith ("TimeDisplay"));
		foreach (var reading in new[] { "03:19", "03:00", "02:59", "02:00", "01:00", "00:59", "00:00" })
			Assert.Contains ("TimeDisplay text: \"" + reading + "\"", clock);
		// Readings 03:19 to 00:00 are 199 to 0 s, 200 in all, each printed once as it changes;
		// index 198 is 199 - 198 = 1 s, "00:01".
		Assert.Equal (200, clock.Count);
		Assert.Equal ("TimeDisplay text: \"00:01\"", clock[198]);
		Assert.Contains ("failPanel shown", Play.Then ("wait 6"));
	}
}
