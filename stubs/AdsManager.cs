// Stand-in for the game's ad manager, which is not here: it prints each call it gets and shows no ad.
using System;
using System.Runtime.CompilerServices;

public enum AdsTypeAndDefaultSetting
{
	LevelSelectionBack,
	Quit,
	Pause,
	levelFailed,
	levelcomplete
}

public class AdsManager
{
	public static readonly AdsManager Instance = new AdsManager ();

	static void Ad (string detail = "", [CallerMemberName] string call = "")
	{
		Console.WriteLine ("ad: " + call + detail);
	}

	public void ShowAdmobLargeBannerAtBottomLeft () { Ad (); }
	public void ShowAdmobLargeBannerAtBottomRight () { Ad (); }
	public void ShowAdmobLargeBannerAtBottomLeft_As_Small () { Ad (); }
	public void ShowAdmobLergeBannerAtBottomRight_As_Small () { Ad (); }
	public void ShowAdmobSmallBannerTopLeft () { Ad (); }
	public void ShowAdmobSmallBannerTopRight () { Ad (); }
	public void HideAdmobLargeBannerAtBottomLeft () { Ad (); }
	public void HideAdmobLargeBannerAtBottomRight () { Ad (); }
	public void ShowFacebookInterstitial () { Ad (); }
	public void ShowBackPressAds (AdsTypeAndDefaultSetting type) { Ad (" " + type); }
	public void ShowLevelPauseCompleteQuitAds (AdsTypeAndDefaultSetting type) { Ad (" " + type); }
}
