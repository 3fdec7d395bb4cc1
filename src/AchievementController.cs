/*
 * Bridges the game's best-score values to Unity's Social API. It authenticates the local user at
 * scene start and updates the menu's connection button with the result. Whenever
 * Check_All_Achievements runs, it copies the current bests from BunnyJump.Instance, posts them to
 * five leaderboards and unlocks every tiered achievement whose threshold the copied value meets.
 * The copied fields are the only state shared between the fetch step and the posting and checking
 * steps, so the fetch has to come first, and the fixed order inside Check_All_Achievements keeps
 * that. Menu handlers unlock one-step achievements and open the platform's achievement and
 * leaderboard screens. Every report passes an empty callback, so the success or failure of a post
 * is never observed.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds one copy of each best-score value plus one string ID per achievement and leaderboard; each
/// tier check pairs the n-th ID of its group with the n-th threshold in its own Check method.
/// </summary>
public class AchievementController : MonoBehaviour {

    //Creates the instance of the achievements controller for it to be used in the entire scene
    public static AchievementController Instance;

    //Variables for storing the values of each achievement
    float MAXdistanceBJ_Imported;
    /// <summary>
    /// Kill and combo bests are ints and go to the leaderboards unchanged, while the two distance
    /// bests are floats that PostScores truncates.
    /// </summary>
    int MAXzombieBJ_Imported;
    int MAXcomboBJ_Imported;
    float MAXflyBJ_Imported;
    /// <summary>
    /// Public, unlike the other copies, so other scripts can read the all-time kill total after a
    /// check; it feeds only the all-time leaderboard and has no achievement tiers.
    /// </summary>
    public int MAXZOMBIEAllTimeBJ_Imported;
    int GamesPlayedBJ_Imported;

    //Variables used for displaying which google connection status the player should see in the mennu (the covering of the GoogleConnect button in the menu)
    public GameObject GoogleConnect;
    /// <summary>
    /// Shown while authentication is pending; ConnectGoogle hides it once the callback arrives,
    /// whatever the result.
    /// </summary>
    public GameObject GoogleConnecting;
    /// <summary>
    /// One of these two sprites is placed on GoogleConnect's Image when authentication finishes,
    /// depending on whether it succeeded.
    /// </summary>
    public Sprite GoogleConnectSuccess;
    public Sprite GoogleConnectFailed;

    //The variables of all the achievement checks for the controller
    string Ach_Dist_1 = "ACHIEVEMENT_ID_DIST_1";
    /// <summary>
    /// Together with Ach_Dist_1 above, these fifteen IDs pair in order with the distance thresholds
    /// 50 to 10000 in CheckDistanceAchievements.
    /// </summary>
    string Ach_Dist_2 = "ACHIEVEMENT_ID_DIST_2";
    string Ach_Dist_3 = "ACHIEVEMENT_ID_DIST_3";
    string Ach_Dist_4 = "ACHIEVEMENT_ID_DIST_4";
    string Ach_Dist_5 = "ACHIEVEMENT_ID_DIST_5";
    string Ach_Dist_6 = "ACHIEVEMENT_ID_DIST_6";
    string Ach_Dist_7 = "ACHIEVEMENT_ID_DIST_7";
    string Ach_Dist_8 = "ACHIEVEMENT_ID_DIST_8";
    string Ach_Dist_9 = "ACHIEVEMENT_ID_DIST_9";
    string Ach_Dist_10 = "ACHIEVEMENT_ID_DIST_10";
    string Ach_Dist_11 = "ACHIEVEMENT_ID_DIST_11";
    string Ach_Dist_12 = "ACHIEVEMENT_ID_DIST_12";
    string Ach_Dist_13 = "ACHIEVEMENT_ID_DIST_13";
    string Ach_Dist_14 = "ACHIEVEMENT_ID_DIST_14";
    string Ach_Dist_15 = "ACHIEVEMENT_ID_DIST_15";

    /// <summary>
    /// Fifteen flight-distance IDs, paired in order with the thresholds 30 to 5000 in
    /// CheckFlightDistanceAchievements.
    /// </summary>
    string Ach_FDist_1 = "ACHIEVEMENT_ID_FDIST_1";
    string Ach_FDist_2 = "ACHIEVEMENT_ID_FDIST_2";
    string Ach_FDist_3 = "ACHIEVEMENT_ID_FDIST_3";
    string Ach_FDist_4 = "ACHIEVEMENT_ID_FDIST_4";
    string Ach_FDist_5 = "ACHIEVEMENT_ID_FDIST_5";
    string Ach_FDist_6 = "ACHIEVEMENT_ID_FDIST_6";
    string Ach_FDist_7 = "ACHIEVEMENT_ID_FDIST_7";
    string Ach_FDist_8 = "ACHIEVEMENT_ID_FDIST_8";
    string Ach_FDist_9 = "ACHIEVEMENT_ID_FDIST_9";
    string Ach_FDist_10 = "ACHIEVEMENT_ID_FDIST_10";
    string Ach_FDist_11 = "ACHIEVEMENT_ID_FDIST_11";
    string Ach_FDist_12 = "ACHIEVEMENT_ID_FDIST_12";
    string Ach_FDist_13 = "ACHIEVEMENT_ID_FDIST_13";
    string Ach_FDist_14 = "ACHIEVEMENT_ID_FDIST_14";
    string Ach_FDist_15 = "ACHIEVEMENT_ID_FDIST_15";

    /// <summary>
    /// Only fourteen kill tiers, one fewer than the other groups, paired with the thresholds 5 to
    /// 1000.
    /// </summary>
    string Ach_Zkill_1 = "ACHIEVEMENT_ID_ZKILL_1";
    string Ach_Zkill_2 = "ACHIEVEMENT_ID_ZKILL_2";
    string Ach_Zkill_3 = "ACHIEVEMENT_ID_ZKILL_3";
    string Ach_Zkill_4 = "ACHIEVEMENT_ID_ZKILL_4";
    string Ach_Zkill_5 = "ACHIEVEMENT_ID_ZKILL_5";
    string Ach_Zkill_6 = "ACHIEVEMENT_ID_ZKILL_6";
    string Ach_Zkill_7 = "ACHIEVEMENT_ID_ZKILL_7";
    string Ach_Zkill_8 = "ACHIEVEMENT_ID_ZKILL_8";
    string Ach_Zkill_9 = "ACHIEVEMENT_ID_ZKILL_9";
    string Ach_Zkill_10 = "ACHIEVEMENT_ID_ZKILL_10";
    string Ach_Zkill_11 = "ACHIEVEMENT_ID_ZKILL_11";
    string Ach_Zkill_12 = "ACHIEVEMENT_ID_ZKILL_12";
    string Ach_Zkill_13 = "ACHIEVEMENT_ID_ZKILL_13";
    string Ach_Zkill_14 = "ACHIEVEMENT_ID_ZKILL_14";

    /// <summary>
    /// Fifteen combo tiers, paired with the thresholds 2 to 100 in CheckZombieComboAchievement.
    /// </summary>
    string Ach_Zcomb_1 = "ACHIEVEMENT_ID_ZCOMB_1";
    string Ach_Zcomb_2 = "ACHIEVEMENT_ID_ZCOMB_2";
    string Ach_Zcomb_3 = "ACHIEVEMENT_ID_ZCOMB_3";
    string Ach_Zcomb_4 = "ACHIEVEMENT_ID_ZCOMB_4";
    string Ach_Zcomb_5 = "ACHIEVEMENT_ID_ZCOMB_5";
    string Ach_Zcomb_6 = "ACHIEVEMENT_ID_ZCOMB_6";
    string Ach_Zcomb_7 = "ACHIEVEMENT_ID_ZCOMB_7";
    string Ach_Zcomb_8 = "ACHIEVEMENT_ID_ZCOMB_8";
    string Ach_Zcomb_9 = "ACHIEVEMENT_ID_ZCOMB_9";
    string Ach_Zcomb_10 = "ACHIEVEMENT_ID_ZCOMB_10";
    string Ach_Zcomb_11 = "ACHIEVEMENT_ID_ZCOMB_11";
    string Ach_Zcomb_12 = "ACHIEVEMENT_ID_ZCOMB_12";
    string Ach_Zcomb_13 = "ACHIEVEMENT_ID_ZCOMB_13";
    string Ach_Zcomb_14 = "ACHIEVEMENT_ID_ZCOMB_14";
    string Ach_Zcomb_15 = "ACHIEVEMENT_ID_ZCOMB_15";

    /// <summary>
    /// One-step achievements, each reported at 100 on a single event rather than from a score
    /// threshold.
    /// </summary>
    string Ach_FirstTime = "ACHIEVEMENT_ID_FIRST_TIME";
    string Ach_AchClick = "ACHIEVEMENT_ID_ACH_CLICK";
    string Ach_ScoreClick = "ACHIEVEMENT_ID_SCORE_CLICK";
    string Ach_NoSound = "ACHIEVEMENT_ID_NO_SOUND";
    string Ach_NoMusic = "ACHIEVEMENT_ID_NO_MUSIC";
    /// <summary>
    /// The leaderboard IDs are used only by PostScores.
    /// </summary>
    string Lead_Distance = "LEADERBOARD_ID_DISTANCE";
    string Lead_FDistance = "LEADERBOARD_ID_FLIGHT_DISTANCE";
    string Lead_ZomKill = "LEADERBOARD_ID_ZOMBIE_KILL";
    string Lead_ZomCom = "LEADERBOARD_ID_ZOMBIE_COMBO";
    string Lead_ZomKillAllTime = "LEADERBOARD_ID_ZOMBIE_KILL_ALL_TIME";
    
    void Awake()
    {
        // Awake runs before any Start, so other components can use Instance from their own Start;
        // if more than one controller exists, the last one to wake overwrites it.
        Instance = this;
    }

    void Start()
    {
        // Authentication starts once per scene load and finishes later in a callback, so the
        // connecting indicator stays up until then.
        ConnectGoogle();//The attempt to connect google play services
    }

    //Method for checking all the achievements in one run and incorporating it with the BunnyJump class
    public void Check_All_Achievements()
    {
        //The first time play achievement
        FirstPlay();

        //All scores are fetched in this bracket
        CheckProgress();

        //posts all scores
        PostScores();

        //Check all achievements
        CheckDistanceAchievements();
        // Each tier check reads only its own copied field, and the checks do not depend on one
        // another.
        CheckFlightDistanceAchievements();
        CheckZombieKillAchievement();
        CheckZombieComboAchievement();
    }

    //Updates all best scores for now from the BunnyJump class
    void CheckProgress()
    {
        // BunnyJump.Instance must already be set, or this throws a NullReferenceException; the
        // values are copied, so later changes in BunnyJump go unseen until the next call.
        MAXdistanceBJ_Imported = BunnyJump.Instance.MAXdistanceBJ;
        MAXflyBJ_Imported = BunnyJump.Instance.MAXflyBJ;
        MAXzombieBJ_Imported = BunnyJump.Instance.MAXzombieBJ;
        MAXZOMBIEAllTimeBJ_Imported = BunnyJump.Instance.MAXZOMBIEAllTimeBJ;
        MAXcomboBJ_Imported = BunnyJump.Instance.MAXcomboBJ;
        GamesPlayedBJ_Imported = BunnyJump.Instance.GamesPlayedBJ;
    }
    
    //Attempts to log the player into his google account
    public void ConnectGoogle()
    {
        // The callback gets a single bool; both branches hide the pending indicator and show the
        // button, and they differ only in which sprite they assign.
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                GoogleConnecting.SetActive(false);
                GoogleConnect.SetActive(true);
                // GoogleConnect needs an Image component, or GetComponent returns null and setting
                // the sprite throws.
                GoogleConnect.GetComponent<Image>().sprite = GoogleConnectSuccess;
            }
            // This is the exact complement of the first test, so exactly one branch runs per
            // callback.
            if (!success)
            {
                GoogleConnecting.SetActive(false);
                GoogleConnect.SetActive(true);
                GoogleConnect.GetComponent<Image>().sprite = GoogleConnectFailed;
            }
        });
    }
    
    //Posts the best scores to the leaderboards
    public void PostScores()
    {
        // ReportScore takes a long score, and the int cast truncates the float best toward zero,
        // so a best of 1234.9 posts 1234.
        Social.ReportScore((int)MAXdistanceBJ_Imported, Lead_Distance, (bool success) => { });
        Social.ReportScore((int)MAXflyBJ_Imported, Lead_FDistance, (bool success) => { });
        Social.ReportScore(MAXzombieBJ_Imported, Lead_ZomKill, (bool success) => { });
        Social.ReportScore(MAXcomboBJ_Imported, Lead_ZomCom, (bool success) => { });
        // All five scores are posted on every call, whether or not a value has improved since the
        // last post.
        Social.ReportScore(MAXZOMBIEAllTimeBJ_Imported, Lead_ZomKillAllTime, (bool success) => { });
    }

    //Shows the achievements UI only when the player accesses it from the menu and after he connects to the account still gets an achievement
    public void ShowAchievements()
    {
        // In the Social API a progress of 100 means fully complete; it is reported on each
        // opening, before the UI is shown.
        Social.ReportProgress(Ach_AchClick, 100, (bool success) => { });
        Social.ShowAchievementsUI();
    }
    
    //Shows the leader board UI only when the player accesses it from the menu and after he connects to the account still gets an achievement
    public void ShowLeaderboard()
    {
        // Same pattern as ShowAchievements: it reports the leaderboard-click achievement, then
        // opens the leaderboard screen.
        Social.ReportProgress(Ach_ScoreClick, 100, (bool success) => { });
        Social.ShowLeaderboardUI();
    }

    //The following 3 are one step achievements
    public void MusicClick()
    {
        // Fires on every call and checks nothing about the music setting, so the first call
        // unlocks it.
        Social.ReportProgress(Ach_NoMusic, 100, (bool success) => { });
    }
    
    public void SoundClick()
    {
        // Fires on every call with no check of the sound setting, like MusicClick.
        Social.ReportProgress(Ach_NoSound, 100, (bool success) => { });
    }

    private void FirstPlay()
    {
        // Called from Check_All_Achievements, so it is re-reported on every check, not only after
        // the first game.
        Social.ReportProgress(Ach_FirstTime, 100, (bool success) => { });
    }

    private void CheckDistanceAchievements()
    {
        // These are independent ifs, not else-if, so a best of 1200 reports Dist_1 through Dist_9
        // (thresholds 50 to 1200) in one pass; >= means reaching a threshold exactly counts, and a
        // best below 50, including 0, reports nothing.
        if (MAXdistanceBJ_Imported >= 50f)
        {
            Social.ReportProgress(Ach_Dist_1, 100, (bool success) => { });
        }
        if (MAXdistanceBJ_Imported >= 100f)
        {
            Social.ReportProgress(Ach_Dist_2, 100, (bool success) => { });
        }
        if (MAXdistanceBJ_Imported >= 200f)
        {
            Social.ReportProgress(Ach_Dist_3, 100, (bool success) => { });
        }
        if (MAXdistanceBJ_Imported >= 300f)
        {
            Social.ReportProgress(Ach_Dist_4, 100, (bool success) => { });
        }
        if (MAXdistanceBJ_Imported >= 400f)
        {
            Social.ReportProgress(Ach_Dist_5, 100, (bool success) => { });
        }
        if (MAXdistanceBJ_Imported >= 500f)
        {
            Social.ReportProgress(Ach_Dist_6, 100, (bool success) => { });
        }
        if (MAXdistanceBJ_Imported >= 700f)
        {
            Social.ReportProgress(Ach_Dist_7, 100, (bool success) => { });
        }
        if (MAXdistanceBJ_Imported >= 1000f)
        {
            Social.ReportProgress(Ach_Dist_8, 100, (bool success) => { });
        }
        if (MAXdistanceBJ_Imported >= 1200f)
        {
            Social.ReportProgress(Ach_Dist_9, 100, (bool success) => { });
        }
        if (MAXdistanceBJ_Imported >= 1500f)
        {
            Social.ReportProgress(Ach_Dist_10, 100, (bool success) => { });
        }
        if (MAXdistanceBJ_Imported >= 2000f)
        {
            Social.ReportProgress(Ach_Dist_11, 100, (bool success) => { });
        }
        if (MAXdistanceBJ_Imported >= 3000f)
        {
            Social.ReportProgress(Ach_Dist_12, 100, (bool success) => { });
        }
        if (MAXdistanceBJ_Imported >= 5000f)
        {
            Social.ReportProgress(Ach_Dist_13, 100, (bool success) => { });
        }
        if (MAXdistanceBJ_Imported >= 7000f)
        {
            Social.ReportProgress(Ach_Dist_14, 100, (bool success) => { });
        }
        // This is the highest distance tier; any best of 10000 or more reports all fifteen, with
        // nothing further above it.
        if (MAXdistanceBJ_Imported >= 10000f)
        {
            Social.ReportProgress(Ach_Dist_15, 100, (bool success) => { });
        }
    }

    private void CheckFlightDistanceAchievements()
    {
        // Same cumulative pattern: a flight best of 160 meets 30, 50, 70, 100 and 150, so FDist_1
        // to FDist_5 are reported.
        if (MAXflyBJ_Imported >= 30f)
        {
            Social.ReportProgress(Ach_FDist_1, 100, (bool success) => { });
        }
        if (MAXflyBJ_Imported >= 50f)
        {
            Social.ReportProgress(Ach_FDist_2, 100, (bool success) => { });
        }
        if (MAXflyBJ_Imported >= 70f)
        {
            Social.ReportProgress(Ach_FDist_3, 100, (bool success) => { });
        }
        if (MAXflyBJ_Imported >= 100f)
        {
            Social.ReportProgress(Ach_FDist_4, 100, (bool success) => { });
        }
        if (MAXflyBJ_Imported >= 150f)
        {
            Social.ReportProgress(Ach_FDist_5, 100, (bool success) => { });
        }
        if (MAXflyBJ_Imported >= 300f)
        {
            Social.ReportProgress(Ach_FDist_6, 100, (bool success) => { });
        }
        if (MAXflyBJ_Imported >= 400f)
        {
            Social.ReportProgress(Ach_FDist_7, 100, (bool success) => { });
        }
        if (MAXflyBJ_Imported >= 500f)
        {
            Social.ReportProgress(Ach_FDist_8, 100, (bool success) => { });
        }
        if (MAXflyBJ_Imported >= 700f)
        {
            Social.ReportProgress(Ach_FDist_9, 100, (bool success) => { });
        }
        if (MAXflyBJ_Imported >= 1000f)
        {
            Social.ReportProgress(Ach_FDist_10, 100, (bool success) => { });
        }
        if (MAXflyBJ_Imported >= 1500f)
        {
            Social.ReportProgress(Ach_FDist_11, 100, (bool success) => { });
        }
        if (MAXflyBJ_Imported >= 2000f)
        {
            Social.ReportProgress(Ach_FDist_12, 100, (bool success) => { });
        }
        if (MAXflyBJ_Imported >= 2500f)
        {
            Social.ReportProgress(Ach_FDist_13, 100, (bool success) => { });
        }
        if (MAXflyBJ_Imported >= 4000f)
        {
            Social.ReportProgress(Ach_FDist_14, 100, (bool success) => { });
        }
        if (MAXflyBJ_Imported >= 5000f)
        {
            Social.ReportProgress(Ach_FDist_15, 100, (bool success) => { });
        }
    }

    private void CheckZombieKillAchievement()
    {
        // A kill best of 75 meets 5, 10, 20, 30, 40, 50 and 70, so Zkill_1 to Zkill_7 are
        // reported, and tier 8 waits for 100.
        if (MAXzombieBJ_Imported >= 5)
        {
            Social.ReportProgress(Ach_Zkill_1, 100, (bool success) => { });
        }
        if (MAXzombieBJ_Imported >= 10)
        {
            Social.ReportProgress(Ach_Zkill_2, 100, (bool success) => { });
        }
        if (MAXzombieBJ_Imported >= 20)
        {
            Social.ReportProgress(Ach_Zkill_3, 100, (bool success) => { });
        }
        if (MAXzombieBJ_Imported >= 30)
        {
            Social.ReportProgress(Ach_Zkill_4, 100, (bool success) => { });
        }
        if (MAXzombieBJ_Imported >= 40)
        {
            Social.ReportProgress(Ach_Zkill_5, 100, (bool success) => { });
        }
        if (MAXzombieBJ_Imported >= 50)
        {
            Social.ReportProgress(Ach_Zkill_6, 100, (bool success) => { });
        }
        if (MAXzombieBJ_Imported >= 70)
        {
            Social.ReportProgress(Ach_Zkill_7, 100, (bool success) => { });
        }
        if (MAXzombieBJ_Imported >= 100)
        {
            Social.ReportProgress(Ach_Zkill_8, 100, (bool success) => { });
        }
        if (MAXzombieBJ_Imported >= 150)
        {
            Social.ReportProgress(Ach_Zkill_9, 100, (bool success) => { });
        }
        if (MAXzombieBJ_Imported >= 200)
        {
            Social.ReportProgress(Ach_Zkill_10, 100, (bool success) => { });
        }
        if (MAXzombieBJ_Imported >= 300)
        {
            Social.ReportProgress(Ach_Zkill_11, 100, (bool success) => { });
        }
        if (MAXzombieBJ_Imported >= 500)
        {
            Social.ReportProgress(Ach_Zkill_12, 100, (bool success) => { });
        }
        if (MAXzombieBJ_Imported >= 700)
        {
            Social.ReportProgress(Ach_Zkill_13, 100, (bool success) => { });
        }
        if (MAXzombieBJ_Imported >= 1000)
        {
            // The last kill tier is Zkill_14; there is no fifteenth kill ID or threshold.
            Social.ReportProgress(Ach_Zkill_14, 100, (bool success) => { });
        }
    }

    private void CheckZombieComboAchievement()
    {
        // A combo best of 16 meets 2, 4, 6, 8, 10, 12 and 15, so Zcomb_1 to Zcomb_7 are reported;
        // a best of 1 reports nothing.
        if (MAXcomboBJ_Imported >= 2)
        {
            Social.ReportProgress(Ach_Zcomb_1, 100, (bool success) => { });
        }
        if (MAXcomboBJ_Imported >= 4)
        {
            Social.ReportProgress(Ach_Zcomb_2, 100, (bool success) => { });
        }
        if (MAXcomboBJ_Imported >= 6)
        {
            Social.ReportProgress(Ach_Zcomb_3, 100, (bool success) => { });
        }
        if (MAXcomboBJ_Imported >= 8)
        {
            Social.ReportProgress(Ach_Zcomb_4, 100, (bool success) => { });
        }
        if (MAXcomboBJ_Imported >= 10)
        {
            Social.ReportProgress(Ach_Zcomb_5, 100, (bool success) => { });
        }
        if (MAXcomboBJ_Imported >= 12)
        {
            Social.ReportProgress(Ach_Zcomb_6, 100, (bool success) => { });
        }
        if (MAXcomboBJ_Imported >= 15)
        {
            Social.ReportProgress(Ach_Zcomb_7, 100, (bool success) => { });
        }
        if (MAXcomboBJ_Imported >= 18)
        {
            Social.ReportProgress(Ach_Zcomb_8, 100, (bool success) => { });
        }
        if (MAXcomboBJ_Imported >= 20)
        {
            Social.ReportProgress(Ach_Zcomb_9, 100, (bool success) => { });
        }
        if (MAXcomboBJ_Imported >= 25)
        {
            Social.ReportProgress(Ach_Zcomb_10, 100, (bool success) => { });
        }
        if (MAXcomboBJ_Imported >= 30)
        {
            Social.ReportProgress(Ach_Zcomb_11, 100, (bool success) => { });
        }
        if (MAXcomboBJ_Imported >= 40)
        {
            Social.ReportProgress(Ach_Zcomb_12, 100, (bool success) => { });
        }
        if (MAXcomboBJ_Imported >= 50)
        {
            Social.ReportProgress(Ach_Zcomb_13, 100, (bool success) => { });
        }
        if (MAXcomboBJ_Imported >= 70)
        {
            Social.ReportProgress(Ach_Zcomb_14, 100, (bool success) => { });
        }
        if (MAXcomboBJ_Imported >= 100)
        {
            // This is the top combo tier; a best above 100 unlocks nothing beyond the fifteen
            // already reported.
            Social.ReportProgress(Ach_Zcomb_15, 100, (bool success) => { });
        }
    }
}
