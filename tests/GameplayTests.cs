/*
 * Plays levels of the gameplay scene through GameManager and checks the results in PlayerPrefs, in
 * the HUD objects and in the log. Play(n) returns the GameManager for level n. Engine.Frame, Run
 * and RunSeconds move time forward, which the delayed win, fail and load steps need. Touch picks
 * an object for the player to reach, and Action_Func then acts on it, so the tests follow the
 * order a player would, picking up before placing.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : GameTest
{
    [Fact]
    public void A_level_is_set_up_from_the_stored_level()
    {
        PlayerPrefs.SetInt("Cash", 450);
        // Time is slowed before the level starts, so that the assertion of a time scale of 1 shows
        // the level start restores it.
        Time.timeScale = 0.001f;
        GameManager game = Play(3);
        Assert.True(On(game.levels.GetChild(3)));
        // Level 3's time limit is 180 seconds, compared to one decimal place. The player starts at
        // that level's Spawn, (3, 0, 10).
        Assert.Equal(game.times[3], game.Timer, 1);
        Assert.Equal(Scenes.Tasks[3], game.MissionBrief.text);
        Assert.Equal("450", game.Earnings.text);
        Assert.Equal(game.levels.GetChild(3).GetChild(0).position, game.Player.position);
        Assert.Equal(game.cyclePos.position, game.cycle.position);
        Assert.Equal(1, Time.timeScale);
        Assert.True(On(game.playerCam));
        Assert.False(TimelineManager.Instance.CutsceneCamera.gameObject.activeSelf);
    }

    [Fact]
    public void The_countdown_shows_minutes_and_whole_seconds_and_fails_once_at_zero()
    {
        GameManager game = Play(1);
        // The extra FrameTime is used up by one frame, leaving 59.6. The label shows 0:59, so part
        // seconds are dropped, not rounded.
        game.Timer = 59.6f + Engine.FrameTime;
        Engine.Frame();
        Assert.Equal("0:59", game.timertxt.text);
        // While stopped, the label still updates: 75.6 shows as 1:15, that is 75 seconds as one
        // minute and 15 seconds.
        game.Timer = 75.6f;
        game.Timer_Stop();
        Engine.Frame();
        Assert.Equal("1:15", game.timertxt.text);
        game.Timer_Start();
        // With the win panel up, the countdown holds even after Timer_Start, so Timer stays at
        // 75.6.
        game.GameWinPanel.gameObject.SetActive(true);
        Engine.Frame();
        Assert.Equal(75.6f, game.Timer);
        game.GameWinPanel.gameObject.SetActive(false);
        game.Timer = 5;
        Engine.Frame();
        Assert.Equal(Color.red, game.timertxt.color);
        game.Timer = 0.01f;
        // Two frames past zero log the failure only once. The label reads "0:0", since seconds are
        // not padded.
        Engine.Run(2);
        Assert.Equal("0:0", game.timertxt.text);
        Assert.True(On(game.GameFailedPanel));
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(1, Count("Failed Level : 1"));
    }

    [Fact]
    public void A_win_pays_unlocks_and_Next_loads_the_next_level()
    {
        GameManager game = Play(0);
        game.LevelUpAfterTime();
        // The win panel appears between 1.9 and 2.1 seconds after LevelUpAfterTime. Winning level
        // 0 from no cash leaves 600 in Cash and unlocks level 1.
        Engine.RunSeconds(1.9f);
        Assert.False(On(game.GameWinPanel));
        Engine.RunSeconds(0.2f);
        Assert.True(On(game.GameWinPanel));
        Assert.Equal(600, PlayerPrefs.GetInt("Cash"));
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevel"));
        Assert.Contains("Audience Network interstitial", Log);
        game.Next();
        Engine.RunSeconds(2.6f);
        Assert.Equal(1, GameManager.instance.currentLevel);
    }

    [Fact]
    public void Unlock_rule_replays_unlock_nothing_and_level_9_has_no_next()
    {
        PlayerPrefs.SetInt("Cash", 100);
        PlayerPrefs.SetInt("UnlockedLevel", 9);
        // Level 4 pays 300 (100 becomes 400). UnlockedLevel stays 9 because level 4 is below it.
        Play(4).LevelCompletefunction();
        Assert.Equal(400, PlayerPrefs.GetInt("Cash"));
        Assert.Equal(9, PlayerPrefs.GetInt("UnlockedLevel"));
        GameManager last = Play(9);
        last.LevelCompletefunction();
        // Finishing level 9 raises UnlockedLevel to 10 and leaves the Next button hidden.
        Assert.Equal(10, PlayerPrefs.GetInt("UnlockedLevel"));
        Assert.False(On(last.nextbtn));
        Load("LevelSelection");
        Assert.Contains("Analytics screen: Level Selection", Log);
        last.Next();
        // Calling Next after the last level leaves CurentLevel at 9.
        Assert.Equal(9, PlayerPrefs.GetInt("CurentLevel"));
    }

    [Fact]
    public void A_failure_shows_its_panel_two_seconds_later_and_almost_stops_time()
    {
        GameManager game = Play(1);
        game.LevelFailedAfterTime();
        Engine.RunSeconds(1.9f);
        Assert.False(On(game.GameFailedPanel));
        Engine.RunSeconds(0.2f);
        Assert.True(On(game.GameFailedPanel));
        Assert.Equal(0.001f, Time.timeScale);
        Assert.Contains("Audience Network interstitial", Log);
    }

    [Fact]
    public void Pause_resume_restart_and_menu()
    {
        GameManager game = Play(2);
        game.Pause();
        Assert.True(On(game.PausePanel));
        // Pausing mutes audio and slows time to 0.001. Resuming puts both back to 1.
        Assert.Equal((0f, 0.001f), (AudioListener.volume, Time.timeScale));
        Assert.Contains("Audience Network interstitial", Log);
        game.Resume();
        Assert.False(On(game.PausePanel));
        Assert.Equal((1f, 1f), (AudioListener.volume, Time.timeScale));
        game.Restart();
        Engine.RunSeconds(2.6f);
        // Restart reloads the scene about 2.6 seconds later, so a new GameManager replaces the old
        // one.
        Assert.NotSame(game, GameManager.instance);
        GameManager.instance.Menu();
        Assert.True(On(GameManager.instance.loading));
        Engine.RunSeconds(2.6f);
        Assert.Equal("Main Menu", Scene);
    }

    [Fact]
    public void Skip_moves_on_a_level_and_shows_a_rewarded_ad()
    {
        // Skip needs network reachability and an ironSource rewarded video. SkipYes stores level 3
        // as current, and one frame later the new level is running.
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        IronSource.Agent.rewardedVideoAvailable = true;
        GameManager game = Play(2);
        game.SkipOpen();
        Assert.True(On(game.SkipPanel));
        game.SkipYes();
        Assert.Equal((3, 1), (PlayerPrefs.GetInt("CurentLevel"), PlayerPrefs.GetInt("UnlockedLevel")));
        Assert.Contains("ironSource rewarded video shown", Log);
        Engine.Frame();
        Assert.Equal(3, GameManager.instance.currentLevel);
    }

    [Fact]
    public void Without_a_network_free_cash_and_skip_do_nothing()
    {
        GameManager game = Play(2);
        // The reachability set before this call lets neither action change Cash or CurentLevel.
        game.FreeCash_Fun();
        game.SkipYes();
        Engine.Frame();
        Assert.Same(game, GameManager.instance);
        Assert.Equal((0, 2), (PlayerPrefs.GetInt("Cash"), PlayerPrefs.GetInt("CurentLevel")));
        Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
        // Once a carrier network is reachable, free cash adds 300 and hides its button.
        game.FreeCash_Fun();
        Assert.Equal("300", game.Earnings.text);
        Assert.False(On(game.freeCash_Btn));
        Assert.Contains("Audience Network interstitial", Log);
    }

    [Fact]
    public void Extra_time_is_offered_once_a_load()
    {
        GameManager game = Play(1);
        game.Timer = 0.01f;
        Engine.Frame();
        // The first timeout of a load may be answered with extra time, which sets the timer to 30
        // seconds. The second timeout fails at once: ExtraTimeFunction and ExtraTimeNo each log
        // one more failure, bringing the count to 4.
        game.ExtraTimeFunction();
        Assert.True(On(game.ExtraTimePanel));
        game.ExtraTimeYes();
        Assert.False(On(game.ExtraTimePanel));
        Assert.Equal(30, game.Timer, 1);
        game.Timer = 0.01f;
        Engine.Frame();
        Assert.Equal(2, Count("Failed Level"));
        game.ExtraTimeFunction();
        Assert.False(On(game.ExtraTimePanel));
        Assert.Equal(3, Count("Failed Level"));
        game.ExtraTimeNo();
        Assert.Equal(4, Count("Failed Level"));
    }

    [Fact]
    public void The_toy_shop_shows_the_price_and_sells_the_chosen_toy()
    {
        PlayerPrefs.SetInt("Cash", 1000);
        GameManager game = Play(7);
        // In the toy level, child 1 of the Goal zone holds the three toy previews. Choosing 1
        // shows preview 1, hides preview 0 and prices it at 600.
        Transform previews = game.levels.GetChild(7).GetChild(2).GetChild(1);
        previews.GetChild(0).gameObject.SetActive(true);
        game.Dog_Toys_Select(1);
        Assert.Equal("600", game.ToysPanel.GetChild(2).GetChild(0).GetComponent<Text>().text);
        Assert.True(On(previews.GetChild(1)) && !On(previews.GetChild(0)));
        game.Save_Dog_Toys();
        // Buying spends 600 of 1000, stores choice 1 and wins about two seconds later.
        Assert.Equal((400, 1), (PlayerPrefs.GetInt("Cash"), PlayerPrefs.GetInt("ToysSelected")));
        Engine.RunSeconds(2.1f);
        Assert.True(On(game.GameWinPanel));
    }

    [Fact]
    public void Short_of_cash_the_pet_shop_says_so_and_diapers_are_not_sold()
    {
        PlayerPrefs.SetInt("Cash", 499);
        GameManager game = Play(5);
        // The pet level shows 1200 for choice 2, more than the 499 held, so the not-enough-cash
        // panel opens instead.
        game.Dog_Toys_Select(2);
        Assert.Equal("1200", game.PetPanel.GetChild(2).GetChild(0).GetComponent<Text>().text);
        game.Save_Dog_Toys();
        Assert.True(On(game.NotEnoughCashPanel));
        game.Diaper_BuyPanel.gameObject.SetActive(true);
        // The next test shows diapers cost 500 (700 becomes 200), so 499 buys nothing, the buy
        // panel stays open and no win follows.
        game.Buy_Diaper();
        Engine.RunSeconds(2.1f);
        Assert.Equal(499, PlayerPrefs.GetInt("Cash"));
        Assert.True(On(game.Diaper_BuyPanel));
        Assert.False(On(game.GameWinPanel));
    }

    [Fact]
    public void Buying_diapers_spends_the_price_and_wins()
    {
        PlayerPrefs.SetInt("Cash", 700);
        GameManager game = Play(2);
        game.Diaper_BuyPanel.gameObject.SetActive(true);
        game.Buy_Diaper();
        Assert.Equal(200, PlayerPrefs.GetInt("Cash"));
        Assert.False(On(game.Diaper_BuyPanel));
        Engine.RunSeconds(2.1f);
        Assert.True(On(game.GameWinPanel));
    }

    [Fact]
    public void The_run_button_drives_the_animator()
    {
        GameManager game = Play(1);
        game.Player_Run(true);
        Assert.True(game.PlayerAnim.GetBool("IsRun"));
        game.Player_Run(false);
        Assert.False(game.PlayerAnim.GetBool("IsRun"));
    }

    [Fact]
    public void The_bicycle_is_mounted_and_left_and_its_prompt_follows_its_speed()
    {
        GameManager game = Play(1);
        TimelineManager manager = TimelineManager.Instance;
        // Mounting plays BicycleSit, disables the joystick image, points the minimap at the rider
        // and turns off the bicycle's map marker. Once CanSit is false, the same call plays
        // BicycleOff.
        game.BicycleInteract_Fun();
        Assert.Equal("BicycleSit", manager.playableDirector.playableAsset.name);
        Assert.False(game.GamePlayControls.GetChild(0).GetComponent<Image>().enabled);
        Assert.Same(game.CyclePlayer, game.MiniMap.GetComponent<MapCanvasController>().playerTransform);
        Assert.False(game.cycle.GetComponent<MapMarker>().isActive);
        game.SetBicycleBoolian_CanSit(false);
        game.BicycleInteract_Fun();
        Assert.Equal("BicycleOff", manager.playableDirector.playableAsset.name);
        Assert.Same(game.Player, game.MiniMap.GetComponent<MapCanvasController>().playerTransform);
        game.Player.gameObject.SendMessage("OnTriggerEnter", GameObject.Find("Bike").GetComponent<Collider>());
        // The ride prompt hides at a speed of 1.25 and shows again at 1.2, so the cutoff lies
        // between the two.
        game.cycle.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 1.25f);
        Engine.Frame();
        Assert.False(On(game.BiCycleIntarect));
        game.cycle.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 1.2f);
        Engine.Frame();
        Assert.True(On(game.BiCycleIntarect));
    }

    [Fact]
    public void Taking_the_baby_to_its_bed_wins()
    {
        GameManager game = Play(1);
        Collider baby = Touch("Baby");
        // Picking up the baby sets Is_Carrying, enables level 1's goal collider and hides both the
        // baby and the action button.
        game.Action_Func();
        Assert.True(game.PlayerAnim.GetBool("Is_Carrying"));
        Assert.True(game.levels.GetChild(1).GetChild(2).GetComponent<BoxCollider>().enabled);
        Assert.False(baby.gameObject.activeSelf || On(game.ActionBtn));
        Touch("BabyBed");
        game.Action_Func();
        Assert.False(game.PlayerAnim.GetBool("Is_Carrying"));
        Assert.False(On(game.Player.GetComponent<Conditioner>().Baby));
        Engine.RunSeconds(2.1f);
        Assert.True(On(game.GameWinPanel));
    }

    [Fact]
    public void Carried_things_open_the_buy_panel_and_play_their_cutscenes()
    {
        GameManager game = Play(4);
        PlayableDirector director = TimelineManager.Instance.playableDirector;
        // Level 4 is used for every carried item in turn: the diaper opens the buy panel at the
        // counter, the food tray is held until BabyFeed, and each later step plays its named
        // cutscene.
        Touch("Diaper");
        game.Action_Func();
        Touch("CashCounter");
        game.Action_Func();
        Assert.True(On(game.Diaper_BuyPanel));
        Touch("Coocking");
        game.Action_Func();
        Assert.Equal("Cooking", director.playableAsset.name);
        Touch("FoodTray");
        game.Action_Func();
        Assert.True(On(game.Player.GetComponent<Conditioner>().FoodTray));
        Touch("BabyFeed");
        game.Action_Func();
        Assert.Equal("FeedingBaby", director.playableAsset.name);
        Assert.False(On(game.Player.GetComponent<Conditioner>().FoodTray));
        Touch("Feeder");
        game.Action_Func();
        Assert.Equal("FridgeOpen", director.playableAsset.name);
        Touch("BabyDrink");
        game.Action_Func();
        Assert.Equal("BabyDrinkMilk", director.playableAsset.name);
        Touch("BabyChangeDiper2");
        game.Action_Func();
        Assert.True(On(game.DiaperPanel2));
        Assert.False(On(game.runBtn));
    }

    [Fact]
    public void Book_lamp_and_laptop_are_placed_in_turn_and_the_laptop_wins()
    {
        GameManager game = Play(9);
        Transform goals = game.levels.GetChild(9).GetChild(2);
        Touch("Book");
        game.Action_Func();
        // After each pickup or placement, 1.3 seconds are run before the next step. The book's
        // target collider turns on once the book is held, placing it enables the next goal, and
        // the lamp then turns on the laptop's goal group.
        Engine.RunSeconds(1.3f);
        Assert.True(On(game.Player.GetComponent<Conditioner>().book));
        Assert.True(game.levels.GetChild(9).GetChild(3).GetChild(0).GetComponent<BoxCollider>().enabled);
        Collider placed = Touch("Book_Placed");
        game.Action_Func();
        Engine.RunSeconds(1.3f);
        Assert.True(placed.GetComponent<MeshRenderer>().enabled);
        Assert.True(goals.GetChild(1).GetComponent<BoxCollider>().enabled);
        Touch("Lamp");
        game.Action_Func();
        Engine.RunSeconds(1.3f);
        Touch("Lamp_Placed");
        game.Action_Func();
        Engine.RunSeconds(1.3f);
        Assert.True(On(goals.GetChild(2).GetChild(0)));
        Touch("Laptop");
        game.Action_Func();
        Assert.True(game.PlayerAnim.GetBool("Is_Carrying"));
        Touch("Laptop_Placed");
        game.Action_Func();
        // Only the laptop is carried with Is_Carrying, and placing it wins about two seconds
        // later.
        Assert.False(game.PlayerAnim.GetBool("Is_Carrying"));
        Engine.RunSeconds(2.1f);
        Assert.True(On(game.GameWinPanel));
    }
}
