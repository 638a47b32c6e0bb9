/*
 * Plays the splash, main menu and mode selection scenes through Play and checks the printed lines
 * for delays, ads, panel switches, opened pages, quitting and loaded scenes. The menu test runs
 * its steps in one sequence, so each Then acts on the panels left by the line before. Steering
 * settings and CarSelection.Counter are static state that a test sets before the step it checks.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 1 to 5: the splash, its back key, the main menu, the control choice and the mode selection.
/// </summary>
public class MenuTests
{
	[Fact]
	public void SplashLoadsTheMenuAfterFiveSeconds ()
	{
		// The splash loads the menu after 5 seconds: 4.9 is not enough, and 0.2 more (5.1 in all)
		// is.
		Assert.DoesNotContain ("scene loaded: Menu", Play.From ("Loading", "wait 4.9"));
		Assert.Contains ("scene loaded: Menu", Play.Then ("wait 0.2"));
	}

	[Fact]
	public void BackKeyOnTheSplashQuitsWhenNoAdShows ()
	{
		var printed = Play.From ("Loading", "key Escape");
		Assert.Contains ("ad: StartApp loadAd", printed);
		// When no ad shows, quitting is the last printed line and also sets Engine.quit.
		Assert.Equal ("quit", printed[printed.Count - 1]);
		Assert.True (Engine.quit);
	}

	[Fact]
	public void MenuShowsItsPanelsAdsAndAddresses ()
	{
		CarSelection.Counter = 3;
		var printed = Play.From ("Menu", "play");
		// Starting the menu and pressing play leaves the counter at 0, even though it was 3.
		Assert.Equal (0, CarSelection.Counter);
		Assert.Contains ("ad: ShowAdmobSmallBannerTopRight", printed);
		Assert.Equal (new[] { "sound: click", "buttons hidden", "controlPanel shown" }, printed.GetRange (printed.Count - 3, 3));
		Assert.Equal (new[] { "sound: click", "ad: ShowBackPressAds LevelSelectionBack", "buttons shown", "controlPanel hidden" }, Play.Then ("back"));
		// Escape here opens the exit panel with a quit ad and hides the buttons; "no" restores
		// them.
		Assert.Equal (new[] { "sound: click", "ad: ShowLevelPauseCompleteQuitAds Quit", "buttons hidden", "exitPanel shown" }, Play.Then ("key Escape 0.5"));
		Assert.Equal (new[] { "sound: click", "buttons shown", "exitPanel hidden" }, Play.Then ("no"));
		Assert.Contains ("exitPanel shown", Play.Then ("exited"));
		// Index 1 is the opened page, after the click sound at index 0.
		Assert.StartsWith ("open: https://play.google.com/store/apps/developer?id=", Play.Then ("more")[1]);
		Assert.StartsWith ("open: https://play.google.com/store/apps/details?id=", Play.Then ("rate")[1]);
		Assert.Equal (new[] { "sound: click", "scene \"Store\" is not in this build" }, Play.Then ("store"));
		Assert.Equal (new[] { "sound: click", "quit" }, Play.Then ("yes"));
	}

	[Theory]
	[InlineData ("buttonControl", "Button", false, false)]
	[InlineData ("tiltControl", "Tilt", true, false)]
	[InlineData ("steeringControl", "Steering", false, true)]
	public void ControlChoiceReachesTheCitySteering (string button, string control, bool accelerometer, bool wheel)
	{
		// Both flags start opposite to what the chosen control should give, so the asserts at the
		// end only pass if the city level writes them.
		RCC_Settings.Instance.useAccelerometerForSteering = !accelerometer;
		RCC_Settings.Instance.useSteeringWheelForSteering = !wheel;
		var printed = Play.From ("Menu", "play", button);
		Assert.Contains ("PlayerPrefs Control = " + control, printed);
		Assert.Contains ("scene loaded: City Level Selection", printed);
		// "wait 5" covers the loading delay that 4.9 seconds did not.
		Assert.Contains ("scene loaded: city", Play.Then ("level1", "next", "wait 5"));
		Assert.Equal (accelerometer, RCC_Settings.Instance.useAccelerometerForSteering);
		Assert.Equal (wheel, RCC_Settings.Instance.useSteeringWheelForSteering);
	}

	[Fact]
	public void ModeSelectionLoadsItsScenes ()
	{
		Assert.Contains ("scene loaded: City Level Selection", Play.From ("Mode Selection", "city"));
		// Then keeps the Mode Selection scene from this line, so desert is pressed there too.
		Assert.Contains ("scene \"Jungle Level Selection\" is not in this build", Play.From ("Mode Selection", "jungle"));
		Assert.Contains ("scene \"Desert level Selection\" is not in this build", Play.Then ("desert"));
		Assert.Contains ("scene loaded: Menu", Play.Then ("back"));
		Assert.Contains ("scene loaded: Menu", Play.From ("Mode Selection", "key Escape"));
	}
}
