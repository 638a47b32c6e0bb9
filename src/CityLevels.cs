/*
 * Drives a level-select screen with fifteen level buttons split across two pages, unlocking
 * buttons from saved progress and then loading the "city" scene. Every frame, Update re-finds the
 * "Click" sound object, handles Escape as a return to "Menu", and hides each lock whose previous
 * level's PlayerPrefs flag is 1. A levelN handler records the chosen number in the static levelNo,
 * opens the info panel with that level's message and shows the selected car's image. next then
 * shows the loading screen and loads "city" after five seconds, while back, backToPanel, left and
 * right move between the menu, the panel and the two pages.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class CityLevels : MonoBehaviour
{
	
	public AudioClip click;
	GameObject audioSource;
	public GameObject Loading,Buttons,infoPanel;
	/// <summary>
	/// Static, so the value set by a levelN handler outlives the scene change started by next; it
	/// is reset to 0 each time this screen starts.
	/// </summary>
	public static int levelNo = 0;


    //Car Image
    public GameObject blueCar, greenCar, redCar, yellowCar, brownCar;

    //Desc
    public GameObject msg1, msg2, msg3, msg4, msg5, msg6, msg7, msg8, msg9;
    public GameObject msg10, msg11, msg12, msg13, msg14, msg15;


    /// <summary>
    /// Two pages of level buttons: firstTen holds levels 1 to 10 and secondFive holds 11 to 15.
    /// Only one page is visible at a time, and leftBtn and rightbtn let the player switch between
    /// them.
    /// </summary>
    public GameObject firstTen, secondFive;
    public GameObject leftBtn, rightbtn;

    //locks
    public GameObject l2, l3, l4, l5, l6, l7, l8, l9, l10, l11, l12, l13, l14, l15;
	/// <summary>
	/// Assigned only in Start, so Instance stays null until this component's Start has run.
	/// </summary>
	private static CityLevels instance;
	public static CityLevels Instance {
		get { return instance; }
	}


	void Start ()
	{
		instance = this;
		// WaitForSeconds counts scaled time, so if timeScale were left at 0, levelLoad and carImg
		// would never resume.
		Time.timeScale = 1;
		levelNo = 0;

		// Opens on the first page, with only the right arrow available, matching the state left()
		// produces.
		firstTen.SetActive (true);
		secondFive.SetActive (false);
		rightbtn.SetActive (true);
		leftBtn.SetActive (false);

		//Ads
		AdsManager.Instance.HideAdmobLargeBannerAtBottomLeft();
		AdsManager.Instance.HideAdmobLargeBannerAtBottomRight();

		// At this point only the small bottom-right banner is requested; the level handlers add
		// the small bottom-left one.
		AdsManager.Instance.ShowAdmobLergeBannerAtBottomRight_As_Small();



	}

	

	// Update is called once per frame
	void Update ()
	{
		// This is the only place audioSource is set, so every button handler needs at least one
		// Update to have run first. If no object is named "Click", this is null.
		audioSource = GameObject.Find ("Click");

		// GetKeyDown is true only on the frame Escape goes down, so this block runs once per press.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			audioSource.GetComponent<AudioSource>().PlayOneShot(click);
			Application.LoadLevel ("Menu");
			//Ads
			AdsManager.Instance.ShowBackPressAds(AdsTypeAndDefaultSetting.LevelSelectionBack);
		}


		//For locking
		if (PlayerPrefs.GetInt ("lv1") == 1) {
			// Each lvN flag set to 1 hides the lock of level N+1; for example, lv3 == 1 hides l4.
			// GetInt returns 0 for a missing key, so a fresh install keeps every lock from l2 to
			// l15 shown. Level 1 has no lock, and nothing here turns a lock back on.
			l2.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("lv2") == 1) {
			l3.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("lv3") == 1) {
			l4.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("lv4") == 1) {
			l5.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("lv5") == 1) {
			l6.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("lv6") == 1) {
			l7.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("lv7") == 1) {
			l8.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("lv8") == 1) {
			l9.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("lv9") == 1) {
			l10.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("lv10") == 1) {
			l11.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("lv11") == 1) {
			l12.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("lv12") == 1) {
			l13.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("lv13") == 1) {
			l14.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("lv14") == 1) {
			l15.SetActive (false);
		}
	}

	#region Level_Load
	/// <summary>
	/// level1 to level15 differ only in the number stored and the msg object shown. Each one swaps
	/// the button grid for the info panel, so one message is visible at a time as long as
	/// backToPanel is used to return.
	/// </summary>
	public void level1 ()
	{
		audioSource.GetComponent<AudioSource>().PlayOneShot(click);
		infoPanel.SetActive (true);
		Buttons.SetActive (false);
		// Stored only; the scene is not loaded until next is pressed.
		levelNo = 1;
		// Started by name, so renaming carImg would make this call fail at runtime, not at compile
		// time.
		StartCoroutine ("carImg");
		msg1.SetActive (true);


		//Ads
		AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft_As_Small();

	}

	public void level2 ()
	{
		audioSource.GetComponent<AudioSource>().PlayOneShot(click);
		infoPanel.SetActive (true);
		Buttons.SetActive (false);
		levelNo = 2;
		StartCoroutine ("carImg");
		msg2.SetActive (true);


		//Ads
		AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft_As_Small();

	}

	public void level3 ()
	{
		audioSource.GetComponent<AudioSource>().PlayOneShot(click);
		infoPanel.SetActive (true);
		Buttons.SetActive (false);
		levelNo = 3;
		StartCoroutine ("carImg");
		msg3.SetActive (true);


		//Ads
		AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft_As_Small();
	}

	public void level4 ()
	{
		audioSource.GetComponent<AudioSource>().PlayOneShot(click);
		infoPanel.SetActive (true);
		Buttons.SetActive (false);
		levelNo = 4;
		StartCoroutine ("carImg");
		msg4.SetActive (true);


		//Ads
		AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft_As_Small();
	}

	public void level5 ()
	{
		audioSource.GetComponent<AudioSource>().PlayOneShot(click);
		infoPanel.SetActive (true);
		Buttons.SetActive (false);
		levelNo = 5;
		StartCoroutine ("carImg");
		msg5.SetActive (true);


		//Ads
		AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft_As_Small();
	}

	public void level6 ()
	{
		audioSource.GetComponent<AudioSource>().PlayOneShot(click);
		infoPanel.SetActive (true);
		Buttons.SetActive (false);
		levelNo = 6;
		StartCoroutine ("carImg");
		msg6.SetActive (true);


		//Ads
		AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft_As_Small();
	}

	public void level7 ()
	{
		audioSource.GetComponent<AudioSource>().PlayOneShot(click);
		infoPanel.SetActive (true);
		Buttons.SetActive (false);
		levelNo = 7;
		StartCoroutine ("carImg");
		msg7.SetActive (true);


		//Ads
		AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft_As_Small();
	}

	public void level8 ()
	{
		audioSource.GetComponent<AudioSource>().PlayOneShot(click);
		infoPanel.SetActive (true);
		Buttons.SetActive (false);
		levelNo = 8;
		StartCoroutine ("carImg");
		msg8.SetActive (true);


		//Ads
		AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft_As_Small();
	}

	public void level9 ()
	{
		audioSource.GetComponent<AudioSource>().PlayOneShot(click);
		infoPanel.SetActive (true);
		Buttons.SetActive (false);
		levelNo = 9;
		StartCoroutine ("carImg");
		msg9.SetActive (true);


		//Ads
		AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft_As_Small();
	}

	public void level10 ()
	{
		audioSource.GetComponent<AudioSource>().PlayOneShot(click);
		infoPanel.SetActive (true);
		Buttons.SetActive (false);
		levelNo = 10;
		StartCoroutine ("carImg");
		msg10.SetActive (true);


		//Ads
		AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft_As_Small();
	}

	public void level11 ()
	{
		audioSource.GetComponent<AudioSource>().PlayOneShot(click);
		infoPanel.SetActive (true);
		Buttons.SetActive (false);
		levelNo = 11;
		StartCoroutine ("carImg");
		msg11.SetActive (true);


		//Ads
		AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft_As_Small();
	}

	public void level12 ()
	{
		audioSource.GetComponent<AudioSource>().PlayOneShot(click);
		infoPanel.SetActive (true);
		Buttons.SetActive (false);
		levelNo = 12;
		StartCoroutine ("carImg");
		msg12.SetActive (true);


		//Ads
		AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft_As_Small();
	}

	public void level13 ()
	{
		audioSource.GetComponent<AudioSource>().PlayOneShot(click);
		infoPanel.SetActive (true);
		Buttons.SetActive (false);
		levelNo = 13;
		StartCoroutine ("carImg");
		msg13.SetActive (true);


		//Ads
		AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft_As_Small();
	}

	public void level14 ()
	{
		audioSource.GetComponent<AudioSource>().PlayOneShot(click);
		infoPanel.SetActive (true);
		Buttons.SetActive (false);
		levelNo = 14;
		StartCoroutine ("carImg");
		msg14.SetActive (true);


		//Ads
		AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft_As_Small();
	}

	public void level15 ()
	{
		audioSource.GetComponent<AudioSource>().PlayOneShot(click);
		infoPanel.SetActive (true);
		Buttons.SetActive (false);
		levelNo = 15;
		StartCoroutine ("carImg");
		msg15.SetActive (true);


		//Ads
		AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft_As_Small();
	}
    #endregion


    /// <summary>
    /// Must follow a levelN handler, since it loads "city" without checking levelNo; from the
    /// button grid, levelNo would still be 0.
    /// </summary>
    public void next ()
	{
		audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        Loading.SetActive (true);
		infoPanel.SetActive (false);
		// The scene change is delayed inside levelLoad, so the loading screen and ad calls made
		// below run first.
		StartCoroutine ("levelLoad");

		//Ads
		AdsManager.Instance.HideAdmobLargeBannerAtBottomLeft();
		AdsManager.Instance.HideAdmobLargeBannerAtBottomRight();
		
		AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft();
		AdsManager.Instance.ShowAdmobLargeBannerAtBottomRight();
		AdsManager.Instance.ShowFacebookInterstitial();

	}

	/// <summary>
	/// Same effect as pressing Escape in Update: click sound, the "Menu" scene, and back-press ads.
	/// </summary>
	public void back ()
	{
		audioSource.GetComponent<AudioSource>().PlayOneShot(click);
		Application.LoadLevel ("Menu");
		//Ads
		AdsManager.Instance.ShowBackPressAds(AdsTypeAndDefaultSetting.LevelSelectionBack);
	}

	/// <summary>
	/// Reverses a levelN handler by restoring the grid, hiding the panel and turning off all
	/// fifteen messages, so the next level picked shows only its own. Car images that carImg
	/// switched on are not turned off here.
	/// </summary>
	public void backToPanel ()
	{
		audioSource.GetComponent<AudioSource>().PlayOneShot(click);
		Buttons.SetActive (true);
		infoPanel.SetActive (false);
		foreach (GameObject msg in new GameObject[] { msg1, msg2, msg3, msg4, msg5, msg6, msg7, msg8, msg9, msg10, msg11, msg12, msg13, msg14, msg15 })
			msg.SetActive (false);
		AdsManager.Instance.ShowBackPressAds(AdsTypeAndDefaultSetting.LevelSelectionBack);
	}

	/// <summary>
	/// Waits five seconds of scaled time while the Loading object is visible, then replaces this
	/// scene with "city".
	/// </summary>
	IEnumerator levelLoad ()
	{
		yield return new WaitForSeconds (5);
		Application.LoadLevel ("city");
	}

	IEnumerator carImg ()
	{
		// Defers the car check by a short delay rather than activating the car in the same call as
		// the button handler.
		yield return new WaitForSeconds (0.01f);

		// Counter values 0 to 4 map to blue, green, red, yellow and brown; any other value leaves
		// every car image hidden.
		if (CarSelection.Counter == 0) {
			blueCar.SetActive (true);
		}
		if (CarSelection.Counter == 1) {
			greenCar.SetActive (true);
		}
		if (CarSelection.Counter == 2) {
			redCar.SetActive (true);
		}
		if (CarSelection.Counter == 3) {
			yellowCar.SetActive (true);
		}
		if (CarSelection.Counter == 4) {
			brownCar.SetActive (true);
		}
	}

	/// <summary>
	/// left and right mirror each other: each shows one page and hides the arrow that would lead
	/// back to that same page.
	/// </summary>
	public void left ()
	{
		audioSource.GetComponent<AudioSource>().PlayOneShot(click);
		firstTen.SetActive (true);
		secondFive.SetActive (false);
		rightbtn.SetActive (true);
		leftBtn.SetActive (false);
	}

	public void right ()
	{
		audioSource.GetComponent<AudioSource>().PlayOneShot(click);
		firstTen.SetActive (false);
		secondFive.SetActive (true);
		rightbtn.SetActive (false);
		leftBtn.SetActive (true);
	}
}
