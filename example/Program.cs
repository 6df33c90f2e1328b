using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The Unity player's part: registers the scenes, loads the first one and runs the frames, pressing
/// what a player would press and printing what each screen shows.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene("Splash");
        Engine.Frame();
        Show();
        Engine.RunSeconds(5.2f);
        Show();

        UnityEngine.Object.FindObjectOfType<Menu>().Play();
        RunUntil("LevelSelection");
        Show();

        UnityEngine.Object.FindObjectOfType<LevelSelection>().PlayLevel(0);
        RunUntil("GamePlayMain");
        Engine.RunSeconds(3);
        Show();
    }

    static void RunUntil(string scene)
    {
        string shown = "";
        for (int i = 0; i < 300 && SceneManager.GetActiveScene().name != scene; i++)
        {
            Engine.Frame();
            Text loading = GameObject.Find("Loading Text")?.GetComponent<Text>();
            if (loading && loading.text != shown)
            {
                shown = loading.text;
                Debug.Log("== loading " + shown);
            }
        }
    }

    /// <summary>
    /// Prints the scene and the texts on it.
    /// </summary>
    static void Show()
    {
        Debug.Log("== scene: " + SceneManager.GetActiveScene().name);
        foreach (string name in new[] { "Task", "Brief", "Timer", "Cash" })
        {
            Text text = GameObject.Find(name)?.GetComponent<Text>();
            if (text)
            {
                Debug.Log("== " + name.ToLower() + ": " + text.text);
            }
        }
    }
}
