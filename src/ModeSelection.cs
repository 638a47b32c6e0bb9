using UnityEngine;

public class ModeSelection : MonoBehaviour {

	public AudioClip click;
	GameObject ausioSource;

	// Use this for initialization
	void Start () 
	{
		// Restores normal time, which matters if the previous scene left the game paused.
		Time.timeScale = 1;
		ausioSource = GameObject.Find ("Click");
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Escape does the same as back() and returns to the Menu scene.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			ausioSource.GetComponent<AudioSource>().PlayOneShot(click);
			Application.LoadLevel("Menu");
		}
	}

	public void city()
	{
		ausioSource.GetComponent<AudioSource>().PlayOneShot(click);
		Application.LoadLevel("City Level Selection");
	}

	public void jungle()
	{
		ausioSource.GetComponent<AudioSource>().PlayOneShot(click);
		Application.LoadLevel("Jungle Level Selection");
	}

	public void desert()
	{
		ausioSource.GetComponent<AudioSource>().PlayOneShot(click);
		Application.LoadLevel("Desert level Selection");
	}

	public void back()
	{
		ausioSource.GetComponent<AudioSource>().PlayOneShot(click);
		Application.LoadLevel("Menu");
	}

}
