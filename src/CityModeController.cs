/*
 * Runs one city bus level. Start picks one of five routes and a start pose from the level number,
 * sets the steering mode and starts a countdown coroutine. Each Update frame fills a parking meter
 * while four static trigger flags all hold, first at the pickup stop and then at the drop stop,
 * and moves to the next phase when the meter is full. Button handlers open and close the doors,
 * switch cameras, pause and load scenes. Reaching the drop stop sets completed and starts the win
 * sequence, and a finished timer or PlayerDetection.Over starts the fail sequence; both end by
 * showing a panel and slowing time to one hundredth.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class CityModeController : MonoBehaviour {

	[Space(5)]
	[Header("Panels")]
	[SerializeField]
	public GameObject completepanel;
	public GameObject pasuePanel;
	public GameObject failPanel;
	public GameObject rccButtons;
	public GameObject myButtons;
	
	[Space(5)]
	[Header("Bus")]
	[SerializeField]
	public GameObject busGateOpen;	public GameObject busGateClose;
	public GameObject busBody;
	public GameObject driver;
	/// <summary>
	/// Indexed by CarSelection.Counter in Awake, so it needs at least five entries for counters 0
	/// to 4.
	/// </summary>
	public Texture[] busColor;
	public GameObject busPassengers;
	public GameObject busPassengers2;
	public GameObject busPassengers3;
	public GameObject busPassengers4;
	public GameObject busPassengers5;
	
	[Space(5)]
	[Header("Other UI")]
	[SerializeField]
	public Image steeringImg;
	public GameObject bushorn;
	public Image parkImg;
	public GameObject openPick;
	public GameObject closePick;
	public GameObject openDrop;
	public GameObject doorSound;
	/// <summary>
	/// Shown for the three seconds before the fail or complete panel appears.
	/// </summary>
	public GameObject blackImg;
	public Text TimeDisplay;

	[Space(5)]
	[Header("DropPoints")]
	[SerializeField]
	public GameObject dropPointLv1;
	public GameObject dropPointLv2;
	public GameObject dropPointLv3;
	public GameObject dropPointLv4;
	public GameObject dropPointLv5;
	
	[Space(5)]
	[Header("Levels")]
	[SerializeField]
	public GameObject lv1;
	public GameObject lv2;
	public GameObject lv3;
	public GameObject lv4;
	public GameObject lv5;
	
	[Space(5)]
	[Header("Others")]
	[SerializeField]
	public GameObject rccCam;
	public GameObject rccCam1;
	public GameObject rccCam2;
	public GameObject rccCam3;
	public GameObject playerTag;
	public AudioClip click;
	
	[Space(5)]
	[Header("Level Pick Drop Cameras")]
	[SerializeField]
	public GameObject pickCamLv1;
	public GameObject dropCamLv1;
	public GameObject pickCamLv2;
	public GameObject dropCamLv2;
	public GameObject pickCamLv3;
	public GameObject dropCamLv3;
	public GameObject pickCamLv4;
	public GameObject dropCamLv4;
	public GameObject pickCamLv5;
	public GameObject dropCamLv5;
	
	[Space(5)]
	[Header("Score")]
	[SerializeField]
	public Text LevelScore;

	/// <summary>
	/// Index of the current camera view, 0 to 3, advanced by cameras() on each press.
	/// </summary>
	int checkCam = 0;
	/// <summary>
	/// Seconds for the countdown, chosen by Start from the level number before LevelTimeDisplay
	/// begins.
	/// </summary>
	int targetTime;
	/// <summary>
	/// Set only by LevelTimeDisplay when the countdown reaches zero; Update then starts the fail
	/// sequence.
	/// </summary>
	bool TimeOver;
	bool failing;
	/// <summary>
	/// Shared by fail and Complete, so ads show at most once, from whichever panel comes first.
	/// </summary>
	bool adBool = true;
	bool scoreBool = true;
	int totalRewardCoins;
	Rigidbody playerRigid;
	bool completed = false;
	/// <summary>
	/// Found by name each Update frame; the button handlers play the click through it, so they rely
	/// on at least one frame having run.
	/// </summary>
	GameObject audioSource;
	int totalScore;
	/// <summary>
	/// Found by tag in Start and hidden when the pickup meter completes.
	/// </summary>
	GameObject pickPoint;
	/// <summary>
	/// Every object tagged passengers when Start runs; doorOpen enables walking on each of them.
	/// </summary>
	private GameObject[] passengerWaypoint;
	/// <summary>
	/// Assigned in Awake, so Instance returns the most recently awakened controller.
	/// </summary>
	private static CityModeController instance;
	public static CityModeController Instance {get { return instance;}}
	/// <summary>
	/// True once the pickup meter has filled with all four pickup flags set; it lets the full meter
	/// trigger the pickup step.
	/// </summary>
	bool park;
	/// <summary>
	/// Drop-stop counterpart of park, set while the drop meter fills.
	/// </summary>
	bool drop;
	bool dropPhase;

	/// <summary>
	/// Counter 0 always applies busColor[0]. Counters 1 to 4 apply only when the matching car2 to
	/// car5 preference is 1, and otherwise the material keeps its texture. For example, Counter 2
	/// with car3 set to 1 uses busColor[2].
	/// </summary>
	void Awake()
	{
		instance = this;
		if (CarSelection.Counter == 0)
		{
			busBody.GetComponent<Renderer>().materials[0].mainTexture = busColor[0];
		}
		if (CarSelection.Counter == 1 && PlayerPrefs.GetInt("car2") ==1)
		{
			busBody.GetComponent<Renderer>().materials[0].mainTexture = busColor[1];
		}
		if (CarSelection.Counter == 2 && PlayerPrefs.GetInt("car3") == 1)
		{
			busBody.GetComponent<Renderer>().materials[0].mainTexture = busColor[2];
		}
		if (CarSelection.Counter == 3 && PlayerPrefs.GetInt("car4") == 1)
		{
			busBody.GetComponent<Renderer>().materials[0].mainTexture = busColor[3];
		}
		if (CarSelection.Counter == 4 && PlayerPrefs.GetInt("car5") == 1)
		{
			busBody.GetComponent<Renderer>().materials[0].mainTexture = busColor[4];
		}

		// Cached here so Start can place the bus.
		playerTag = GameObject.FindWithTag("Player");
	}
	
	void Start () {
		Time.timeScale = 1;
		AdsManager.Instance.HideAdmobLargeBannerAtBottomLeft ();
		AdsManager.Instance.HideAdmobLargeBannerAtBottomRight ();
		// The Control preference picks the steering input; any value other than these three names
		// leaves RCC_Settings unchanged.
		if(PlayerPrefs.GetString("Control")=="Button")
		{
			RCC_Settings.Instance.useAccelerometerForSteering = false;
			RCC_Settings.Instance.useSteeringWheelForSteering = false;
		}
		
		if(PlayerPrefs.GetString("Control")=="Tilt")
		{
			RCC_Settings.Instance.useAccelerometerForSteering = true;
			RCC_Settings.Instance.useSteeringWheelForSteering = false;
		}
		
		if(PlayerPrefs.GetString("Control")=="Steering")
		{
			RCC_Settings.Instance.useAccelerometerForSteering = false;
			RCC_Settings.Instance.useSteeringWheelForSteering = true;
		}
		// Resets per-level state; scoreBool and failing keep their field initial values.
		checkCam = 0;
		completed = false;
		adBool = true;
		park =false; drop = false;dropPhase = false;
		// Levels 1 to 15 reuse five routes in turn: level n uses route ((n - 1) mod 5) + 1 with
		// that route's start pose, and only targetTime differs. For example, level 8 activates lv3
		// at (164.9, 86.97, 379.3) facing yaw 90 with 195 seconds. Any other number places nothing
		// and leaves targetTime at 0, so the countdown shows 00:00 and sets TimeOver at once.
		if (CityLevels.levelNo == 1)
		{
			playerTag.transform.position = new Vector3(-156.78f,86.96f,-628.36f);
			// Only the yaw is replaced; the x and z rotation come from this controller's own
			// transform.
			Vector3 rot = transform.rotation.eulerAngles;
			rot.y = -90;
			playerTag.transform.rotation = Quaternion.Euler(rot);
			lv1.SetActive(true);
			targetTime = 200;
		}
		if (CityLevels.levelNo == 2)
		{
			playerTag.transform.position = new Vector3(541.5f,86.95f,647.3f);
			Vector3 rot = transform.rotation.eulerAngles;
			rot.y = 180;
			playerTag.transform.rotation = Quaternion.Euler(rot);
			lv2.SetActive(true);
			targetTime = 170;
		}
		if (CityLevels.levelNo == 3)
		{
			playerTag.transform.position = new Vector3(164.9f,86.97f,379.3f);
			Vector3 rot = transform.rotation.eulerAngles;
			rot.y = +90;
			playerTag.transform.rotation = Quaternion.Euler(rot);
			lv3.SetActive(true);
			targetTime = 190;
		}
		if (CityLevels.levelNo == 4)
		{
			playerTag.transform.position = new Vector3(196.87f,86.83f,-844.56f);
			Vector3 rot = transform.rotation.eulerAngles;
			rot.y = 0;
			playerTag.transform.rotation = Quaternion.Euler(rot);
			lv4.SetActive(true);
			targetTime = 160;
		}
		if (CityLevels.levelNo == 5)
		{
			playerTag.transform.position = new Vector3(-440.61f,86.93f,-218.37f);
			Vector3 rot = transform.rotation.eulerAngles;
			rot.y = +90;
			playerTag.transform.rotation = Quaternion.Euler(rot);
			lv5.SetActive(true);
			targetTime = 170;
		}
		if (CityLevels.levelNo == 6)
		{
			playerTag.transform.position = new Vector3(-156.78f,86.96f,-628.36f);
			Vector3 rot = transform.rotation.eulerAngles;
			rot.y = -90;
			playerTag.transform.rotation = Quaternion.Euler(rot);
			lv1.SetActive(true);
			targetTime = 190;
		}
		if (CityLevels.levelNo == 7)
		{
			playerTag.transform.position = new Vector3(541.5f,86.95f,647.3f);
			Vector3 rot = transform.rotation.eulerAngles;
			rot.y = 180;
			playerTag.transform.rotation = Quaternion.Euler(rot);
			lv2.SetActive(true);
			targetTime = 170;
		}
		if (CityLevels.levelNo == 8)
		{
			playerTag.transform.position = new Vector3(164.9f,86.97f,379.3f);
			Vector3 rot = transform.rotation.eulerAngles;
			rot.y = +90;
			playerTag.transform.rotation = Quaternion.Euler(rot);
			lv3.SetActive(true);
			targetTime = 195;
		}
		if (CityLevels.levelNo == 9)
		{
			playerTag.transform.position = new Vector3(196.87f,86.83f,-844.56f);
			Vector3 rot = transform.rotation.eulerAngles;
			rot.y = 0;
			playerTag.transform.rotation = Quaternion.Euler(rot);
			lv4.SetActive(true);
			targetTime = 160;
		}
		if (CityLevels.levelNo == 10)
		{
			playerTag.transform.position = new Vector3(-440.61f,86.93f,-218.37f);
			Vector3 rot = transform.rotation.eulerAngles;
			rot.y = +90;
			playerTag.transform.rotation = Quaternion.Euler(rot);
			lv5.SetActive(true);
			targetTime = 140;
		}
		if (CityLevels.levelNo == 11)
		{
			playerTag.transform.position = new Vector3(-156.78f,86.96f,-628.36f);
			Vector3 rot = transform.rotation.eulerAngles;
			rot.y = -90;
			playerTag.transform.rotation = Quaternion.Euler(rot);
			lv1.SetActive(true);
			targetTime = 140;
		}
		if (CityLevels.levelNo == 12)
		{
			playerTag.transform.position = new Vector3(541.5f,86.95f,647.3f);
			Vector3 rot = transform.rotation.eulerAngles;
			rot.y = 180;
			playerTag.transform.rotation = Quaternion.Euler(rot);
			lv2.SetActive(true);
			targetTime = 170;
		}
		if (CityLevels.levelNo == 13)
		{
			playerTag.transform.position = new Vector3(164.9f,86.97f,379.3f);
			Vector3 rot = transform.rotation.eulerAngles;
			rot.y = +90;
			playerTag.transform.rotation = Quaternion.Euler(rot);
			lv3.SetActive(true);
			targetTime = 150;
		}
		if (CityLevels.levelNo == 14)
		{
			playerTag.transform.position = new Vector3(196.87f,86.83f,-844.56f);
			Vector3 rot = transform.rotation.eulerAngles;
			rot.y = 0;
			playerTag.transform.rotation = Quaternion.Euler(rot);
			lv4.SetActive(true);
			targetTime = 140;
		}
		if (CityLevels.levelNo == 15)
		{
			playerTag.transform.position = new Vector3(-440.61f,86.93f,-218.37f);
			Vector3 rot = transform.rotation.eulerAngles;
			rot.y = +90;
			playerTag.transform.rotation = Quaternion.Euler(rot);
			lv5.SetActive(true);
			targetTime = 130;
		}
		// FindGameObjectWithTag and FindGameObjectsWithTag return only active objects, so running
		// them after the route activation lets them include objects it has just switched on.
		playerRigid = GameObject.FindWithTag("Player").GetComponent<Rigidbody>();
		pickPoint = GameObject.FindGameObjectWithTag("PickPoint");
		passengerWaypoint = GameObject.FindGameObjectsWithTag("passengers");
		totalScore = PlayerPrefs.GetInt("TotalScore");
		// The coroutine receives a copy of targetTime, so later changes to the field do not affect
		// the running countdown.
		StartCoroutine(LevelTimeDisplay (targetTime));
		
	}

	void Update () {

		audioSource = GameObject.Find ("Click");
		// The panels are made exclusive in a fixed order, so pause wins over complete and complete
		// wins over fail. For example, with complete and fail both active, the second check hides
		// fail.
		if(pasuePanel.activeInHierarchy)
		{
			completepanel.SetActive(false);
			failPanel.SetActive(false);
		}
		
		if(completepanel.activeInHierarchy)
		{
			pasuePanel.SetActive(false);
			failPanel.SetActive(false);
		}

		if(failPanel.activeInHierarchy)
		{
			completepanel.SetActive(false);
			pasuePanel.SetActive(false);
		}

				// This check comes before the fill below, so the phase changes on the frame after
				// the meter reaches 1.
				if (parkImg.fillAmount >= 1 && park)
				{
				openPick.SetActive(true);
				pickPoint.SetActive(false);
				dropPointLv1.SetActive (true);
				dropPointLv2.SetActive (true);
				dropPointLv3.SetActive (true);
				dropPointLv4.SetActive (true);
				dropPointLv5.SetActive (true);
		// Clearing the meter and all four pickup flags keeps the drop stage from starting with a
		// full meter or leftover pickup state.
		parkImg.fillAmount = 0;
			parkingPoint.parkOk = false;
			parkingPoint1.parkOk = false;
				parkingPoint2.parkOk = false;
				parkingPoint3.parkOk = false;
				park = false;
				// dropPhase is false at the pickup stop and true at the drop stop. It
				// decides which set of triggers feeds the meter.
				dropPhase = true;
				}


				if (!dropPhase)
				{
				if (parkingPoint.parkOk == true && parkingPoint1.parkOk == true && parkingPoint2.parkOk == true && parkingPoint3.parkOk == true)
				{
			// At 0.008 per frame the meter needs about 125 frames to fill, roughly two seconds at
			// 60 frames per second, so the real time depends on frame rate.
			parkImg.fillAmount += 0.008f;
						park = true;
						print("park");
				}

				else if (parkingPoint.parkOk == false || parkingPoint1.parkOk == false || parkingPoint2.parkOk == false || parkingPoint3.parkOk == false)
				{
			// Losing any one trigger empties the meter, so the bus must hold all four for the
			// whole fill.
			parkImg.fillAmount = 0;
				}
				}

					// The drop stop follows the same pattern: once the meter is full, the drop
					// points hide, the drop door button shows and the flags are cleared.
					if (parkImg.fillAmount >= 1 && drop)
					{

				dropPointLv1.SetActive (false);
				dropPointLv2.SetActive (false);
				dropPointLv3.SetActive (false);
				dropPointLv4.SetActive (false);
				dropPointLv5.SetActive (false);
		parkImg.fillAmount = 0;
				openDrop.SetActive (true);
				DropPoint.parkOk = false;
				DropPoint1.parkOk = false;
				DropPoint2.parkOk = false;
				DropPoint3.parkOk = false;
				drop = false;
				// With dropPhase false again the pickup branch runs, but its flags were cleared at
				// pickup, so the meter stays at 0 until those triggers fire again.
				dropPhase = false;
								// scoreBool limits the 5000-coin award to one grant per scene
								// load. For example, a stored total of 12000 becomes 17000.
								if (scoreBool) {
									totalRewardCoins = 5000;
									LevelScore.text = totalRewardCoins.ToString ();
									totalScore = totalScore + totalRewardCoins;
									PlayerPrefs.SetInt ("TotalScore", totalScore);
									scoreBool = false;
								}
					}

					if (dropPhase)
					{

				if (DropPoint.parkOk == true && DropPoint1.parkOk == true && DropPoint2.parkOk == true && DropPoint3.parkOk == true)
				{
			parkImg.fillAmount += 0.008f;
				drop = true;
				}
				
				else if (DropPoint.parkOk == false || DropPoint1.parkOk == false || DropPoint2.parkOk == false || DropPoint3.parkOk == false)
				{
			parkImg.fillAmount = 0;
						print("drop");
				}
					}


		// This is checked every frame; failing keeps the fail coroutine to one start.
		if((PlayerDetection.Over || TimeOver) && !failing)
		{
			// A kinematic rigidbody stops the bus moving during the five seconds before the fail
			// panel.
			playerRigid.isKinematic=true;
			StartCoroutine ("fail");
			failing = true;
		}

		// completed is set in doorOpenDropPoint and stays true, so the unlock flag is rewritten every
		// frame afterwards. Level 15 has no branch here.
		if (completed)
		{
			if(CityLevels.levelNo==1)
			{
				PlayerPrefs.SetInt("lv1",1);
			}

			if(CityLevels.levelNo==2)
			{
				PlayerPrefs.SetInt("lv2",1);
			}

			if(CityLevels.levelNo==3)
			{
				PlayerPrefs.SetInt("lv3",1);
			}

			if(CityLevels.levelNo==4)
			{
				PlayerPrefs.SetInt("lv4",1);
			}

			if(CityLevels.levelNo==5)
			{
				PlayerPrefs.SetInt("lv5",1);
			}

			if(CityLevels.levelNo==6)
			{
				PlayerPrefs.SetInt("lv6",1);
			}
			
			if(CityLevels.levelNo==7)
			{
				PlayerPrefs.SetInt("lv7",1);
			}
			
			if(CityLevels.levelNo==8)
			{
				PlayerPrefs.SetInt("lv8",1);
			}
			
			if(CityLevels.levelNo==9)
			{
				PlayerPrefs.SetInt("lv9",1);
			}
			
			if(CityLevels.levelNo==10)
			{
				PlayerPrefs.SetInt("lv10",1);
			}

			if(CityLevels.levelNo==11)
			{
				PlayerPrefs.SetInt("lv11",1);
			}
			
			if(CityLevels.levelNo==12)
			{
				PlayerPrefs.SetInt("lv12",1);
			}
			
			if(CityLevels.levelNo==13)
			{
				PlayerPrefs.SetInt("lv13",1);
			}
			
			if(CityLevels.levelNo==14)
			{
				PlayerPrefs.SetInt("lv14",1);
			}
		}
	}

	// PAUSE
	public void pause()
	{
		audioSource.GetComponent<AudioSource> ().PlayOneShot (click);
		
		pasuePanel.SetActive (true);
		myButtons.SetActive (false);
		rccButtons.SetActive (false);
		steeringImg.enabled = false;
		// A time scale of 0.01 slows the game rather than stopping it, so the WaitForSeconds
		// countdown advances about one second per 100 real seconds while paused.
		Time.timeScale = 0.01f;
		
		AdsManager.Instance.ShowLevelPauseCompleteQuitAds (AdsTypeAndDefaultSetting.Pause);
		AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft ();
		AdsManager.Instance.ShowAdmobLergeBannerAtBottomRight_As_Small ();
	}

	// RESTART
	public void restart()
	{
		audioSource.GetComponent<AudioSource> ().PlayOneShot (click);
		// Reloading the scene rebuilds every instance field. CityLevels.levelNo is static and
		// survives, so the same level starts again, and the DropPoint flags are reset by their own
		// Start.
		Application.LoadLevel(Application.loadedLevel);
	}

	// RESUME
	public void resume()
	{
		audioSource.GetComponent<AudioSource> ().PlayOneShot (click);
		// Restores normal speed so the countdown and physics run at full rate again.
		Time.timeScale = 1;
		pasuePanel.SetActive(false);
		myButtons.SetActive (true);
		rccButtons.SetActive (true);
		steeringImg.enabled = true;
		AdsManager.Instance.HideAdmobLargeBannerAtBottomLeft ();
		AdsManager.Instance.HideAdmobLargeBannerAtBottomRight ();
	}

	// NEXT
	public void next()
	{
		audioSource.GetComponent<AudioSource> ().PlayOneShot (click);
		Application.LoadLevel("City Level Selection");
	}
		
	// HOME
	public void home()
	{
		audioSource.GetComponent<AudioSource> ().PlayOneShot (click);
		// Loads the first scene in the build list.
		Application.LoadLevel(0);
	}

	// MORE
	public void more()
	{
		audioSource.GetComponent<AudioSource> ().PlayOneShot (click);
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Ixlania");
	}

	/// <summary>
	/// Cycles the views 0, 1, 2, 3 and back to 0, enabling one camera and disabling the other
	/// three. The driver model is hidden in views 1 and 2 and shown in views 3 and 0.
	/// </summary>
	public void cameras()
	{
		audioSource.GetComponent<AudioSource> ().PlayOneShot (click);
		if (checkCam == 0) 
		{
			rccCam1.SetActive (true);
			rccCam.SetActive (false);
			rccCam2.SetActive (false);
			rccCam3.SetActive (false);
			driver.SetActive (false);
			checkCam = 1;
		} 
		else if (checkCam == 1)
		{
			rccCam2.SetActive (true);
			rccCam.SetActive (false);
			rccCam1.SetActive (false);
			rccCam3.SetActive (false);
			driver.SetActive (false);
			checkCam = 2;
		} 
		else if (checkCam == 2)
		{
			rccCam3.SetActive (true);
			rccCam.SetActive (false);
			rccCam1.SetActive (false);
			rccCam2.SetActive (false);
			driver.SetActive (true);
			checkCam = 3;
		}
		else if (checkCam == 3)
		{
			rccCam.SetActive (true);
			rccCam3.SetActive (false);
			rccCam1.SetActive (false);
			rccCam2.SetActive (false);
			driver.SetActive (true);
			checkCam = 0;
		}
	}
	
	/// <summary>
	/// Waits 2 seconds, shows the black image for 3 seconds, then shows the fail panel; these waits
	/// use scaled time, which Start set to 1.
	/// </summary>
	IEnumerator fail()
	{
		yield return new WaitForSeconds(2);
		blackImg.SetActive(true);
		yield return new WaitForSeconds(3);
		failPanel.SetActive (true);
		myButtons.SetActive (false);
		rccButtons.SetActive (false);	
		steeringImg.enabled = false;
		blackImg.SetActive(false);
		if (adBool == true) 
		{
			AdsManager.Instance.ShowLevelPauseCompleteQuitAds (AdsTypeAndDefaultSetting.levelFailed);
			AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft ();
			AdsManager.Instance.ShowAdmobLergeBannerAtBottomRight_As_Small ();
			adBool = false;
		}
		// Set only after the waits, which would otherwise last 100 times longer.
		Time.timeScale = 0.01f;
	}

	/// <summary>
	/// Uses the same timing as fail and is started from doorOpenDropPoint; because adBool is
	/// shared, no ads show here if fail already showed them.
	/// </summary>
	IEnumerator Complete()
	{
		yield return new WaitForSeconds(2);
		blackImg.SetActive(true);
		yield return new WaitForSeconds(3);
		completepanel.SetActive (true);
		myButtons.SetActive (false);
		rccButtons.SetActive (false);
		steeringImg.enabled = false;
		blackImg.SetActive(false);
		if (adBool == true) 
		{
			AdsManager.Instance.ShowLevelPauseCompleteQuitAds (AdsTypeAndDefaultSetting.levelcomplete);
			AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft ();
			AdsManager.Instance.ShowAdmobLergeBannerAtBottomRight_As_Small ();
			adBool = false;
		}
		Time.timeScale = 0.01f;
	}

	public void doorOpen ()
	{
		busGateOpen.GetComponent<Animator>().enabled = true;
		pickCamLv1.SetActive (true);
		pickCamLv2.SetActive (true);
		pickCamLv3.SetActive (true);
		pickCamLv4.SetActive (true);
		pickCamLv5.SetActive (true);
		doorSound.SetActive (true);
		// Holds the bus still while passengers board; doorClose releases it.
		playerRigid.isKinematic = true;
		StartCoroutine ("openPickDisable");
		StartCoroutine ("pickCamAnimation");
		foreach (GameObject passenger in passengerWaypoint) {
			passenger.GetComponent<WayPointsRunning> ().enabled = true;
		}
	}
	
	/// <summary>
	/// Swaps the open gate object for the closed one, shows the pickup cameras for 3 seconds, frees
	/// the bus and hides closePick after 1 second.
	/// </summary>
	public void doorClose ()
	{
		busGateClose.SetActive (true);
		busGateOpen.SetActive (false);
		pickCamLv1.SetActive (true);
		pickCamLv2.SetActive (true);
		pickCamLv3.SetActive (true);
		pickCamLv4.SetActive (true);
		pickCamLv5.SetActive (true);
		doorSound.SetActive (true);
		StartCoroutine ("pickCamAnimation1");
		playerRigid.isKinematic = false;
		StartCoroutine ("closePickDisable");
	}
	
	
	IEnumerator openPickDisable()
	{
		yield return new WaitForSeconds(1);
		openPick.SetActive (false);
	}
	
	IEnumerator closePickDisable()
	{
		yield return new WaitForSeconds(1);
		closePick.SetActive (false);
	}
	
	
	/// <summary>
	/// After 3 seconds, hides all five pickup cameras and shows closePick.
	/// </summary>
	IEnumerator pickCamAnimation()
	{
		yield return new WaitForSeconds(3);
		pickCamLv1.SetActive (false);
		pickCamLv2.SetActive (false);
		pickCamLv3.SetActive (false);
		pickCamLv4.SetActive (false);
		pickCamLv5.SetActive (false);
		closePick.SetActive (true);
	}
	
	/// <summary>
	/// Does the same camera reset as pickCamAnimation but does not show closePick, which doorClose
	/// hides.
	/// </summary>
	IEnumerator pickCamAnimation1()
	{
		yield return new WaitForSeconds(3);
		pickCamLv1.SetActive (false);
		pickCamLv2.SetActive (false);
		pickCamLv3.SetActive (false);
		pickCamLv4.SetActive (false);
		pickCamLv5.SetActive (false);
	}
	
	/// <summary>
	/// Opens the door at the drop stop, freezes the bus and marks the level completed. That flag
	/// makes Update store the unlock, and the Complete coroutine shows the panel five seconds
	/// later.
	/// </summary>
	public void doorOpenDropPoint ()
	{
		busGateClose.SetActive (false);
		busGateOpen.SetActive (true);
		busGateOpen.GetComponent<Animator>().enabled = true;
		dropCamLv1.SetActive (true);
		dropCamLv2.SetActive (true);
		dropCamLv3.SetActive (true);
		dropCamLv4.SetActive (true);
		dropCamLv5.SetActive (true);
		doorSound.SetActive (true);
		playerRigid.isKinematic = true;
		StartCoroutine ("openDropDisable");
		completed = true;
		StartCoroutine ("Complete");
		// Level n shows passenger group ((n - 1) mod 5) + 1, matching the route chosen in Start;
		// for example, level 12 shows busPassengers2.
		if(CityLevels.levelNo==1)
		{
			busPassengers.SetActive(true);
		}
		if(CityLevels.levelNo==2)
		{
			busPassengers2.SetActive(true);
		}
		if(CityLevels.levelNo==3)
		{
			busPassengers3.SetActive(true);		
		}
		if(CityLevels.levelNo==4)
		{
			busPassengers4.SetActive(true);		
		}
		if(CityLevels.levelNo==5)
		{
			busPassengers5.SetActive(true);		
		}
		if(CityLevels.levelNo==6)
		{
			busPassengers.SetActive(true);		
		}
		if(CityLevels.levelNo==7)
		{
			busPassengers2.SetActive(true);		
		}
		if(CityLevels.levelNo==8)
		{
			busPassengers3.SetActive(true);		
		}
		if(CityLevels.levelNo==9)
		{
			busPassengers4.SetActive(true);		
		}
		if(CityLevels.levelNo==10)
		{
			busPassengers5.SetActive(true);		
		}
		if(CityLevels.levelNo==11)
		{
			busPassengers.SetActive(true);		
		}
		if(CityLevels.levelNo==12)
		{
			busPassengers2.SetActive(true);		
		}
		if(CityLevels.levelNo==13)
		{
			busPassengers3.SetActive(true);		
		}
		if(CityLevels.levelNo==14)
		{
			busPassengers4.SetActive(true);		
		}
		if(CityLevels.levelNo==15)
		{
			busPassengers5.SetActive(true);		
		}
	}
	
	IEnumerator openDropDisable()
	{
		yield return new WaitForSeconds(1);
		openDrop.SetActive (false);
	}

	/// <summary>
	/// Each press starts its own hornOff, so the earliest pending one hides the horn; presses at 0
	/// and 2 seconds end the sound at 3.
	/// </summary>
	public void horn()
	{
		bushorn.SetActive (true);
		StartCoroutine ("hornOff");
	}

	IEnumerator hornOff()
	{
		yield return new WaitForSeconds(3);
		bushorn.SetActive (false);
	}

	/// <summary>
	/// Counts down once per scaled second and decrements before each draw, so a start of 200 first
	/// shows 03:19; the 00:00 text and TimeOver come after the last wait.
	/// </summary>
	public IEnumerator LevelTimeDisplay (int time){
		
		// The minute is the whole minutes left, so 180 reads 03:00 and 179 reads 02:59.
		int minute = time/60;
		while (time>0) {

			time--;
			minute = time/60;
			
			// The seconds part is time mod 60, padded to two digits when it is 9 or less.
			if(time >= 60 ){
				if(time - (time/60) * 60 > 9){
					TimeDisplay.text = "0"+minute+":"+( time - (time/60) * 60 ).ToString();
				}
				else{
					// For example, 125 has a seconds part of 5, so this branch draws 02:05.
					TimeDisplay.text =  "0"+minute+":"+"0"+( time - (time/60) * 60 ).ToString();
				}
			}
			else if(time > 9 ){
				// Below 60 the minute is 0 and time itself is the seconds, so 42 draws 00:42.
				TimeDisplay.text = "0"+minute+":"+time.ToString();
			}else{
				TimeDisplay.text = "0"+minute+":"+"0"+time.ToString();
			}
			
			yield return new WaitForSeconds (1);
		}
		TimeDisplay.text = "00:00";
		TimeOver = true;
	}
	
}
