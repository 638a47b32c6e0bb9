/*
 * Keeps the static parkOk true while a Player-tagged collider is inside this trigger. It is
 * cleared when that collider exits and reset at Start.
 */
using UnityEngine;

public class parkingPoint : MonoBehaviour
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
            print("1");
        }

    }


void OnTriggerExit(Collider other) {
        if (other.gameObject.tag == "Player")
        {
            parkOk = false;
        }

    }



}
