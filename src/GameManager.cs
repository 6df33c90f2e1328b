/*
 * Runs one gameplay scene. Awake reads the saved level and cash from PlayerPrefs. Start then turns
 * on the matching child of levels and loads its time limit and task text. Update counts the timer
 * down and fails the level when it reaches zero. UI buttons call the public methods. Action_Func
 * branches on the name of the object the player's Conditioner reports in colObj: it swaps carried
 * props, turns objective markers (child 0 of each target) and later targets under the level's
 * children 2 and 3 on or off, and plays timeline cutscenes. Winning adds cash and unlocks the next
 * level. Next and Restart reload the scene through the Loading coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so the most recently awakened GameManager is the one other scripts reach.
    /// </summary>
    public static GameManager instance;

    [Header("Playables")]
    [Header("Objects & Prefabs")]
    public Transform Car;
    /// <summary>
    /// Start moves the bicycle to this transform on every level above 0.
    /// </summary>
    public Transform cyclePos;
    public Transform CinemachineMainCam;
    public Transform Player;
    public Transform cycle;
    public Transform CyclePlayer;
    public Transform MiniMap;
    /// <summary>
    /// Children are indexed by level number. Inside a level, child 0 is the spawn point, and
    /// children 2 and 3 hold the drop and placement targets that Action_Func enables.
    /// </summary>
    public Transform levels;
    public Transform playerCam;
    public Transform CarCam;
    /// <summary>
    /// Carries the TimelineController; callers set its Cutscene before calling Play.
    /// </summary>
    public Transform TimeLtlineController;
    public Material[] UniformMaterials;
    public Material nightSky;
    public Light DRLight;

    [Header("UI Stuff")]
    public Transform BiCycleIntarect;
    public Transform driveBtn;
    public Transform runBtn;
    public Transform freeCash_Btn;
    public Transform ActionBtn;
    public Transform skipBtn;
    public Transform nextbtn;
    public Transform BiCycleControls;
    public Transform playerCnt;
    public Transform GamePlayControls;
    public Transform SprintBtn;    
    public Transform Diaper_BuyPanel;
    public Transform DiaperPanel;
    public Transform DiaperPanel2;
    public Transform PetPanel;
    public Transform ToysPanel;
    public Transform Fade;
    public Transform NotEnoughCashPanel;
    public Transform GameWinPanel;
    public Transform GameFailedPanel;
    public Transform PausePanel;
    public Transform SkipPanel;    
    public Transform ExtraTimePanel;
    public Transform loading;

    public Text timertxt;
    public Text Earnings;
    public Text MissionBrief;
    public Text StartObjective;
    /// <summary>
    /// Time limit in seconds for each level, indexed by currentLevel. It needs an entry for every
    /// level index that can be saved.
    /// </summary>
    public float[] times;

    /// <summary>
    /// The object last acted on. Action_Func sets it, and pickUP_Things and Place_Things read it
    /// 1.2 s later, so a second action inside that window changes what they work on.
    /// </summary>
    GameObject col;

    [Header("Player Components")]
    public Animator PlayerAnim;
    Rigidbody rb;

    [Header("Boolians & Checks ,int,float,String")]
    public string[] Tasks;
    /// <summary>
    /// Lets the zero-timer branch in Update run once; without it GameOver would repeat every frame.
    /// </summary>
    private bool CanTimeOut = true;
    /// <summary>
    /// Pauses the countdown without touching Time.timeScale.
    /// </summary>
    private bool TimeCounter = true;
    public bool biCycle_CanSit = true;
    public float Timer;
    private bool WalkToEnter = true;
    [HideInInspector]
    public int currentLevel;
    [HideInInspector]
    public int Dog_toys;
    [HideInInspector]
    public int itemPlaced;
    public int[] PetPrices;
    public int[] ToyPrices;
    [HideInInspector]
    public int DiperPrice = 500;
    /// <summary>
    /// False until the first ExtraTimeFunction call, so extra time is offered only once per scene
    /// load.
    /// </summary>
    private bool extralivecheck;
    Conditioner Pl_Conditioner;
    public GameObject Env;
    private bool active;
    bool Entering;
    bool Exiting;
    bool Entered;
    bool Exited;
    bool driving;

    /// <summary>
    /// Awake runs before any Start, so instance and currentLevel are ready for other scripts'
    /// Start. PlayerPrefs.GetInt returns 0 for a missing key, so a first run starts on level 0 and
    /// shows 0 cash.
    /// </summary>
    private void Awake()
    {
        instance = this;
        {
            currentLevel = PlayerPrefs.GetInt("CurentLevel");
            rb = Player.GetComponent<Rigidbody>();
            Earnings.text = PlayerPrefs.GetInt("Cash").ToString();
        }
    }
    /// <summary>
    /// PlayerAnim is replaced here by the Player's Animator, overriding any Inspector value.
    /// TimelineManager is initialised before the level-0 cutscene is played below.
    /// </summary>
    void Start()
    {
        Env.SetActive(true);
        PlayerAnim = Player.GetComponent<Animator>();
        Pl_Conditioner = Player.GetComponent<Conditioner>();
        TimelineManager.Instance.Init();
        
        {
            // currentLevel must be a valid child index of levels and of times and Tasks.
            levels.GetChild(currentLevel).gameObject.SetActive(true);
            Timer = times[currentLevel];
            timertxt.text = times[currentLevel].ToString();
            MissionBrief.text = Tasks[currentLevel];
            // Level 0 keeps the player at its scene position and opens with the phoneAttend
            // cutscene. Later levels move the player to the level's child 0 and reset the bicycle.
            if (currentLevel > 0)
            {
                Player.SetPositionAndRotation(levels.GetChild(currentLevel).GetChild(0).position,levels.GetChild(currentLevel).GetChild(0).rotation);
                cycle.SetPositionAndRotation(cyclePos.position, cyclePos.rotation);
            }
            if(currentLevel == 0)
            {
                TimeLtlineController.GetComponent<TimelineController>().Cutscene = Cutscene.phoneAttend;
                TimeLtlineController.GetComponent<TimelineController>().Play();
            }
            // Time.timeScale is static and survives scene loads, so the slowed value from Pause or
            // GameOver must be cleared here.
            Time.timeScale = 1;
            GoogleAnalyticsV4.instance.LogScreen("GamePlay level : " + currentLevel);
        }
    }

    public void Timer_Stop()
    {
        TimeCounter = false;
    }
    public void Timer_Start()
    {
        TimeCounter = true;
    }
    void Update()
    {
        // The countdown stops while the win panel is shown or TimeCounter is false. It uses scaled
        // deltaTime, so at a time scale of 0.001 it barely moves.
        if(!GameWinPanel.gameObject.activeInHierarchy && TimeCounter)
        {
            Timer -= Time.deltaTime;
        }
        // Whole minutes and seconds, e.g. Timer 75.6 gives "1" and "15", shown as "1:15".
        // Seconds are not zero-padded.
        string minutes = ((int)Timer / 60).ToString();
        string seconds = ((int)Timer % 60).ToString();
        // Runs once per timeout. The label is forced to zero, the level fails, and all audio is
        // muted until ExtraTimeYes, Resume, Menu or Loading sets the volume back.
        if (Timer <= 0 && CanTimeOut)
        {
            timertxt.text = "0:0";
            Timer = 0;
            GameOver();           
            AudioListener.volume = 0;
            CanTimeOut = false;
        }
        else
        {
            // Below ten seconds the label turns red; nothing in this class sets the colour back.
            if(Timer < 10)
            {
                timertxt.color = Color.red;
            }
            timertxt.text = minutes + ":" + seconds;
        }
        // Every frame the fade is visible queues another hide 2.5 s ahead, so the earliest queued
        // call hides it.
        if (Fade.gameObject.activeInHierarchy)
        {
            Invoke(nameof(FadeActiveFalse), 2.5f);
        }
        // The bicycle interact button hides while the bike moves at 1.25 or faster. It shows when
        // the bike is slower and Conditioner reports a trigger. If the bike is slow and there is
        // no trigger, the button is left as it is.
        if (cycle.GetComponent<Rigidbody>().velocity.magnitude >= 1.25f)
        {
            BiCycleIntarect.gameObject.SetActive(false);
        }
        else if (cycle.GetComponent<Rigidbody>().velocity.magnitude < 1.25f && Conditioner.instance.triggerd)
        {
            BiCycleIntarect.gameObject.SetActive(true);
        }
    }

    private void FadeActiveFalse()
    {
        Fade.gameObject.SetActive(false);
    }

    /// <summary>
    /// The player is activated before it is moved, so a hidden player reappears at t.
    /// </summary>
    public void SetPlayerPositionRotation(Transform t)
    {
        Player.gameObject.SetActive(true);
        Player.SetPositionAndRotation(t.position, t.rotation);
    }
    /// <summary>
    /// Without a Cash key the value is first set to 300 and then raised by 300, giving 600.
    /// Otherwise 300 is added, so 450 becomes 750. The unlock rises only when the level just played
    /// equals the highest unlocked one: CurentLevel 3 with UnlockedLevel 3 gives 4, and replaying
    /// level 1 changes nothing.
    /// </summary>
    public void LevelCompletefunction()
    {
        if (!PlayerPrefs.HasKey("Cash"))
        {
            PlayerPrefs.SetInt("Cash", 300);
        }
        PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + 300);
        if (PlayerPrefs.GetInt("CurentLevel") == PlayerPrefs.GetInt("UnlockedLevel"))
        {
            PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel") + 1);
        }
        LevelCompleteStuff();
    }
    /// <summary>
    /// Next never advances past level 9, so its button is hidden there.
    /// </summary>
    private void LevelCompleteStuff()
    {
        if (PlayerPrefs.GetInt("CurentLevel") == 9)
        {
            nextbtn.gameObject.SetActive(false);
        }
        GameWinPanel.gameObject.SetActive(true);
        Time.timeScale = 1;
        AddsCalling.Show_Ads();
        GoogleAnalyticsV4.instance.LogScreen("Complete Level : " + currentLevel);
    }

    /// <summary>
    /// Any pending Next calls are cancelled first. The level is raised only below 9, then the scene
    /// reloads and Awake reads the new value.
    /// </summary>
    public void Next()
    {
        CancelInvoke(nameof(Next));
        if (PlayerPrefs.GetInt("CurentLevel") < 9)
        {
            PlayerPrefs.SetInt("CurentLevel", PlayerPrefs.GetInt("CurentLevel") + 1);
        }
        Restart();
    }

    /// <summary>
    /// A time scale of 0.001 slows scaled time about a thousandfold instead of stopping it, so
    /// Invoke delays and the countdown crawl while paused.
    /// </summary>
    public void Pause()
    {
        AudioListener.volume = 0;
        Time.timeScale = 0.001f;
        PausePanel.gameObject.SetActive(true);
        AddsCalling.Show_Ads();
    }
    public void Resume()
    {
        AudioListener.volume = 1f;
        Time.timeScale = 1;
        PausePanel.gameObject.SetActive(false);
    }
    /// <summary>
    /// The loading panel and delay come from the Loading coroutine.
    /// </summary>
    public void Restart()
    {
        Time.timeScale = 1;
        StartCoroutine(Loading("GamePlayMain"));
    }
    public void Menu()
    {
        Time.timeScale = 1;
        AudioListener.volume = 1;
        loading.gameObject.SetActive(true);
        StartCoroutine(Loading("Main Menu"));
    }
   
    /// <summary>
    /// Reached from the zero-timer branch in Update, from a second ExtraTimeFunction call, from
    /// ExtraTimeNo and from LevelFailedAfterTime.
    /// </summary>
    public void GameOver()
    {
        GameFailedPanel.gameObject.SetActive(true);
        Time.timeScale = 0.001f;
        AddsCalling.Show_Ads();
        GoogleAnalyticsV4.instance.LogScreen("Failed Level : " + currentLevel);
    }
    public void SkipOpen()
    {
        SkipPanel.gameObject.SetActive(true);
    }
    /// <summary>
    /// Works only with a network connection. Below level 9 it raises both CurentLevel and
    /// UnlockedLevel by one, so level 2 with unlock 5 becomes 3 and 6. SceneManager.LoadScene takes
    /// effect on a later frame, so the rewarded-ad call after it still runs in this scene.
    /// </summary>
    public void SkipYes()
    {
        if(Application.internetReachability != NetworkReachability.NotReachable)
        {
            if (PlayerPrefs.GetInt("CurentLevel") < 9)
            {
                PlayerPrefs.SetInt("CurentLevel", PlayerPrefs.GetInt("CurentLevel") + 1);
                PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel") + 1);
            }
            Time.timeScale = 1;
            loading.gameObject.SetActive(true);
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);

            AddsCalling.Show_Rewarded_Ads();
        }
    }
    /// <summary>
    /// WaitForSeconds uses scaled time. The time scale is reset to 1 first; at 0.001 the 2.5 s wait
    /// would take about 2500 real seconds.
    /// </summary>
    IEnumerator Loading(string levelName)
    {
        Time.timeScale = 1;
        loading.gameObject.SetActive(true);
        yield return new WaitForSeconds(2.5f);
        Time.timeScale = 1;
        AudioListener.volume = 1;
        SceneManager.LoadScene(levelName);
    }
    /// <summary>
    /// The first call opens the extra-time panel. Every later call in the same scene logs and fails
    /// the level.
    /// </summary>
    public void ExtraTimeFunction()
    {
        if(extralivecheck == false)
        {
            ExtraTimePanel.gameObject.SetActive(true);
            extralivecheck = true;
        }
        else
        {
            GoogleAnalyticsV4.instance.LogScreen("Time's UP At :" + PlayerPrefs.GetInt("megamode"));
            GameOver();
        }        
    }
    public void ExtraTimeYes()
    {        
        ExtraTimePanel.gameObject.SetActive(false);
        // Adds 30 seconds. Re-arming CanTimeOut lets the zero-timer check fail the level again
        // later.
        Timer += 30f;
        // Restores the time scale and the audio that the timeout branch in Update muted.
        Time.timeScale = 1;
        AudioListener.volume = 1;
        CanTimeOut = true;
    }
    /// <summary>
    /// Resets the time scale before GameOver, which sets it to 0.001 again.
    /// </summary>
    public void ExtraTimeNo()
    {
        Time.timeScale = 1f;
        ExtraTimePanel.gameObject.SetActive(false);
        GameOver();
    }
    /// <summary>
    /// Works only when online. The button hides itself, so the 300 cash bonus can be collected once
    /// per scene load.
    /// </summary>
    public void FreeCash_Fun()
    {
        if(Application.internetReachability != NetworkReachability.NotReachable)
        {
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + 300);
            Earnings.text = PlayerPrefs.GetInt("Cash").ToString();
            freeCash_Btn.gameObject.SetActive(false);
            AddsCalling.Show_Ads();
        }
    }
    /// <summary>
    /// The two-second Invoke delay runs on scaled time, so a pause stretches it.
    /// </summary>
    public void LevelUpAfterTime()
    {
        Invoke(nameof(LevelCompletefunction), 2);
    }

    public void LevelFailedAfterTime()
    {
        Invoke(nameof(GameOver), 2);
    }
    /// <summary>
    /// The branch is chosen by biCycle_CanSit, which this class only changes through
    /// SetBicycleBoolian_CanSit. While riding, the minimap follows CyclePlayer and the bicycle's
    /// own marker is hidden; getting off points the minimap back at Player.
    /// </summary>
    public void BicycleInteract_Fun()
    {
        if (biCycle_CanSit == true)
        {
            TimeLtlineController.GetComponent<TimelineController>().Cutscene = Cutscene.BicycleSit;
            TimeLtlineController.GetComponent<TimelineController>().Play();
            GamePlayControls.GetChild(0).GetComponent<Image>().enabled = false;
            
            MiniMap.GetComponent<MapCanvasController>().playerTransform = CyclePlayer;
            cycle.GetComponent<MapMarker>().isActive = false;
        }
        else
        {
            TimeLtlineController.GetComponent<TimelineController>().Cutscene = Cutscene.BicycleOff;
            TimeLtlineController.GetComponent<TimelineController>().Play();
            MiniMap.GetComponent<MapCanvasController>().playerTransform = Player;
        }

    }
    /// <summary>
    /// Passing true shows the run button and both control images; passing false hides them.
    /// </summary>
    public void Player_Cnt_ActiveFalse(bool show)
    {
        runBtn.gameObject.SetActive(show);
        GamePlayControls.GetChild(0).GetComponent<Image>().enabled = show;
        GamePlayControls.GetComponent<Image>().enabled = show;
    }
    public void SetBicycleBoolian_CanSit(bool canSit)
    {
        biCycle_CanSit = canSit;
    }
    /// <summary>
    /// colObj names are compared exactly. The first chain handles picking items up and using
    /// stations. The second, separate chain handles drop-off targets. Whatever matched, the action
    /// button is hidden at the end.
    /// </summary>
    public void Action_Func()
    {

        col = Player.GetComponent<Conditioner>().colObj.gameObject;
        // Carrying the baby enables the level's child 2 drop target and turns on its marker.
        if (col.name == "Baby")
        {
            if (col.GetComponent<MapMarker>())
            {
                col.GetComponent<MapMarker>().isActive = false;
            }
            PlayerAnim.SetBool("Is_Carrying", true);
            levels.GetChild(currentLevel).GetChild(2).GetComponent<BoxCollider>().enabled = true;
            levels.GetChild(currentLevel).GetChild(2).GetChild(0).gameObject.SetActive(true);
            Player.GetComponent<Conditioner>().Baby.gameObject.SetActive(true);
            MissionBrief.text = "Now, take the baby to the cradle.";            
            col.SetActive(false);
        }
        else if (col.name == "Diaper")
        {            
            if (col.GetComponent<MapMarker>())
            {
                col.GetComponent<MapMarker>().isActive = false;
            }
            PlayerAnim.SetBool("Is_Carrying", true);
            levels.GetChild(currentLevel).GetChild(2).GetComponent<BoxCollider>().enabled = true;
            levels.GetChild(currentLevel).GetChild(2).GetChild(0).gameObject.SetActive(true);
            Player.GetComponent<Conditioner>().Diaper.gameObject.SetActive(true);
            MissionBrief.text = "Now, take it to the cash counter.";
            col.SetActive(false);
        }
        else if (col.name == "FoodTray")
        {
            if (col.GetComponent<MapMarker>())
            {
                col.GetComponent<MapMarker>().isActive = false;
            }
            PlayerAnim.SetBool("Is_Carrying", true);
            levels.GetChild(currentLevel).GetChild(2).GetComponent<BoxCollider>().enabled = true;
            levels.GetChild(currentLevel).GetChild(2).GetChild(0).gameObject.SetActive(true);
            Player.GetComponent<Conditioner>().FoodTray.gameObject.SetActive(true);
            MissionBrief.text = "Now, take it and feed Baby.";
            col.SetActive(false);   
        }
        else if(col.name == "Coocking")
        {
            // Here the MapMarker component itself is disabled, while the pickup branches clear its
            // isActive flag instead.
            col.GetComponent<MapMarker>().enabled = false;
            col.GetComponent<BoxCollider>().enabled = false;
            col.transform.GetChild(0).gameObject.SetActive(false);
            TimeLtlineController.GetComponent<TimelineController>().Cutscene = Cutscene.Cooking;
            TimeLtlineController.GetComponent<TimelineController>().Play();
            MissionBrief.text = "Now, pick the Food tray.";
        }
        else if(col.name == "BabyChangeDiper" || col.name == "BabyChangeDiper2")
        {
            // The camera is turned off and the matching diaper panel opens. Player controls stay
            // hidden until Player_Cnt_ActiveFalse(true) is called.
            col.GetComponent<BoxCollider>().enabled = false;
            col.transform.GetChild(0).gameObject.SetActive(true);
            col.transform.GetChild(1).gameObject.SetActive(false);
            playerCam.gameObject.SetActive(false);
            if(col.name == "BabyChangeDiper")
            {
                DiaperPanel.gameObject.SetActive(true);
            }
            else if(col.name == "BabyChangeDiper2")
            {
                DiaperPanel2.gameObject.SetActive(true);
            }            
            Player_Cnt_ActiveFalse(false);
        }
        else if (col.name == "Feeder")
        {
            col.GetComponent<MapMarker>().enabled = false;
            col.GetComponent<BoxCollider>().enabled = false;
            col.transform.GetChild(0).gameObject.SetActive(false);
            TimeLtlineController.GetComponent<TimelineController>().Cutscene = Cutscene.FridgeOpen;
            TimeLtlineController.GetComponent<TimelineController>().Play();
            MissionBrief.text = "Now, Go and Feed the Baby";
            levels.GetChild(currentLevel).GetChild(2).GetComponent<BoxCollider>().enabled = true;
            levels.GetChild(currentLevel).GetChild(2).GetChild(0).gameObject.SetActive(true);
            Player.GetComponent<Conditioner>().Feeder.gameObject.SetActive(true);
        }
        else if(col.name == "Book" || col.name == "Lamp" || col.name == "Laptop")
        {
            // Book and Lamp objects stay visible during the pickup animation; pickUP_Things
            // finishes the swap after 1.2 s. The Laptop swaps at once, and the delayed call only
            // deactivates it again.
            Invoke(nameof(pickUP_Things), 1.2f);
            if (col.name == "Book")
            {
                PlayerAnim.SetTrigger("PickUP");                
            }
            else if (col.name == "Lamp")
            {
                PlayerAnim.SetTrigger("PickUP");                
            }
            else if (col.name == "Laptop")
            {
                PlayerAnim.SetBool("Is_Carrying", true);
                Player.GetComponent<Conditioner>().laptop.gameObject.SetActive(true);
                // Placement targets sit under the level's child 3: index 0 for the book, 1 for the
                // lamp, 2 for the laptop.
                levels.GetChild(currentLevel).GetChild(3).GetChild(2).GetComponent<BoxCollider>().enabled = true;
                levels.GetChild(currentLevel).GetChild(3).GetChild(2).GetChild(0).gameObject.SetActive(true);
                col.SetActive(false);
            }
        }
        
        // BabyBed finishes the level straight away. CashCounter instead opens the diaper purchase
        // panel, and completion waits for Buy_Diaper.
        if(col.name == "BabyBed" || col.name == "CashCounter")
        {
            col.transform.GetChild(0).gameObject.SetActive(false);
            col.transform.GetChild(1).gameObject.SetActive(true);
            if(col.name == "BabyBed")
            {
                Player.GetComponent<Conditioner>().Baby.gameObject.SetActive(false);
                LevelUpAfterTime();
            }
            else if(col.name == "CashCounter")
            {                
                Player.GetComponent<Conditioner>().Diaper.gameObject.SetActive(false);
                Diaper_BuyPanel.gameObject.SetActive(true);
            }
            col.GetComponent<BoxCollider>().enabled = false;
            PlayerAnim.SetBool("Is_Carrying", false);                        
        }
        else if(col.name == "BabyFeed" || col.name == "BabyDrink")
        {
            // Each feeding target is disabled after one use; the chosen cutscene then plays.
            col.GetComponent<BoxCollider>().enabled = false;
            col.transform.GetChild(0).gameObject.SetActive(false);
            if(col.name == "BabyFeed")
            {
                TimeLtlineController.GetComponent<TimelineController>().Cutscene = Cutscene.FeedingBaby;
                Player.GetComponent<Conditioner>().FoodTray.gameObject.SetActive(false);
            }
            else if(col.name == "BabyDrink")
            {
                TimeLtlineController.GetComponent<TimelineController>().Cutscene = Cutscene.BabyDrinkMilk;
                
            }
            TimeLtlineController.GetComponent<TimelineController>().Play();            
        }
        else if( col.name == "Book_Placed" || col.name == "Lamp_Placed" || col.name == "Laptop_Placed")
        {
            // Book and Lamp placement finishes in Place_Things after 1.2 s. The laptop is placed
            // at once and ends the level.
            Invoke(nameof(Place_Things), 1.2f);
            if (col.name == "Book_Placed")
            {
                PlayerAnim.SetTrigger("place");                
            }            
            else if (col.name == "Lamp_Placed")
            {
                PlayerAnim.SetTrigger("place");                
            }
            else if (col.name == "Laptop_Placed")
            {
                PlayerAnim.SetBool("Is_Carrying", false);
                Player.GetComponent<Conditioner>().laptop.gameObject.SetActive(false);                
                col.GetComponent<MeshRenderer>().enabled = true;
                col.GetComponent<AudioSource>().enabled = true;
                col.GetComponent<BoxCollider>().enabled = false;
                LevelUpAfterTime();
            }
            col.transform.GetChild(0).gameObject.SetActive(false);
        }
        ActionBtn.gameObject.SetActive(false);
    }
    /// <summary>
    /// Reads col as it stands when the delay ends, not as it was when Action_Func ran.
    /// </summary>
    void pickUP_Things()
    {
        if (col.name == "Book")
        {
            Player.GetComponent<Conditioner>().book.gameObject.SetActive(true);
            levels.GetChild(currentLevel).GetChild(3).GetChild(0).GetComponent<BoxCollider>().enabled = true;
            levels.GetChild(currentLevel).GetChild(3).GetChild(0).GetChild(0).gameObject.SetActive(true);            
        }
        else if(col.name == "Lamp")
        {
            Player.GetComponent<Conditioner>().lamp.gameObject.SetActive(true);
            levels.GetChild(currentLevel).GetChild(3).GetChild(1).GetComponent<BoxCollider>().enabled = true;
            levels.GetChild(currentLevel).GetChild(3).GetChild(1).GetChild(0).gameObject.SetActive(true);           
        }
        col.SetActive(false);        
    }
    /// <summary>
    /// Placing the book opens the level's child 2 child 1 target, and placing the lamp opens child
    /// 2 child 2, each with its marker.
    /// </summary>
    void Place_Things()
    {
        if(col.name == "Book_Placed")
        {
            Player.GetComponent<Conditioner>().book.gameObject.SetActive(false);            
            col.GetComponent<MeshRenderer>().enabled = true;
            col.GetComponent<AudioSource>().enabled = true;
            col.GetComponent<BoxCollider>().enabled = false;
            levels.GetChild(currentLevel).GetChild(2).GetChild(1).GetComponent<BoxCollider>().enabled = true;
            levels.GetChild(currentLevel).GetChild(2).GetChild(1).GetChild(0).gameObject.SetActive(true);
        }
        else if(col.name == "Lamp_Placed")
        {
            Player.GetComponent<Conditioner>().lamp.gameObject.SetActive(false);            
            col.GetComponent<MeshRenderer>().enabled = true;
            col.GetComponent<AudioSource>().enabled = true;
            col.GetComponent<BoxCollider>().enabled = false;
            levels.GetChild(currentLevel).GetChild(2).GetChild(2).GetComponent<BoxCollider>().enabled = true;
            levels.GetChild(currentLevel).GetChild(2).GetChild(2).GetChild(0).gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// The index must be valid for PetPrices, ToyPrices and the toy children. Only levels 5 (pet)
    /// and 7 (toys) use this shop.
    /// </summary>
    public void Dog_Toys_Select(int index)
    {
        Dog_toys = index;
        if(currentLevel == 5)
        {        
            // Level 5 only updates the price label.
            PetPanel.GetChild(2).GetChild(0).GetComponent<Text>().text = PetPrices[Dog_toys].ToString();
        }
        else if(currentLevel == 7)
        {
            // Level 7 hides every toy preview and then shows the chosen one. The price label is
            // set on each pass to the same value.
            for(int i = 0; i < levels.GetChild(currentLevel).GetChild(2).GetChild(1).childCount; i++)
            {
                levels.GetChild(currentLevel).GetChild(2).GetChild(1).GetChild(i).gameObject.SetActive(false);
                ToysPanel.GetChild(2).GetChild(0).GetComponent<Text>().text = ToyPrices[Dog_toys].ToString();
            }
            levels.GetChild(currentLevel).GetChild(2).GetChild(1).GetChild(index).gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Cash is compared with the price before deducting; 800 cash and a 500 price leave 300. On
    /// failure a panel opens and nothing is saved or changed.
    /// </summary>
    public void Save_Dog_Toys()
    {
        if(currentLevel == 5)
        {
            if (PlayerPrefs.GetInt("Cash") >= PetPrices[Dog_toys])
            {
                PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - PetPrices[Dog_toys]);
                Earnings.text = PlayerPrefs.GetInt("Cash").ToString();
                // The chosen pet index is stored under "dogTexture".
                PlayerPrefs.SetInt("dogTexture", Dog_toys);
                LevelUpAfterTime();
            }
            else
            {
                NotEnoughCashPanel.gameObject.SetActive(true);
            }
        }
        else if(currentLevel == 7)
        {
            if (PlayerPrefs.GetInt("Cash") >= ToyPrices[Dog_toys])
            {
                PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - ToyPrices[Dog_toys]);
                Earnings.text = PlayerPrefs.GetInt("Cash").ToString();
                PlayerPrefs.SetInt("ToysSelected", Dog_toys);
                // The level's child 2 child 0 is switched on before completion is queued.
                levels.GetChild(currentLevel).GetChild(2).GetChild(0).gameObject.SetActive(true);
                LevelUpAfterTime();
            }
            else
            {
                NotEnoughCashPanel.gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// With 600 cash the diaper leaves 100. With too little, nothing happens and the purchase panel
    /// stays open.
    /// </summary>
    public void Buy_Diaper()
    {
        if (PlayerPrefs.GetInt("Cash") >= DiperPrice)
        {
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - DiperPrice);
            Earnings.text = PlayerPrefs.GetInt("Cash").ToString();
            Diaper_BuyPanel.gameObject.SetActive(false);
            LevelUpAfterTime();
        }
    }
    public void Player_Run(bool run)
    {
        if (run == true)
        {
            PlayerAnim.SetBool("IsRun", true);
        }
        else if (run == false)
        {
            PlayerAnim.SetBool("IsRun", false);
        }
    }
    public void Rate()
    {
        AddsCalling.Show_Rating();
    }
}
