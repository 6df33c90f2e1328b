/*
 * Plays cutscene timelines on one shared director and switches the scene between gameplay and
 * cutscene views. isTimeLine(true) hides the player, the main camera and the hide-list objects,
 * and shows the cutscene camera and the show-list; false reverses this, which is what Init does.
 * The play methods pick a timeline by index from Custscens and point the skip button at
 * SkipCutscene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using UnityEngine.UI;

public class TimelineManager : MonoBehaviour
{

    static TimelineManager _Instance;
    public static TimelineManager Instance
    {
        get
        {
            return _Instance;
        }
    }

    public Camera CutsceneCamera;
    public CanvasGroup Fade;

    public Button SkipButton;

    public PlayableDirector playableDirector;

    public List<TimelineAsset> Custscens;

    void Awake()
    {
        // Only the first instance is stored; a second one stays alive but cannot be reached
        // through Instance.
        if (!_Instance)
            _Instance = this;

    }
    public void Init()
    {
        isTimeLine(false);
    }
    public Cutscene CurrentCutscene;
    public GameObject AllCutscenesAssets;
    public GameObject[] CutscenesShowObject;
    public GameObject[] CutscenesHideObjects;
    public Animator Player;
    public OrbitCamera MainCamera;

    void SetAllTimeLineAssets()
    {
        for (int i = 0; i < AllCutscenesAssets.transform.childCount; i++)
        {
            AllCutscenesAssets.transform.GetChild(i).gameObject.SetActive(false);
        }
    }
    public void isTimeLine(bool status)
    {

        Player.gameObject.SetActive(status ? false : true);
        MainCamera.gameObject.SetActive(status ? false : true);
        CutsceneCamera.gameObject.SetActive(status ? true : false);
        for (int i = 0; i < CutscenesHideObjects.Length; i++)
        {
            CutscenesHideObjects[i].SetActive(status ? false : true);
        }
        for (int i = 0; i < CutscenesShowObject.Length; i++)
        {
            CutscenesShowObject[i].SetActive(status ? true : false);
        }
    }

    public void PlayFromTimelines(Cutscene CurrentCutscene)
    {
        this.CurrentCutscene = CurrentCutscene;
        TimelineAsset TimeLine;
        // Indexes past the end fall back to the last timeline: with 3 timelines, a value of 5
        // plays the third. The list must not be empty, and negative values are not clamped.
        if (Custscens.Count <= (int)this.CurrentCutscene)
            TimeLine = Custscens[Custscens.Count - 1];
        else
            TimeLine = Custscens[(int)this.CurrentCutscene];
        playableDirector.Play(TimeLine);
        SkipButton.onClick.RemoveAllListeners();
        SkipButton.onClick.AddListener(SkipCutscene);
    }
    public void PlayFromTimelines(int index)
    {
        TimelineAsset TimeLine;
        if (Custscens.Count <= index)
            TimeLine = Custscens[Custscens.Count - 1];
        else
            TimeLine = Custscens[index];
        playableDirector.Play(TimeLine);
        SkipButton.onClick.RemoveAllListeners();
        SkipButton.onClick.AddListener(SkipCutscene);
    }



    public void SkipCutscene()
    {
        // Jumps to one second before the end, so the last second still plays.
        playableDirector.time = playableDirector.duration - 1;
    }
}
