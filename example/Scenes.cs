/*
 * Builds the game's four scenes in code and registers each builder with Engine under the name the
 * game loads it by, so each load runs that builder and creates fresh objects. Each builder fills
 * the components' public fields directly, so scripts get their references without searching. Child
 * order matters: scripts and tests reach objects by index, for example a level's spawn at child 0,
 * its goal zone at child 2 and its targets at child 3. Adding or reordering Make calls shifts
 * those indices. The level buttons and level roots are counted from Tasks, while the times array
 * is written with ten entries to match it.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using UnityEngine.UI;

/// <summary>
/// The four scenes the game loads, built in code in place of Unity's scene files, with the objects
/// and references their scripts read.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// One entry per level, indexed by level number: entry 3 is both the mission text of level 3
    /// and the text its brief label must show.
    /// </summary>
    public static readonly string[] Tasks =
    {
        "Answer the phone, then ride home on the bicycle.",
        "Pick up the baby and put it to bed in the cradle.",
        "Ride to the market and buy a pack of diapers.",
        "Drive the car to your friend, then get back to your kids.",
        "Cook the food and feed the baby.",
        "Ride to the pet shop and choose a pet.",
        "Change the baby's diaper.",
        "Ride to the toy shop and choose a toy.",
        "Get milk from the fridge and give it to the baby.",
        "Put the book, the lamp and the laptop in their places."
    };

    /// <summary>
    /// Loads use these names; the gameplay tests expect "Main Menu" as the scene after
    /// GameManager.Menu, so renaming one breaks every load by that name.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("Splash", Splash);
        Engine.AddScene("Main Menu", MainMenu);
        Engine.AddScene("LevelSelection", LevelSelection);
        Engine.AddScene("GamePlayMain", GamePlay);
    }

    /// <summary>
    /// A null parent leaves the object at the root. The active flag is set before the object is
    /// returned, so callers can chain AddComponent, and objects made inactive here stay hidden
    /// until a script turns them on.
    /// </summary>
    public static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        GameObject g = new GameObject(name);
        g.transform.SetParent(parent);
        g.SetActive(active);
        return g;
    }

    static Text Label(string name, Transform parent = null)
    {
        return Make(name, parent).AddComponent<Text>();
    }

    /// <summary>
    /// An object with a switched-off collider and, below it, depth levels of three switched-off
    /// children: a level's goals and targets, their markers and the toy previews.
    /// </summary>
    static Transform Zone(string name, Transform parent, int depth, bool active = true)
    {
        GameObject g = Make(name, parent, active);
        g.AddComponent<BoxCollider>().enabled = false;
        // With depth 2 this makes 1 + 3 + 9 = 13 objects: "Goal 0" to "Goal 2", each holding "Goal
        // 0 0" and so on. Only the top object takes the caller's active flag, everything below
        // starts inactive, and every collider starts disabled, so game code must switch a goal on
        // before the player can reach it.
        for (int i = 0; depth > 0 && i < 3; i++)
        {
            Zone(name + " " + i, g.transform, depth - 1, false);
        }
        return g.transform;
    }

    /// <summary>
    /// The ads object, kept across loads, with the "Big" panel whose child 1 holds the fallback ad.
    /// </summary>
    static void Splash()
    {
        // The ad scripts all sit on this one root object, and the ad tests find the Big panel
        // below it by name with GameObject.Find.
        GameObject ads = Make("Ads");
        ads.AddComponent<Adds>().SmartBanner = true;
        ads.AddComponent<AdmobScript>();
        ads.AddComponent<ChartboostScript>();
        ads.AddComponent<InterstitialAdTest>();
        ads.AddComponent<AdViewTest>();
        ads.AddComponent<GoogleAnalyticsV4>();
        Transform big = Make("Big", ads.transform).transform;
        // Splash Screen is made before Fallback Ad so that the fallback lands at index 1 of Big.
        // Inside it, Frame holds the Ad object, which starts inactive.
        Make("Splash Screen", big);
        Make("Ad", Make("Frame", Make("Fallback Ad", big).transform).transform, false);
        Make("Splash").AddComponent<Splash>();
    }

    static void MainMenu()
    {
        GameObject g = Make("Menu");
        g.AddComponent<AudioSource>();
        Menu menu = g.AddComponent<Menu>();
        // The loading overlay starts hidden, and its label is a child of it, so showing or hiding
        // the overlay carries the text with it.
        menu.loading = Make("Loading", null, false);
        menu.LoadingText = Label("Loading Text", menu.loading.transform);
        menu.CashText = Label("Cash");
    }

    /// <summary>
    /// A button for each level: a label, the lock image and the indicator.
    /// </summary>
    static void LevelSelection()
    {
        LevelSelection selection = Make("LevelSelection").AddComponent<LevelSelection>();
        selection.loading = Make("Loading", null, false);
        selection.LoadingText = Label("Loading Text", selection.loading.transform);
        selection.CashText = Label("Cash");
        selection.description = Label("Task");
        selection.tasks = Tasks;
        selection.levels = Make("Levels").transform;
        Transform buttons = Make("Buttons", selection.levels).transform;
        // Each button starts non-interactable, with children in a fixed order: Number (0), Lock
        // (1, the only one with an Image) and Indicator (2, hidden).
        for (int i = 0; i < Tasks.Length; i++)
        {
            GameObject button = Make("Level " + i, buttons);
            button.AddComponent<Button>().interactable = false;
            Make("Number", button.transform);
            Make("Lock", button.transform).AddComponent<Image>();
            Make("Indicator", button.transform, false);
        }
    }

    /// <summary>
    /// Each level: spawn point, items, goals (child 2) and targets (child 3).
    /// </summary>
    static void GamePlay()
    {
        GameManager game = Make("GameManager").AddComponent<GameManager>();
        // The player gets the "Player" tag, a collider and a rigidbody, plus the Animator later
        // handed to TimelineManager. Each held item is a hidden child kept by the Conditioner, and
        // the gameplay tests see it turn on while it is carried.
        GameObject player = Make("Player");
        player.tag = "Player";
        player.AddComponent<BoxCollider>();
        player.AddComponent<Rigidbody>();
        Animator animator = player.AddComponent<Animator>();
        Conditioner carried = player.AddComponent<Conditioner>();
        carried.Baby = Make("Held Baby", player.transform, false).transform;
        carried.Diaper = Make("Held Diaper", player.transform, false).transform;
        carried.FoodTray = Make("Held FoodTray", player.transform, false).transform;
        carried.Feeder = Make("Held Feeder", player.transform, false).transform;
        carried.book = Make("Held Book", player.transform, false).transform;
        carried.lamp = Make("Held Lamp", player.transform, false).transform;
        carried.laptop = Make("Held Laptop", player.transform, false).transform;
        game.Player = player.transform;

        // The bicycle's collider is on its child Bike, the object the tests pass to the player's
        // trigger. Rider is the transform the minimap follows while riding, and a level start puts
        // the bicycle at Bicycle Place, (5, 0, 5).
        GameObject bike = Make("Bicycle");
        bike.AddComponent<Rigidbody>();
        bike.AddComponent<MapMarker>();
        bike.AddComponent<BicycleConditioner>();
        Make("Bike", bike.transform).AddComponent<BoxCollider>();
        game.cycle = bike.transform;
        game.CyclePlayer = Make("Rider", bike.transform).transform;
        game.cyclePos = Make("Bicycle Place").transform;
        game.cyclePos.position = new Vector3(5, 0, 5);
        Make("waterPlane").AddComponent<BoxCollider>().gameObject.AddComponent<WaterHandler>();

        game.Env = Make("Environment", null, false);
        game.levels = Make("Levels").transform;
        for (int i = 0; i < Tasks.Length; i++)
        {
            // Each level root starts inactive. Its children are Spawn (0), placed at (i, 0, 10) so
            // level 3 starts at (3, 0, 10), then Items (1), the Goal zone (2) and the Targets zone
            // (3).
            Transform level = Make("Level " + i, game.levels, false).transform;
            Make("Spawn", level).transform.position = new Vector3(i, 0, 10);
            Make("Items", level);
            Zone("Goal", level, 2);
            Zone("Targets", level, 2);
        }
        // Seconds per level by index, so level 3 gets 180. The price lists are indexed by shop
        // choice: choice 1 in the toy shop costs 600, and choice 2 in the pet shop costs 1200.
        game.times = new float[] { 150, 120, 180, 180, 150, 180, 120, 180, 150, 150 };
        game.Tasks = Tasks;
        game.PetPrices = new[] { 500, 800, 1200 };
        game.ToyPrices = new[] { 300, 600, 900 };

        // All panels hang under HUD and most start hidden. Next sits inside the win panel, so it
        // appears only with that panel.
        Transform hud = Make("HUD").transform;
        game.timertxt = Label("Timer", hud);
        game.Earnings = Label("Cash", hud);
        game.MissionBrief = Label("Brief", Make("Brief Panel", hud).transform);
        game.MiniMap = Make("MiniMap", hud).transform;
        game.MiniMap.gameObject.AddComponent<MapCanvasController>().playerTransform = player.transform;
        game.GamePlayControls = Make("Controls", hud).transform;
        game.GamePlayControls.gameObject.AddComponent<Image>();
        // The joystick is child 0 of Controls, and its Image is switched off while the player
        // rides.
        Make("Joystick", game.GamePlayControls).AddComponent<Image>();
        game.runBtn = Make("Run", hud).transform;
        game.freeCash_Btn = Make("Free Cash", hud).transform;
        game.BiCycleIntarect = Make("Bicycle Button", hud, false).transform;
        game.ActionBtn = Make("Action Button", hud, false).transform;
        game.driveBtn = Make("Drive Button", hud, false).transform;
        game.GameWinPanel = Make("Win Panel", hud, false).transform;
        game.nextbtn = Make("Next", game.GameWinPanel).transform;
        game.GameFailedPanel = Make("Failed Panel", hud, false).transform;
        game.PausePanel = Make("Pause Panel", hud, false).transform;
        game.SkipPanel = Make("Skip Panel", hud, false).transform;
        game.ExtraTimePanel = Make("Extra Time Panel", hud, false).transform;
        game.NotEnoughCashPanel = Make("Not Enough Cash Panel", hud, false).transform;
        game.Diaper_BuyPanel = Make("Diaper Buy Panel", hud, false).transform;
        game.DiaperPanel = Make("Diaper Panel", hud, false).transform;
        game.DiaperPanel2 = Make("Diaper Panel 2", hud, false).transform;
        game.Fade = Make("Fade", hud, false).transform;
        game.loading = Make("Loading", hud, false).transform;
        game.PetPanel = Make("Pet Panel", hud, false).transform;
        game.ToysPanel = Make("Toys Panel", hud, false).transform;
        // Both shops share one layout: Items (0), Buy (1) and Price Panel (2). The Text at index 0
        // of the price panel shows the chosen item's price.
        foreach (Transform shop in new[] { game.PetPanel, game.ToysPanel })
        {
            Make("Items", shop);
            Make("Buy", shop);
            Label("Price", Make("Price Panel", shop).transform);
        }

        GameObject mainCamera = Make("Main Camera");
        mainCamera.AddComponent<camSwitcher>().cameraTarget = player.transform;
        game.playerCam = mainCamera.transform;
        game.TimeLtlineController = Make("Timeline Controller").transform;
        game.TimeLtlineController.gameObject.AddComponent<TimelineController>();

        GameObject cutscenes = Make("TimelineManager");
        TimelineManager manager = cutscenes.AddComponent<TimelineManager>();
        manager.playableDirector = cutscenes.AddComponent<PlayableDirector>();
        manager.CutsceneCamera = Make("Cutscene Camera").AddComponent<Camera>();
        manager.SkipButton = Make("Skip Cutscene", hud).AddComponent<Button>();
        manager.Player = animator;
        manager.MainCamera = mainCamera.AddComponent<OrbitCamera>();
        // Eight assets, one for each Cutscene value from 0 to 7. Each is named by that value's
        // ToString, so the director's playableAsset.name tells which cutscene played. Durations
        // run from 10 to 17.
        for (int i = 0; i < 8; i++)
        {
            manager.Custscens.Add(new TimelineAsset { name = ((Cutscene)i).ToString(), duration = 10 + i });
        }
    }
}
