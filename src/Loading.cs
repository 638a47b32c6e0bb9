/*
 * Restores normal time scale because the wait uses scaled time, then loads the Menu scene after
 * five seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour {

	void Start () 
	{
		Time.timeScale = 1;
		StartCoroutine ("MainMenu");
	}
	

	IEnumerator MainMenu()
	{
		yield return new WaitForSeconds(5);
		Application.LoadLevel("Menu");
	}
}
