/*
 * Drives the city level selection scene through Play and checks the printed lines for its pages,
 * info panel, ads, delayed scene load, unlocks from saved progress, car image and the message that
 * types itself. Play.From starts the scene afresh and Play.Then continues in it, so asserts within
 * a test depend on the steps before them. CarSelection.Counter and PlayerPrefs are static state
 * shared across tests, so tests that read them set them first.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 6 and 7: the level selection and the text that types itself.
/// </summary>
public class LevelSelectionTests
{
	[Fact]
	public void LevelSelectionPagesInfoPanelAndLoad ()
	{
		// Counter 0 is expected to show the blue car at level 12; counter 1 shows green, as the
		// theory below checks.
		CarSelection.Counter = 0;
		var printed = Play.From ("City Level Selection", "right");
		Assert.Equal (new[] { "ad: HideAdmobLargeBannerAtBottomLeft", "ad: HideAdmobLargeBannerAtBottomRight", "ad: ShowAdmobLergeBannerAtBottomRight_As_Small", "secondFive hidden", "leftBtn hidden" }, printed.GetRange (1, 5));
		Assert.Equal (new[] { "sound: click", "firstTen hidden", "secondFive shown", "leftBtn shown", "rightbtn hidden" }, printed.GetRange (6, 5));
		Assert.Contains ("firstTen shown", Play.Then ("left"));
		printed = Play.Then ("level12", "wait 0.1");
		Assert.Equal (12, CityLevels.levelNo);
		Assert.Contains ("ad: ShowAdmobLargeBannerAtBottomLeft_As_Small", printed);
		Assert.Contains ("msg12 shown", printed);
		Assert.Contains ("blueCar shown", printed);
		printed = Play.Then ("backToPanel");
		Assert.Contains ("ad: ShowBackPressAds LevelSelectionBack", printed);
		Assert.Contains ("infoPanel hidden", printed);
		// After 4.9 seconds the loading panel is up but the city is not loaded; 0.2 more (5.1 in
		// all) crosses the load delay.
		printed = Play.Then ("level2", "next", "wait 4.9");
		Assert.Contains ("Loading shown", printed);
		Assert.Contains ("ad: ShowFacebookInterstitial", printed);
		Assert.DoesNotContain ("scene loaded: city", printed);
		Assert.Contains ("scene loaded: city", Play.Then ("wait 0.2"));
		// The back button only shows ads, while Escape goes straight to the menu.
		Assert.Contains ("ad: ShowBackPressAds LevelSelectionBack", Play.From ("City Level Selection", "back"));
		Assert.Contains ("scene loaded: Menu", Play.From ("City Level Selection", "key Escape"));
	}

	[Fact]
	public void EachFinishedLevelHidesTheNextLock ()
	{
		Play.From ("City Level Selection");
		PlayerPrefs.SetInt ("lv1", 1);
		PlayerPrefs.SetInt ("lv14", 1);
		PlayerPrefs.SetInt ("lv15", 1);
		var printed = Play.Then ("wait 0.1");
		// Progress is saved after the scene starts and is read on the next wait; lv1 hides l2 and
		// lv14 hides l15, and lv15 hides no lock.
		Assert.Equal (new[] { "l2 hidden", "l15 hidden", "PlayerPrefs lv1 = 1", "PlayerPrefs lv14 = 1", "PlayerPrefs lv15 = 1" }, printed);
	}

	[Theory]
	[InlineData (1, "greenCar shown")]
	[InlineData (5, null)]
	public void CarImageFollowsTheCounter (int counter, string car)
	{
		Play.From ("City Level Selection");
		CarSelection.Counter = counter;
		var printed = Play.Then ("level1", "wait 0.1");
		// Find gives null when no line ends in "Car shown", so counter 5 expects no car image.
		Assert.Equal (car, printed.Find (line => line.EndsWith ("Car shown")));
	}

	[Fact]
	public void TextTypesOneLetterEachPauseWithItsSound ()
	{
		var printed = Play.From ("City Level Selection", "level1");
		Assert.Contains ("sound: letter", printed);
		// The first letter appears at once; each 0.2 second wait adds one letter and plays the
		// letter sound.
		Assert.Equal ("msg1 text: \"L\"", printed[printed.Count - 1]);
		Assert.Equal (new[] { "sound: letter", "msg1 text: \"Le\"" }, Play.Then ("wait 0.2").GetRange (0, 2));
		PlayerPrefs.SetInt ("Music", 1);
		// With Music set to 1, a letter still appears but its sound does not.
		Assert.Equal (new[] { "msg1 text: \"Lev\"" }, Play.Then ("wait 0.2").FindAll (line => line.StartsWith ("msg1") || line.StartsWith ("sound")));
		Assert.Contains ("msg1 text: \"\"", Play.Then ("backToPanel"));
		// Level 2 prints nothing for msg1, and reopening level 1 restarts typing from the first
		// letter.
		Assert.DoesNotContain (Play.Then ("level2", "wait 0.3", "backToPanel"), line => line.StartsWith ("msg1"));
		Assert.Contains ("msg1 text: \"Le\"", Play.Then ("level1", "wait 0.3"));
	}
}
