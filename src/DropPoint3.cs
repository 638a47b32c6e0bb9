/*
 * Tracks Player presence in this trigger through the static DropPoint3.parkOk, which the
 * controller's drop meter requires.
 */
using UnityEngine;


public class DropPoint3 : MonoBehaviour {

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
