/*
 * When a Player-tagged collider enters, clears the cameraTarget of a camSwitcher in the scene and
 * disables that camSwitcher.
 */
using UnityEngine;

public class WaterHandler : MonoBehaviour
{
private void OnTriggerEnter(Collider col)
    {
        if(col.tag == "Player")
        {
            print("PlayerEnter");
            FindObjectOfType<camSwitcher>().cameraTarget = null;
            FindObjectOfType<camSwitcher>().enabled = false;
        }
    }
}
