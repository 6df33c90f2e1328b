/*
 * Handles the main menu buttons. Most play a click sound first, and Play opens the loading panel,
 * shows an interstitial through AddsCalling, and loads the level selection scene after a short
 * delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Menu : MonoBehaviour
{
    public GameObject loading;
    public Text LoadingText, CashText;
    AsyncOperation asynLoading;
    AudioSource myAudio;
    void Start()
    {
        myAudio = GetComponent<AudioSource>();
        GoogleAnalyticsV4.instance.LogScreen("Main Menu");

    }
    public void PlayAudio()
    {
        myAudio.Play();
    }
    public void Play()
    {
        PlayAudio();
        loading.SetActive(true);
        StartCoroutine(Loading("LevelSelection"));
        // Show_Ads runs in the same frame the coroutine starts, during the 1.5 second wait before
        // the scene begins loading.
        AddsCalling.Show_Ads();
    }
    public void MoreGames()
    {
        PlayAudio();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
    public void RateUs()
    {
        PlayAudio();
        AddsCalling.Show_Rating();
    }
    /// <summary>
    /// Unlike the other buttons, this one plays no sound.
    /// </summary>
    public void PrivacyPolice()
    {
        Application.OpenURL("https://docs.google.com/document/d/EXAMPLE_DOCUMENT_ID/edit");
    }

    IEnumerator Loading(string levelName)
    {
        yield return new WaitForSeconds(1.5f);
        AsyncOperation operation = SceneManager.LoadSceneAsync(levelName);
        while (!operation.isDone)
        {
            float progress = Mathf.Clamp01(operation.progress / .9f);
            LoadingText.text = (progress * 100).ToString("f0") + "%";
            yield return null;
        }
        yield return asynLoading;
    }
    public void FreeCash_Fun()
    {
        // Same 300 cash grant as in LevelSelection, sharing the "Cash" preference.
        PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + 300);
        CashText.text = PlayerPrefs.GetInt("Cash").ToString();

    }
}
