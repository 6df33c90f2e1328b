/*
 * When an object named "Car" enters, hides child 3 of the current level's object, shows the third
 * child of its child 2, and updates the brief. It then destroys itself so it fires only once.
 */
using UnityEngine;

public class Check : MonoBehaviour
{
    private void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.name == "Car")
        {
            GameManager.instance.levels.GetChild(GameManager.instance.currentLevel).GetChild(3).gameObject.SetActive(false);

            GameManager.instance.levels.GetChild(GameManager.instance.currentLevel).GetChild(2).GetChild(2).gameObject.SetActive(true);
            GameManager.instance.MissionBrief.text = "Now get back to your kids and enjoy Lunch with them.";

            Destroy(this.gameObject);
        }
    }
}
