/*
 * Tests the game's world pieces (trigger zones, the car, checkpoints, camera follow, timelines,
 * drag and drop, the network panel, the TV wall and the trail) by building objects with
 * Scenes.Make, sending trigger messages and stepping Engine time, then checking active flags,
 * texts and positions. Most tests start a level through Play from GameTest. The drag tests share
 * the fields below and must call DragDrop first. A timed effect is bracketed by stepping just
 * under its delay and then just past it, so it must land between the two totals.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using Xunit;

public class WorldTests : GameTest
{
    [Fact]
    public void Player_zones_show_and_hide_their_buttons_and_water_fails()
    {
        // Level 1's scene holds a Bike and a waterPlane. Entering the bike shows the bicycle
        // button and sets Conditioner.triggerd, and leaving clears both.
        GameManager game = Play(1);
        GameObject player = game.Player.gameObject;
        Collider bike = GameObject.Find("Bike").GetComponent<Collider>();
        player.SendMessage("OnTriggerEnter", bike);
        Assert.True(On(game.BiCycleIntarect) && Conditioner.instance.triggerd);
        player.SendMessage("OnTriggerExit", bike);
        Assert.False(On(game.BiCycleIntarect) || Conditioner.instance.triggerd);
        // Leaving a Trigger-tagged zone hides the action button. Reactivating the button and
        // leaving an Untagged zone shows that the tag does not matter for this.
        player.SendMessage("OnTriggerExit", Touch("Sofa"));
        Assert.False(On(game.ActionBtn));
        game.ActionBtn.gameObject.SetActive(true);
        player.SendMessage("OnTriggerExit", Touch("Cube", "Untagged"));
        Assert.False(On(game.ActionBtn));
        player.SendMessage("OnTriggerEnter", GameObject.Find("waterPlane").GetComponent<Collider>());
        Assert.True(game.PlayerAnim.GetBool("waterTred"));
        // The failed panel must appear after 2.9 seconds and by 3.1 seconds after the player
        // enters the water.
        Engine.RunSeconds(2.9f);
        Assert.False(On(game.GameFailedPanel));
        Engine.RunSeconds(0.2f);
        Assert.True(On(game.GameFailedPanel));
    }

    [Fact]
    public void Reach_ends_level_0_and_opens_the_pet_shop_on_level_5()
    {
        Play(0);
        // On level 0, Reach switches its own object off and starts the FirstLevelEnding timeline.
        Assert.False(Touch("Reach", "Untagged").gameObject.activeSelf);
        Assert.Equal("FirstLevelEnding", TimelineManager.Instance.playableDirector.playableAsset.name);
        GameManager game = Play(5);
        Touch("Reach", "Untagged");
        Assert.True(On(game.Fade));
        Assert.False(On(game.MissionBrief.transform.parent) || On(game.MiniMap));
        // The pet panel must open after 1.4 seconds and by 1.6 seconds, along with the third child
        // of levels' child at index 5.
        Engine.RunSeconds(1.4f);
        Assert.False(On(game.PetPanel));
        Engine.RunSeconds(0.2f);
        Assert.True(On(game.PetPanel) && On(game.levels.GetChild(5).GetChild(2)));
    }

    [Fact]
    public void A_bicycle_reach_point_fires_once_and_sets_the_brief()
    {
        GameManager game = Play(2);
        // Here the bicycle, not the player, enters the reach point. Touch made Marker first and
        // Done second, so child 1 is Done and child 0 is Marker.
        Collider reach = Touch("Reach", "Untagged", game.cycle.gameObject);
        Assert.False(reach.GetComponent<MapMarker>().isActive || reach.enabled);
        Assert.True(On(reach.transform.GetChild(1)) && !On(reach.transform.GetChild(0)));
        Assert.Equal("Now, Enter the market and pick up Diapers pack.", game.MissionBrief.text);
    }

    [Fact]
    public void The_car_stops_at_its_point_and_fails_in_water()
    {
        GameManager game = Play(3);
        // A fresh Car carrying CarConditioner is the entrant, so the stop point reacts to the car.
        GameObject car = Scenes.Make("Car");
        CarConditioner driver = car.AddComponent<CarConditioner>();
        Collider stop = Touch("Stop", "Untagged", car);
        Assert.Equal("Fight to defend your friend!", game.MissionBrief.text);
        Assert.True(On(game.driveBtn));
        Assert.False(stop.gameObject.activeSelf || stop.GetComponent<MapMarker>().isActive);
        // isStopped turns true after 2.9 seconds and by 3.1 seconds.
        Engine.RunSeconds(2.9f);
        Assert.False(driver.isStopped);
        Engine.RunSeconds(0.2f);
        Assert.True(driver.isStopped);
        // After the car enters water, the failed panel is shown by 3.1 seconds and the
        // CarConditioner component has been removed.
        Touch("waterPlane", "Untagged", car);
        Engine.RunSeconds(3.1f);
        Assert.True(On(game.GameFailedPanel));
        Assert.Null(car.GetComponent<CarConditioner>());
    }

    [Fact]
    public void The_car_checkpoint_moves_the_level_on_once()
    {
        GameManager game = Play(3);
        // A Car collider entering the checkpoint advances level 3: one child is hidden, a nested
        // one is shown and the brief changes.
        Check check = Scenes.Make("Checkpoint").AddComponent<Check>();
        check.gameObject.SendMessage("OnTriggerEnter", Scenes.Make("Car").AddComponent<BoxCollider>());
        Assert.False(On(game.levels.GetChild(3).GetChild(3)));
        Assert.True(On(game.levels.GetChild(3).GetChild(2).GetChild(2)));
        Assert.Equal("Now get back to your kids and enjoy Lunch with them.", game.MissionBrief.text);
        // One more frame is needed before the checkpoint tests false, as a destroyed Unity object
        // does.
        Engine.Frame();
        Assert.False(check);
    }

    [Fact]
    public void Water_stops_the_camera_following_the_player()
    {
        GameManager game = Play(1);
        // The follower copies the player's position each frame until the player enters the water.
        // Then its target is cleared and it is disabled, so it stays at (1, 2, 3).
        camSwitcher follower = Find<camSwitcher>();
        game.Player.position = new Vector3(1, 2, 3);
        Engine.Frame();
        Assert.Equal(game.Player.position, follower.transform.position);
        GameObject.Find("waterPlane").SendMessage("OnTriggerEnter", game.Player.GetComponent<Collider>());
        Assert.False(follower.cameraTarget || follower.enabled);
        game.Player.position = new Vector3(4, 5, 6);
        Engine.Frame();
        Assert.Equal(new Vector3(1, 2, 3), follower.transform.position);
    }

    [Fact]
    public void The_timeline_manager_plays_by_cutscene_or_index_and_skips_near_the_end()
    {
        Play(1);
        TimelineManager manager = TimelineManager.Instance;
        PlayableDirector director = manager.playableDirector;
        // Cooking plays Custscens[4]. The later asserts pin index 20 to Custscens[7] and, after
        // that entry is removed, BabyDrinkMilk to Custscens[6].
        manager.PlayFromTimelines(Cutscene.Cooking);
        Assert.Same(manager.Custscens[4], director.playableAsset);
        // Skipping jumps to one second before the end of the playing asset.
        manager.SkipButton.onClick.Invoke();
        Assert.Equal(director.duration - 1, director.time);
        manager.PlayFromTimelines(20);
        Assert.Same(manager.Custscens[7], director.playableAsset);
        manager.Custscens.RemoveAt(7);
        manager.PlayFromTimelines(Cutscene.BabyDrinkMilk);
        Assert.Same(manager.Custscens[6], director.playableAsset);
        manager.CutscenesShowObject = new[] { Scenes.Make("Shown", null, false) };
        manager.CutscenesHideObjects = new[] { Scenes.Make("Hidden") };
        // isTimeLine(true) swaps the player and main camera for the cutscene camera, shows each
        // object in CutscenesShowObject and hides each in CutscenesHideObjects.
        manager.isTimeLine(true);
        Assert.False(manager.Player.gameObject.activeSelf || manager.MainCamera.gameObject.activeSelf);
        Assert.True(manager.CutsceneCamera.gameObject.activeSelf && manager.CutscenesShowObject[0].activeSelf);
        Assert.False(manager.CutscenesHideObjects[0].activeSelf);
    }

    [Fact]
    public void A_timeline_controller_plays_its_cutscene_or_its_own_timeline()
    {
        GameManager game = Play(1);
        TimelineController controller = game.TimeLtlineController.GetComponent<TimelineController>();
        // A controller with a Cutscene set plays it through the TimelineManager's director.
        controller.Cutscene = Cutscene.FridgeOpen;
        controller.Play();
        Assert.Equal("FridgeOpen", TimelineManager.Instance.playableDirector.playableAsset.name);
        PlayableDirector director = Scenes.Make("Director").AddComponent<PlayableDirector>();
        controller.OverideThisTimeline = new TimelineAsset { duration = 4 };
        // Without a SkipButton, PlayThisTimeline logs an error. With the manager's button wired
        // in, skipping the 4-second timeline leaves time at 3.8, checked to three decimals.
        controller.PlayThisTimeline(director);
        Assert.Contains("Error: NoSkipButtton", Log);
        controller.SkipButton = TimelineManager.Instance.SkipButton;
        controller.PlayThisTimeline(director);
        controller.SkipButton.onClick.Invoke();
        Assert.Same(controller.OverideThisTimeline, director.playableAsset);
        Assert.Equal(3.8, director.time, 3);
    }

    [Fact]
    public void Timeline_events_fire_as_their_object_is_switched()
    {
        int started = 0, ended = 0;
        // Cue starts inactive so that the start event is not raised before the listeners are
        // added. Enabling it raises start and disabling it raises end.
        GameObject cue = Scenes.Make("Cue", null, false);
        TimelineEvents events = cue.AddComponent<TimelineEvents>();
        events.OnTimelineStart.AddListener(() => started++);
        events.OnTimelineEnd.AddListener(() => ended++);
        cue.SetActive(true);
        Assert.Equal((1, 0), (started, ended));
        cue.SetActive(false);
        Assert.Equal((1, 1), (started, ended));
    }

    /// <summary>
    /// State shared by the drag tests. xUnit builds a new instance for each test, so these values
    /// never carry over between tests.
    /// </summary>
    Dragger item;
    Droper zone, other;
    DragDropManager manager;
    int dropped, completed;
    /// <summary>
    /// Every drag reports the pointer at (3, 4).
    /// </summary>
    readonly PointerEventData drag = new PointerEventData { position = new Vector2(3, 4) };

    /// <summary>
    /// Builds Canvas &gt; Slots &gt; [Slot, Item], with Zone and Other Zone under Canvas. The item
    /// belongs to Zone only, and one completed task finishes the manager.
    /// </summary>
    void DragDrop()
    {
        manager = Scenes.Make("Manager").AddComponent<DragDropManager>();
        manager.TotalTask = 1;
        manager.OnComplete.AddListener(() => completed++);
        Transform slots = Scenes.Make("Slots", Scenes.Make("Canvas").transform).transform;
        Scenes.Make("Slot", slots);
        item = Scenes.Make("Item", slots).AddComponent<Dragger>();
        item.transform.position = new Vector3(7, 7, 0);
        item.OnDropEvent.AddListener(() => dropped++);
        zone = Scenes.Make("Zone", slots.parent).AddComponent<Droper>();
        other = Scenes.Make("Other Zone", slots.parent).AddComponent<Droper>();
        item.DropeZone = zone;
        drag.pointerDrag = item.gameObject;
        // A frame runs before the drag begins so the new components are set up first. The item
        // starts at (7, 7, 0) as index 1 under Slots.
        Engine.Frame();
        item.OnBeginDrag(drag);
    }

    [Fact]
    public void Dropping_an_item_on_its_zone_counts_it_and_completes()
    {
        DragDrop();
        // Beginning a drag moves the item to the root and stops it blocking raycasts.
        Assert.Same(item.transform.root, item.transform.parent);
        Assert.False(item.GetComponent<CanvasGroup>().blocksRaycasts);
        item.OnDrag(drag);
        // OnDrag puts the item at the pointer's (3, 4) with z set to 0.
        Assert.Equal(new Vector3(3, 4, 0), item.transform.position);
        zone.OnDrop(drag);
        Assert.Equal((1, 1), (dropped, completed));
        // A drop on the right zone raises OnDropEvent and OnComplete once each and disables the
        // dragger.
        Assert.False(item.enabled);
        item.OnEndDrag(drag);
        // Ending the drag puts the item back at index 1 under Slots, at (7, 7, 0), and makes it
        // block raycasts again.
        Assert.Same(item.transform, item.originalParent.GetChild(1));
        Assert.Equal(new Vector3(7, 7, 0), item.transform.position);
        Assert.True(item.GetComponent<CanvasGroup>().blocksRaycasts);
    }

    [Fact]
    public void A_drop_on_another_zone_is_ignored_and_StartMechanics_counts_again()
    {
        DragDrop();
        // A drop on a zone the item does not belong to changes neither counter. After
        // StartMechanics, a second drop on the right zone completes again, so completed reaches 2.
        other.OnDrop(drag);
        Assert.Equal((0, 0), (dropped, completed));
        zone.OnDrop(drag);
        manager.StartMechanics();
        zone.OnDrop(drag);
        Assert.Equal(2, completed);
    }

    [Fact]
    public void The_no_network_panel_follows_the_network_and_Exit_quits()
    {
        // GameTest starts with no network, so the first frame shows the panel. LAN reachability
        // hides it, and ExitGame writes Quit to the log.
        InternetChecker checker = Scenes.Make("Checker").AddComponent<InternetChecker>();
        checker.internetPanel = Scenes.Make("No Internet", null, false);
        Engine.Frame();
        Assert.True(checker.internetPanel.activeSelf);
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Engine.Frame();
        Assert.False(checker.internetPanel.activeSelf);
        checker.ExitGame();
        Assert.Contains("Quit", Log);
    }

    [Fact]
    public void The_tv_wall_shows_one_of_four_screens_in_turn()
    {
        // Five screens are given, but the shown order "01230" means only the first four take
        // turns, each for about two seconds, and then it wraps back to 0.
        TvSystem wall = Scenes.Make("TV Wall").AddComponent<TvSystem>();
        wall.Tvs = new[] { Scenes.Make("0"), Scenes.Make("1"), Scenes.Make("2"), Scenes.Make("3"), Scenes.Make("4") };
        string shown = "";
        for (int i = 0; i < 5; i++)
        {
            Engine.RunSeconds(2.05f);
            foreach (GameObject tv in wall.Tvs)
            {
                shown += tv.activeSelf ? tv.name : "";
            }
        }
        Assert.Equal("01230", shown);
    }

    [Fact]
    public void The_trail_colours_its_sprites_in_turn_and_the_main_colour_follows()
    {
        // NextRound is 2 and four sprites are added. On the first frame Pair[0] is Alpha. After
        // 1.1 seconds Pair[0] is MainColor, Pair[2] is Alpha and Pair[3] is still white.
        Trail trail = Scenes.Make("Trail").AddComponent<Trail>();
        trail.Alpha = new Color(1, 1, 1, 0);
        trail.MainColor = new Color(0, 0, 1);
        trail.NextRound = 2;
        for (int i = 0; i < 4; i++)
        {
            Scenes.Make("Dot", trail.transform).AddComponent<SpriteRenderer>();
        }
        Engine.Frame();
        Assert.Equal(trail.Alpha, trail.Pair[0].color);
        Engine.RunSeconds(1.1f);
        Assert.Equal(trail.MainColor, trail.Pair[0].color);
        Assert.Equal(trail.Alpha, trail.Pair[2].color);
        Assert.Equal(Color.white, trail.Pair[3].color);
    }
}
