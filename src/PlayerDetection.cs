/*
 * Start clears the static Over flag, and it becomes true when a Player-tagged object collides with
 * this object.
 */
using UnityEngine;

public class PlayerDetection : MonoBehaviour {
	public static bool Over;
	
	// Use this for initialization
	void Start () 
	{
		Over = false;
	}
	
	void OnCollisionEnter(Collision Col)
	{
		if(Col.gameObject.tag=="Player")
		{
			Over = true;
		}
	}
}
