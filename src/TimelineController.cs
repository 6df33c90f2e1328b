/*
 * Starts a cutscene either through TimelineManager, by its Cutscene value, or by playing its own
 * timeline on a given director, and wires the skip button to jump near that timeline's end.
 */
using UnityEngine;
using UnityEngine.Timeline;
using UnityEngine.Playables;
using UnityEngine.UI;
public class TimelineController : MonoBehaviour
{
    public Cutscene Cutscene;
    [Header("<----- For Other PlayAbleDirector")]
    public TimelineAsset OverideThisTimeline;

    public Button SkipButton;
    PlayableDirector playableDirector;





    public void Play()
    {
       TimelineManager.Instance.PlayFromTimelines(Cutscene);
    }

    public void PlayThisTimeline(PlayableDirector playable)
    {
        playable.Play(OverideThisTimeline);
        playableDirector = playable;
        if (SkipButton)
        {
         // Clearing first keeps repeated calls from stacking listeners.
         SkipButton.onClick.RemoveAllListeners();
         SkipButton.onClick.AddListener(SkipCutscene);
        }
        else
        {
         Debug.LogError("NoSkipButtton");
        }
    }
    public void SkipCutscene()
    {
        // Needs PlayThisTimeline to have run first, since that call sets the director.
        playableDirector.time = playableDirector.duration - 0.2f;
    }
}
