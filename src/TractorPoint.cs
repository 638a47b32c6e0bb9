using UnityEngine;

public class TractorPoint : MonoBehaviour {

	public GameObject Tractor;


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		// Follows the tractor horizontally at a fixed height of 60 and copies its rotation.
		transform.position = new Vector3 (Tractor.transform.position.x, 60 , Tractor.transform.position.z);

		transform.rotation = Tractor.transform.rotation;
		}
}
