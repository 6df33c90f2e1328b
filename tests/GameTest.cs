using System;
using System.IO;
using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the player afresh with the scenes of example/, no ad ready and no network, and
/// reads what the game logs.
/// </summary>
public abstract class GameTest
{
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Engine.Reset();
        Scenes.Register();
        IronSource.Agent = new IronSource();
        Chartboost.cached.Clear();
        RewardBasedVideoAd.Instance.loaded = false;
        Console.SetOut(output);
    }

    protected string Log => output.ToString();
    protected static string Scene => SceneManager.GetActiveScene().name;

    protected int Count(string text) => Log.Split(text).Length - 1;

    protected static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    protected static bool On(Transform t) => t.gameObject.activeSelf;

    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    /// <summary>
    /// A scene after the splash, whose ads object the others use.
    /// </summary>
    protected static void Open(string scene)
    {
        Load("Splash");
        Load(scene);
    }

    protected static GameManager Play(int level)
    {
        PlayerPrefs.SetInt("CurentLevel", level);
        Open("GamePlayMain");
        return GameManager.instance;
    }

    protected static void RunTo(string scene)
    {
        for (int i = 0; i < 300 && Scene != scene; i++)
        {
            Engine.Frame();
        }
    }

    /// <summary>
    /// A zone with two children, entered by the player or by another.
    /// </summary>
    protected static Collider Touch(string name, string tag = "Trigger", GameObject by = null)
    {
        GameObject g = Scenes.Make(name);
        g.tag = tag;
        g.AddComponent<MapMarker>();
        g.AddComponent<MeshRenderer>().enabled = false;
        g.AddComponent<AudioSource>();
        Scenes.Make("Marker", g.transform);
        Scenes.Make("Done", g.transform, false);
        Collider c = g.AddComponent<BoxCollider>();
        (by ?? GameManager.instance.Player.gameObject).SendMessage("OnTriggerEnter", c);
        return c;
    }
}
