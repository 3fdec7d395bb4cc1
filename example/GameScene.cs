/*
 * Builds the game's whole scene in one go, with no engine message sent yet. NewScene clears the
 * engine's list first, and every GameObject made afterwards joins the new scene. Prefabs made with
 * Engine.Prefab stay out of that scene and are only handed to the pool holder's fields. After that
 * come the starting terrain with its spawn points, the spawner, the bunny, the achievement
 * controller with its sign-in image, and the ad caller. Awake, OnEnable, Start and Update reach
 * these scripts only when Engine.Frame runs.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scene as its scene file would hold it, with blank placeholder sprites. Its objects
/// get their messages at the first Engine.Frame.
/// </summary>
public class GameScene
{
    public PoolerScript Pooler;
    public TerenStartowy Teren;
    public Spawner Spawner;
    public BunnyJump Bunny;
    public AchievementController Achievements;
    public GameObject GoogleConnect;

    public GameScene()
    {
        // This must come first: each GameObject constructor adds itself to Engine.objects, so an
        // object made before the reset would be dropped with the old list.
        Engine.NewScene();
        new GameObject("SaverLoader").AddComponent<SaverLoader>().CurrentSaveData = new GameData();

        Pooler = new GameObject("Pooler").AddComponent<PoolerScript>();
        Pooler.Zombie1Prefab = Zombie("Zombie1");
        Pooler.Zombie2Prefab = Zombie("Zombie2");
        Pooler.Zombie3Prefab = Zombie("Zombie3");
        Pooler.ZombiePart1Prefab = BodyPart("ZombiePart1");
        Pooler.ZombiePart2Prefab = BodyPart("ZombiePart2");
        Pooler.ZombiePart3Prefab = BodyPart("ZombiePart3");
        Pooler.ZombiePart4Prefab = BodyPart("ZombiePart4");
        Pooler.ZombiePart5Prefab = BodyPart("ZombiePart5");
        Pooler.ZombieDeathSpawnerPrefab = Engine.Prefab("ZombieDeathSpawner");
        // The script is added to a prefab, which gets no engine messages, so this object's own
        // ZombieDeathSpawner.Update never runs.
        Pooler.ZombieDeathSpawnerPrefab.AddComponent<ZombieDeathSpawner>();
        Pooler.Teren1Prefab = Terrain("Teren1");
        Pooler.Teren2Prefab = Terrain("Teren2");
        Pooler.Teren3Prefab = Terrain("Teren3");
        Pooler.Teren4Prefab = Terrain("Teren4");
        Pooler.Teren5Prefab = Terrain("Teren5");
        Pooler.NieboPrefab = Engine.Prefab("Niebo");

        // The "Terrain" tag is what BunnyJump's trigger handlers test, and its Collider2D is what
        // Program passes to the bunny at take-off and landing.
        GameObject teren = new GameObject("TerenStartowy") { tag = "Terrain" };
        teren.AddComponent<Collider2D>();
        Teren = teren.AddComponent<TerenStartowy>();
        // The starting piece sits at the origin, so its four points land at x -15, -5, 5 and 15,
        // all at y 1.
        Teren.TablicaSpawnerow = SpawnPoints(teren);

        GameObject spawner = new GameObject("Spawner");
        spawner.transform.position = new Vector3(10, 1, 0);
        Spawner = spawner.AddComponent<Spawner>();

        GameObject bunny = new GameObject("Bunny") { tag = "Bunny" };
        bunny.transform.position = new Vector3(-10, 1, 0);
        bunny.AddComponent<Collider2D>();
        Bunny = bunny.AddComponent<BunnyJump>();

        Achievements = new GameObject("AchievementController").AddComponent<AchievementController>();
        GoogleConnect = new GameObject("GoogleConnect");
        GoogleConnect.AddComponent<Image>();
        GoogleConnect.SetActive(false);
        Achievements.GoogleConnect = GoogleConnect;
        Achievements.GoogleConnecting = new GameObject("GoogleConnecting");
        // These sprites are blank and differ only by name, which is how the results show which one
        // the sign-in image ended with.
        Achievements.GoogleConnectSuccess = new Sprite { name = "GoogleConnectSuccess" };
        Achievements.GoogleConnectFailed = new Sprite { name = "GoogleConnectFailed" };

        new GameObject("CallAdd").AddComponent<CallAdd>();
    }

    static GameObject Zombie(string name)
    {
        GameObject zombie = Engine.Prefab(name);
        // The prefab itself is not in the scene, so FindGameObjectsWithTag("Zombie") finds only
        // copies made from it.
        zombie.tag = "Zombie";
        zombie.AddComponent<ZombieScript>();
        zombie.AddComponent<Collider2D>();
        return zombie;
    }

    static GameObject BodyPart(string name)
    {
        GameObject part = Engine.Prefab(name);
        part.AddComponent<BodyPartsDestroy>();
        part.AddComponent<SpriteRenderer>();
        part.AddComponent<Rigidbody2D>();
        part.AddComponent<Collider2D>();
        return part;
    }

    static GameObject Terrain(string name)
    {
        GameObject piece = Engine.Prefab(name);
        piece.tag = "Terrain";
        piece.AddComponent<Collider2D>();
        // The spawn points are children of the piece, so copying the piece copies them too, and
        // Instantiate points each copy's TablicaSpawnerow at the copy's own points.
        piece.AddComponent<TerrainDuplicate>().TablicaSpawnerow = SpawnPoints(piece);
        return piece;
    }

    /// <summary>Four spawn points on the piece, 10 apart, 1 above it.</summary>
    static Transform[] SpawnPoints(GameObject piece)
    {
        Transform[] points = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            points[i] = new GameObject("Spawn" + (i + 1)).transform;
            // For example, with i = 2 and the piece at x 40, the point goes to x 45, y 1.
            points[i].position = piece.transform.position + new Vector3(-15 + 10 * i, 1, 0);
            // Parenting after positioning is fine because the parent setter keeps the world
            // position, which leaves a local offset of (-15 + 10 * i, 1, 0).
            points[i].parent = piece.transform;
        }
        return points;
    }
}
