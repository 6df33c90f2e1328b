/*
 * Waits five seconds after start, then loads the main menu and hides child 1 of the "Big" object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Splash : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Invoke ("LoadNext", 5);
	}
	void LoadNext()

	{
		SceneManager.LoadScene ("Main Menu");
        GameObject.Find("Big").transform.GetChild(1).gameObject.SetActive(false);

    }
}
