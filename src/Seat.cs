/*
 * Destroys any object tagged "passengers" that enters this object's trigger.
 */
using UnityEngine;

public class Seat : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider other) 
	{
		if (other.gameObject.tag == "passengers") {
			Destroy (other.gameObject);
				}
	}

}
