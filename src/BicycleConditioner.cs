/*
 * Reacts when an object named "Reach" enters this trigger: it switches off that object's MapMarker
 * and BoxCollider, hides its first child, shows its second child, and sets the mission brief for
 * the current level. On levels other than 0, 2, 5 and 7 the brief text is left as it was.
 */
using UnityEngine;

public class BicycleConditioner : MonoBehaviour
{
    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.name == "Reach")
        {
            col.GetComponent<MapMarker>().isActive = false;
            col.GetComponent<BoxCollider>().enabled = false;
            // Both children must exist; GetChild throws if the index is out of range.
            col.transform.GetChild(0).gameObject.SetActive(false);
            col.transform.GetChild(1).gameObject.SetActive(true);
            if(GameManager.instance.currentLevel == 0)
            {
                GameManager.instance.MissionBrief.text = "Now, reach at the door step.";
            }
            else if (GameManager.instance.currentLevel == 2)
            {
                GameManager.instance.MissionBrief.text = "Now, Enter the market and pick up Diapers pack.";
            }
            else if (GameManager.instance.currentLevel == 5)
            {
                GameManager.instance.MissionBrief.text = "Now, Enter and select between your pet.";
            }
            else if (GameManager.instance.currentLevel == 7)
            {
                GameManager.instance.MissionBrief.text = "Now, Enter and select between Toys.";
            }
        }
    }
    
}
