/*
 * Handles the player's trigger contacts and drives UI through GameManager.instance. The bike's
 * volume shows the bike prompt and sets triggerd, and "Trigger"-tagged volumes show the action
 * button. Water plays an animator trigger and ends the game after three seconds. A "Reach" point
 * plays the ending cutscene on level 0; on levels 5 and 7 it fades out the HUD, and 1.5 seconds
 * later it opens the pet or toy panel. colObj holds the last entered collider and is cleared on
 * any exit.
 */
using UnityEngine;

public class Conditioner : MonoBehaviour
{

    /// <summary>
    /// Assigned in Awake, so it points to the most recently awakened copy.
    /// </summary>
    public static Conditioner instance;

    public Transform Baby, Diaper, FoodTray, Feeder, book, lamp, laptop;

    [HideInInspector]
    public Collider colObj;

    [HideInInspector]
    public int bagPlaced = 0;
    [HideInInspector]
    public int TrayPlaced = 0;
    [HideInInspector]
    public int FoodPlaced = 0;

    [HideInInspector]
    public bool triggerd;
    void Awake()
    {
        instance = this;
    }
    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "Bike")
        {
            GameManager.instance.BiCycleIntarect.gameObject.SetActive(true);
            triggerd = true;
        }
        else if (col.gameObject.tag == "Trigger")
        {
            GameManager.instance.ActionBtn.gameObject.SetActive(true);
        }

        // This is a separate chain from the one above, so one collider can pass through both.
        if (col.gameObject.name == "waterPlane")
        {
            GetComponent<Animator>().SetTrigger("waterTred");
            Invoke("GameOverFun",3f);
        }
        else if (col.gameObject.name == "Reach")
        {
            // Deactivating the Reach point keeps it from triggering a second time.
            col.gameObject.SetActive(false);
            if(GameManager.instance.currentLevel == 0)
            {
                GameManager.instance.TimeLtlineController.GetComponent<TimelineController>().Cutscene = Cutscene.FirstLevelEnding;
                GameManager.instance.TimeLtlineController.GetComponent<TimelineController>().Play();
            }
            else if (GameManager.instance.currentLevel == 5 || GameManager.instance.currentLevel == 7)
            {
                GameManager.instance.Fade.gameObject.SetActive(true);
                GameManager.instance.MissionBrief.transform.parent.gameObject.SetActive(false);
                GameManager.instance.MiniMap.gameObject.SetActive(false);
                Invoke("Dog_Toys_On", 1.5f);
            }
        }
        else if(col.gameObject.name == "LastPoint")
        {
        } 
        // Set for every entered collider, including ones that matched none of the checks above.
        colObj = col;
    }

    void Dog_Toys_On()
    {
        if (GameManager.instance.currentLevel == 5)
        {
            GameManager.instance.Player_Cnt_ActiveFalse(false);
            GameManager.instance.PetPanel.gameObject.SetActive(true);
        }
        else if (GameManager.instance.currentLevel == 7)
        {
            GameManager.instance.Player_Cnt_ActiveFalse(false);
            GameManager.instance.ToysPanel.gameObject.SetActive(true);
        }

        // Also shows child 2 of the current level's object alongside the panel.
        GameManager.instance.levels.GetChild(GameManager.instance.currentLevel).GetChild(2).gameObject.SetActive(true);
    }

    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject.name == "Cube")
        {
            GameManager.instance.ActionBtn.gameObject.SetActive(false);
        }
        else if (col.gameObject.tag == "Trigger")
        {
            GameManager.instance.ActionBtn.gameObject.SetActive(false);
        }
        else if (col.gameObject.name == "Bike")
        {
            GameManager.instance.BiCycleIntarect.gameObject.SetActive(false);
            triggerd = false;
        }
            // Cleared on every exit, even when a different volume is left, so colObj can be null
            // while the player is still inside another volume.
            colObj = null;
    }

    /// <summary>
    /// Re-shows the bike prompt on every physics step of the overlap, which overrides anything else
    /// that hid it.
    /// </summary>
    private void OnTriggerStay(Collider col)
    {
        if (col.gameObject.name == "Bike")
        {
            GameManager.instance.BiCycleIntarect.gameObject.SetActive(true);
        }
    }

    void GameOverFun()
    {
        GameManager.instance.GameOver();
    }
}
