/*
 * Runs the mode selection screen. Each button plays a click through the object named "Click" and
 * loads the city, jungle or desert level selection scene. Escape or the back button loads "Menu"
 * instead.
 */
using UnityEngine;

public class ModeSelection : MonoBehaviour {

	public AudioClip click;
	GameObject audioSource;

	// Use this for initialization
	void Start () 
	{
		// Setting the time scale to 1 makes this scene run at normal speed, whatever value it was
		// left at before loading.
		Time.timeScale = 1;
		audioSource = GameObject.Find ("Click");
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			audioSource.GetComponent<AudioSource>().PlayOneShot(click);
			Application.LoadLevel("Menu");
		}
	}

	public void city()
	{
		audioSource.GetComponent<AudioSource>().PlayOneShot(click);
		Application.LoadLevel("City Level Selection");
	}

	public void jungle()
	{
		audioSource.GetComponent<AudioSource>().PlayOneShot(click);
		Application.LoadLevel("Jungle Level Selection");
	}

	public void desert()
	{
		audioSource.GetComponent<AudioSource>().PlayOneShot(click);
		Application.LoadLevel("Desert level Selection");
	}

	public void back()
	{
		audioSource.GetComponent<AudioSource>().PlayOneShot(click);
		Application.LoadLevel("Menu");
	}

}
