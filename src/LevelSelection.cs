/*
 * Drives the level selection screen. On start it reads the highest unlocked level from PlayerPrefs
 * and enables those buttons, which are the children of levels' first child. The handlers unlock
 * levels before a rewarded ad, store the chosen level, and load scenes asynchronously while
 * showing a percentage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class LevelSelection : MonoBehaviour {

	private int selectedLevel = 1;
	private int unlockLevelNum;
    public GameObject loading;
    public Text LoadingText, CashText, description;

    public Transform levels, PlayBtn;
    public string[] tasks;
    AsyncOperation asynLoading;
	void Start () {
		unlockLevelNum = PlayerPrefs.GetInt ("UnlockedLevel");
       
        // Only on a fresh save, where the stored value is 0, does the description show the first
        // task.
        if (unlockLevelNum==0)
        description.text = tasks[unlockLevelNum];
        //unlocking the levels
        for (int i = 0; i <= unlockLevelNum && i < levels.GetChild(0).childCount; i++) {

			// The loop runs through unlockLevelNum inclusive, or to the last button, and touches
			// button i+1 when there is one. With 2 unlocked, buttons 0 to 2 are enabled and the
			// indicator sits on button 3.
			levels.GetChild(0).GetChild (i).GetComponent<Button> ().interactable = true;
			levels.GetChild(0).GetChild (i).
							GetChild (1).GetComponent<Image> ().enabled = false;
			if (i + 1 < levels.GetChild(0).childCount)
			levels.GetChild(0).GetChild (i + 1).
							 GetChild (2).gameObject.SetActive ( true);
				levels.GetChild(0).GetChild (i).GetChild(2).gameObject.SetActive (false);
		}
		GoogleAnalyticsV4.instance.LogScreen("Level Selection");
	}

	public void UnlockLvlOnWatch(int level)
	{
		// Stores level as the highest unlocked index, so the stored value can go down as well as up.
		PlayerPrefs.SetInt("UnlockedLevel",level);
		// level must be less than the number of level buttons, since this loop indexes button
		// level directly.
		for (int j = 0; j <= PlayerPrefs.GetInt("UnlockedLevel"); j++) 
		{

			levels.GetChild(0).GetChild (j).GetComponent<Button> ().interactable = true;
			levels.GetChild(0).GetChild (j).
							GetChild (1).gameObject.SetActive (false);
			if (j + 1 < levels.GetChild(0).childCount)
			levels.GetChild(0).GetChild (j + 1).
							 GetChild (2).gameObject.SetActive ( true);
				levels.GetChild(0).GetChild (j).GetChild(2).gameObject.SetActive (false);
		}
        // The levels are unlocked before the ad is requested, and whether an ad actually shows
        // does not change that.
        AddsCalling.Show_Rewarded_Ads();
    }

	public void BackButton()
    {
        loading.gameObject.SetActive(true);
        StartCoroutine(Loading("Main Menu"));
	}

	public void PlayLevel(int lvl)
    {
      // Stored for the gameplay scene to read; lvl must also be a valid index into tasks, and Save
      // writes the value to disk before the scene change starts.
      PlayerPrefs.SetInt("CurentLevel", lvl);
     
      description.text = tasks[lvl];
      PlayerPrefs.Save();
      loading.SetActive(true);
      StartCoroutine(Loading("GamePlayMain"));
	}

	public void Play_Fun()
    {
        
       
		
	}

	public void Rate()
    {
		AddsCalling.Show_Rating ();
	}

    IEnumerator Loading(string levelName)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(levelName);
        while (!operation.isDone)
        {
            // Unity's async progress stops at 0.9 until the scene activates, so dividing by 0.9
            // maps that to 100%; for example, a progress of 0.45 shows as 50%.
            float progress = Mathf.Clamp01(operation.progress / .9f);
            LoadingText.text =( progress*100).ToString("f0") +"%";
            yield return null;
        }
        yield return asynLoading;
    }
    public void FreeCash_Fun()
    {
        // Adds 300 to the stored cash, so 1200 becomes 1500, then refreshes the label.
        PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + 300);
        CashText.text = PlayerPrefs.GetInt("Cash").ToString();

    }
}
