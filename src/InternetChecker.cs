/*
 * Shows internetPanel on every frame the device reports no network reachability and hides it
 * otherwise. ExitGame quits the application.
 */
using UnityEngine;

public class InternetChecker : MonoBehaviour
{
    public GameObject internetPanel;

    private void Update()
    {
        if(Application.internetReachability != NetworkReachability.NotReachable)
        {
            internetPanel.SetActive(false);
        }
        else
        {
            internetPanel.SetActive(true);
        }
    }

    public void ExitGame()
    {
        Application.Quit();
    }
}
