/*
 * Runs the main menu. Button handlers play a click sound, swap which of the buttons, exit and
 * control panels is visible, request ads through AdsManager, and either open a store page, quit,
 * or load another scene. Start registers this object for the static Instance property, resets
 * CarSelection.Counter to zero and shows four banners. Update finds the object named "Click" every
 * frame, and each handler plays the click through that object's AudioSource. The three control
 * handlers save the chosen input scheme in PlayerPrefs under "Control" and then load the city
 * level selection.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour {

	public GameObject buttons;
	public GameObject exitPanel;
	public GameObject controlPanel;
	public AudioClip click;

	GameObject audioSource;

	/// <summary>
	/// Instance returns null until a Menu has run Start, and the most recent Menu to start replaces
	/// any earlier one.
	/// </summary>
	private static Menu instance;
	public static Menu Instance
	{
		get { return instance; }
	}

	void Start () 
	{
		instance = this;
		CarSelection.Counter = 0;
		AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft();
		AdsManager.Instance.ShowAdmobLergeBannerAtBottomRight_As_Small();
		AdsManager.Instance.ShowAdmobSmallBannerTopLeft();
		AdsManager.Instance.ShowAdmobSmallBannerTopRight();
	}
	void Update()
	{
		// This is the only place the field is assigned, so the button handlers use whatever object
		// the latest Update found.
		audioSource = GameObject.Find("Click");
		
		// GetKeyDown is true only on the frame Escape goes down, so the quit ad is asked for once
		// per press.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			audioSource.GetComponent<AudioSource>().PlayOneShot(click);
			exitPanel.SetActive(true);
			buttons.SetActive(false);
			
			AdsManager.Instance.ShowLevelPauseCompleteQuitAds(AdsTypeAndDefaultSetting.Quit);
		}
	}

	public void exited()
	{
		audioSource.GetComponent<AudioSource>().PlayOneShot(click);
		exitPanel.SetActive (true);
		buttons.SetActive (false);
		
		AdsManager.Instance.ShowLevelPauseCompleteQuitAds(AdsTypeAndDefaultSetting.Quit);
	}

	public void yes()
	{
		Application.Quit();

		audioSource.GetComponent<AudioSource>().PlayOneShot(click);
	}

	public void no()
	{
		audioSource.GetComponent<AudioSource>().PlayOneShot(click);
		buttons.SetActive (true);
		exitPanel.SetActive (false);
	}
	public void play()
	{
		audioSource.GetComponent<AudioSource>().PlayOneShot(click);
		
		controlPanel.SetActive (true);
		buttons.SetActive (false);
		
	}

	public void more () {
		audioSource.GetComponent<AudioSource>().PlayOneShot(click);
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Ixlania");
	}

	public void rate()
	{
		audioSource.GetComponent<AudioSource>().PlayOneShot(click);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.sg.modern.uphilll.uxury.bus.drive");
	}

	public void back()
	{
		audioSource.GetComponent<AudioSource>().PlayOneShot(click);
		buttons.SetActive (true);
		controlPanel.SetActive (false);
		
		AdsManager.Instance.ShowBackPressAds(AdsTypeAndDefaultSetting.LevelSelectionBack);
	}

	public void store()
	{
		audioSource.GetComponent<AudioSource>().PlayOneShot(click);
		Application.LoadLevel("Store");
	}
	
	 public void buttonControl()
	 {
		 audioSource.GetComponent<AudioSource>().PlayOneShot(click);
		 // Each control handler writes one of "Button", "Tilt" or "Steering" under this key. All
		 // three then load the same scene.
		 PlayerPrefs.SetString("Control", "Button");
		 Application.LoadLevel("City Level Selection");
	 }

	 public void tiltControl()
	 {
		audioSource.GetComponent<AudioSource>().PlayOneShot(click);
		PlayerPrefs.SetString("Control", "Tilt");
		Application.LoadLevel("City Level Selection");
	 }

	 public void steeringControl()
	 {
		audioSource.GetComponent<AudioSource>().PlayOneShot(click);
		PlayerPrefs.SetString("Control", "Steering");
		Application.LoadLevel("City Level Selection");
	 }

}
