/*
 * Sets the shared static parkOk while a Player-tagged collider is inside any DropPoint trigger;
 * CityModeController reads it.
 */
using UnityEngine;

public class DropPoint : MonoBehaviour {

	public static bool parkOk = false;

	void Start ()
	{
		parkOk = false;
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			parkOk = true;
			print ("1");
		}
	}

	void OnTriggerExit (Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			parkOk = false;
		}
	}
}
