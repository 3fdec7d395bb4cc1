using UnityEngine;

/// <summary>
/// The bunny's script. It counts the zombies hit and the flights from take-off to landing, keeps
/// the best results of all games, and at each landing saves them and checks the achievements. The
/// engine moves the bunny.
/// </summary>
public class BunnyJump : MonoBehaviour
{
    public static BunnyJump Instance;

    /// <summary>
    /// The best results of all games, loaded from SaverLoader.Instance.CurrentSaveData in Start.
    /// </summary>
    public float MAXdistanceBJ;
    public float MAXflyBJ;
    public int MAXzombieBJ;
    public int MAXZOMBIEAllTimeBJ;
    public int MAXcomboBJ;
    public int GamesPlayedBJ;

    float StartX;
    float TakeOffX;
    int ZombieThisGame;
    int Combo;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        GameData data = SaverLoader.Instance.CurrentSaveData;
        MAXdistanceBJ = data.MAXdistance;
        MAXflyBJ = data.MAXfly;
        MAXzombieBJ = data.MAXzombie;
        MAXZOMBIEAllTimeBJ = data.MAXZOMBIEAllTime;
        MAXcomboBJ = data.MAXcombo;
        GamesPlayedBJ = data.GamesPlayed + 1;
        StartX = this.transform.position.x;
        TakeOffX = StartX;
    }

    /// <summary>
    /// Counts one more zombie in this game, in the running combo and of all time.
    /// </summary>
    public void ZombieHit()
    {
        ZombieThisGame++;
        Combo++;
        MAXZOMBIEAllTimeBJ++;
        if (ZombieThisGame > MAXzombieBJ) MAXzombieBJ = ZombieThisGame;
        if (Combo > MAXcomboBJ) MAXcomboBJ = Combo;
    }

    /// <summary>
    /// Leaving a terrain collider is the take-off.
    /// </summary>
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Terrain")
        {
            TakeOffX = this.transform.position.x;
        }
    }

    /// <summary>
    /// Touching a terrain collider is the landing: the flight and the distance are counted, the
    /// combo ends, and the best results are saved and checked against the achievements.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Terrain")
        {
            float fly = this.transform.position.x - TakeOffX;
            float distance = this.transform.position.x - StartX;
            if (fly > MAXflyBJ) MAXflyBJ = fly;
            if (distance > MAXdistanceBJ) MAXdistanceBJ = distance;
            Combo = 0;

            GameData data = SaverLoader.Instance.CurrentSaveData;
            data.MAXdistance = MAXdistanceBJ;
            data.MAXfly = MAXflyBJ;
            data.MAXzombie = MAXzombieBJ;
            data.MAXZOMBIEAllTime = MAXZOMBIEAllTimeBJ;
            data.MAXcombo = MAXcomboBJ;
            data.GamesPlayed = GamesPlayedBJ;
            SaverLoader.Instance.Save();
            AchievementController.Instance.Check_All_Achievements();
        }
    }
}
