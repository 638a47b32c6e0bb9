using UnityEngine;

/// <summary>
/// Car-selection screen, not in this code. Counter is the chosen car, 0 to 4, read by the menu, the
/// level selection and the city level.
/// </summary>
public class CarSelection : MonoBehaviour {

	public static int Counter = 0;
}
