/*
 * Handles the car's trigger contacts. Touching "Stop" updates the brief, shows the drive button
 * and retires that stop, then sets isStopped three seconds later. Touching "waterPlane" ends the
 * game after three seconds.
 */
using UnityEngine;

public class CarConditioner : MonoBehaviour
{
    public static CarConditioner instance;

    public bool isStopped;

    void Awake()
    {
        instance = this;
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "Stop")
        {
            GameManager.instance.MissionBrief.text = "Fight to defend your friend!";

            // Invoke looks the method up by name, so renaming IsStopped_True breaks this delay.
            Invoke("IsStopped_True", 3f);
            
            GameManager.instance.driveBtn.gameObject.SetActive(true);
            col.GetComponent<MapMarker>().isActive = false;
            col.gameObject.SetActive(false);
        }
        else if (col.gameObject.name == "waterPlane")
        {
            Invoke("GameOverFun", 3f);
        }
    }

    void IsStopped_True()
    {
        isStopped = true;
    }

    void GameOverFun()
    {
        GameManager.instance.GameOver();
        // Removing this component stops any further trigger handling by it.
        Destroy(this.GetComponent<CarConditioner>());
    }
}
