/*
 * Raises OnTimelineStart each time this object is enabled and OnTimelineEnd each time it is
 * disabled, which Unity also does before destroying it.
 */
using UnityEngine;
using UnityEngine.Events;
public class TimelineEvents : MonoBehaviour
{
    public UnityEvent OnTimelineStart;
    public UnityEvent OnTimelineEnd;

    void OnEnable()
    {
        if (OnTimelineStart != null)
        {
            OnTimelineStart.Invoke();
        }
    }

    void OnDisable()
    {
        if (OnTimelineEnd != null)
        {
            OnTimelineEnd.Invoke();
        }
    }
}
