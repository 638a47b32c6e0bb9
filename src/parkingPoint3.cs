/*
 * Entering this trigger with a Player-tagged collider sets the static parkOk, and leaving clears
 * it. Start sets it false whenever this object starts.
 */
using UnityEngine;

public class parkingPoint3 : MonoBehaviour
{

    public static bool parkOk = false;

    // Use this for initialization
    void Start()
    {
        parkOk = false;
    }


    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            parkOk = true;
        }

    }


    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            parkOk = false;
        }

    }



}
