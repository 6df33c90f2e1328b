// Stand-in for the Google Analytics plug-in: LogScreen logs the screen; nothing is sent.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public static GoogleAnalyticsV4 instance;

    void Awake()
    {
        instance = this;
    }

    public void LogScreen(string title)
    {
        Debug.Log("Analytics screen: " + title);
    }
}
