/*
 * Drives the menu flow through the GameTest harness. Each test loads or opens a scene, advances
 * simulated time with Engine or RunTo, or calls the menu handlers directly. It then checks the
 * current Scene name, UI state, PlayerPrefs values and the captured Log. The last test chains the
 * splash, menu, level selection and gameplay scenes in one run.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void Splash_loads_the_main_menu_after_five_seconds()
    {
        Load("Splash");
        // 4.8 seconds keeps the splash just under its five-second delay, and the further 0.4
        // brings the total to 5.2, so the scene change is checked on both sides of the limit.
        Engine.RunSeconds(4.8f);
        Assert.Equal("Splash", Scene);
        Engine.RunSeconds(0.4f);
        Assert.Equal("Main Menu", Scene);
        // The second child of the object named Big must be inactive once the menu opens.
        Assert.False(On(GameObject.Find("Big").transform.GetChild(1)));
    }

    [Fact]
    public void Splash_sets_up_the_ads_once()
    {
        // Seeds PAK with 1 so the test can see the splash reset it to 0.
        PlayerPrefs.SetInt("PAK", 1);
        Load("Splash");
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.Contains("Chartboost interstitial requested at Default", Log);
        Assert.Contains("AdMob interstitial: request", Log);
        Assert.Contains("ironSource started with " + AddIds.Appkey + "\nironSource interstitial requested", Log);
        Assert.Equal(0, PlayerPrefs.GetInt("PAK"));
        Assert.Equal(1, PlayerPrefs.GetInt("banner"));
        // A second splash load must not start the ad service again, so the log count stays at 1.
        Load("Splash");
        Assert.Equal(1, Count("ironSource started"));
        // A new Adds component with both banner flags set raises the stored banner value from 1 to
        // 2 after one frame.
        Adds both = Scenes.Make("More Ads").AddComponent<Adds>();
        both.SmartBanner = both.TopBanner = true;
        Engine.Frame();
        Assert.Equal(2, PlayerPrefs.GetInt("banner"));
    }

    [Fact]
    public void Play_shows_loading_then_the_level_selection()
    {
        Open("Main Menu");
        Menu menu = Find<Menu>();
        menu.Play();
        Assert.True(menu.GetComponent<AudioSource>().isPlaying);
        Assert.True(menu.loading.activeSelf);
        Assert.Contains("Audience Network interstitial not loaded", Log);
        // After 1.4 seconds the loading text is still empty, and it reads 100% once LevelSelection
        // is the current scene.
        Engine.RunSeconds(1.4f);
        Assert.Equal("", menu.LoadingText.text);
        RunTo("LevelSelection");
        Assert.Equal("LevelSelection", Scene);
        Assert.Equal("100%", menu.LoadingText.text);
    }

    [Fact]
    public void Links_open_their_pages()
    {
        Open("Main Menu");
        Menu menu = Find<Menu>();
        menu.MoreGames();
        menu.PrivacyPolice();
        menu.RateUs();
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer", Log);
        Assert.Contains("OpenURL https://docs.google.com/", Log);
        Assert.Contains("OpenURL https://play.google.com/store/apps/details", Log);
        // One of the three calls also records an analytics screen named RU.
        Assert.Contains("Analytics screen: RU", Log);
    }

    [Fact]
    public void Free_cash_on_the_menu_adds_300_at_every_press()
    {
        Open("Main Menu");
        Find<Menu>().FreeCash_Fun();
        Find<Menu>().FreeCash_Fun();
        // Two presses at 300 each give 600, both in PlayerPrefs and in the menu's cash label.
        Assert.Equal(600, PlayerPrefs.GetInt("Cash"));
        Assert.Equal("600", Find<Menu>().CashText.text);
    }

    [Fact]
    public void Level_selection_opens_the_unlocked_levels()
    {
        // With UnlockedLevel at 2, button 2 is playable with its lock image off, while button 3
        // stays non-interactable with its third child shown.
        PlayerPrefs.SetInt("UnlockedLevel", 2);
        Open("LevelSelection");
        LevelSelection selection = Find<LevelSelection>();
        Transform buttons = selection.levels.GetChild(0);
        Assert.True(buttons.GetChild(2).GetComponent<Button>().interactable);
        Assert.False(buttons.GetChild(2).GetChild(1).GetComponent<Image>().enabled);
        Assert.False(buttons.GetChild(3).GetComponent<Button>().interactable);
        Assert.True(On(buttons.GetChild(3).GetChild(2)));
        Assert.Equal("", selection.description.text);
    }

    [Fact]
    public void Playing_a_level_loads_the_gameplay_and_back_the_menu()
    {
        Open("LevelSelection");
        Find<LevelSelection>().BackButton();
        RunTo("Main Menu");
        Assert.Equal("Main Menu", Scene);
        Load("LevelSelection");
        LevelSelection selection = Find<LevelSelection>();
        // PlayLevel(3) stores 3 under the CurentLevel key, shows that level's task text and the
        // loading panel, and GameManager holds 3 once gameplay loads.
        selection.PlayLevel(3);
        Assert.Equal(3, PlayerPrefs.GetInt("CurentLevel"));
        Assert.Equal(Scenes.Tasks[3], selection.description.text);
        Assert.True(selection.loading.activeSelf);
        RunTo("GamePlayMain");
        Assert.Equal("100%", selection.LoadingText.text);
        Assert.Equal(3, GameManager.instance.currentLevel);
    }

    [Fact]
    public void Watching_an_ad_unlocks_up_to_a_level()
    {
        // Marks a rewarded video as available before the scene opens, so the unlock request can
        // show one.
        IronSource.Agent.rewardedVideoAvailable = true;
        Open("LevelSelection");
        LevelSelection selection = Find<LevelSelection>();
        // Unlocking with 9 sets UnlockedLevel to 9 and makes button 9 playable with its second
        // child hidden.
        selection.UnlockLvlOnWatch(9);
        Assert.Equal(9, PlayerPrefs.GetInt("UnlockedLevel"));
        Assert.True(selection.levels.GetChild(0).GetChild(9).GetComponent<Button>().interactable);
        Assert.False(On(selection.levels.GetChild(0).GetChild(9).GetChild(1)));
        Assert.Contains("ironSource rewarded video shown", Log);
    }

    [Fact]
    public void The_start_reaches_level_0_with_its_brief_and_phone_cutscene()
    {
        Load("Splash");
        // 5.2 seconds clears the splash delay, so the main menu is loaded before Play is pressed.
        Engine.RunSeconds(5.2f);
        Find<Menu>().Play();
        RunTo("LevelSelection");
        Assert.Equal(Scenes.Tasks[0], Find<LevelSelection>().description.text);
        Find<LevelSelection>().PlayLevel(0);
        RunTo("GamePlayMain");
        Assert.Equal(Scenes.Tasks[0], GameManager.instance.MissionBrief.text);
        // Level 0 starts with the phoneAttend timeline on the shared director.
        Assert.Equal("phoneAttend", TimelineManager.Instance.playableDirector.playableAsset.name);
    }
}
