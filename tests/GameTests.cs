/*
 * Tests the game against the scene that GameScene builds, driving it the way Program does. Each
 * test makes a scene, runs Engine.Frame in fixed 0.02-second steps, and sends trigger messages by
 * hand in place of physics. The engine's object list, the Social and AndroidJavaObject records and
 * the environment variables are all static and shared, so the tests must run one at a time.
 * Zombies are matched to spawn points by exact position.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The game's tests, on the scene that the example builds.</summary>
public class GameTests
{
    /// <summary>A new scene with its own save folder and empty service records.</summary>
    static GameScene NewScene()
    {
        // A fresh random folder means each test starts with no save file, and no earlier test's
        // save can be loaded into it.
        Environment.SetEnvironmentVariable("STANDIN_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
        // These records only ever grow, so they are emptied before each scene to keep earlier
        // tests' reports out of the assertions.
        Social.Achievements.Clear();
        Social.Scores.Clear();
        AndroidJavaObject.ClassNames.Clear();
        return new GameScene();
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame(0.02f);
    }

    /// <summary>
    /// This relies on a placed zombie taking the point's position exactly, since any offset would
    /// make it go unfound.
    /// </summary>
    static GameObject[] ZombiesAt(Transform point) =>
        GameObject.FindGameObjectsWithTag("Zombie").Where(z => z.transform.position.Equals(point.position)).ToArray();

    static int ZombiesOn(Transform[] points) => GameObject.FindGameObjectsWithTag("Zombie")
        .Count(z => points.Any(p => p.position.Equals(z.transform.position)));

    /// <summary>
    /// Single throws if no piece, or more than one, sits at x. The starting terrain has no
    /// TerrainDuplicate, so it is filtered out as null.
    /// </summary>
    static TerrainDuplicate PieceAt(float x) => GameObject.FindGameObjectsWithTag("Terrain")
        .Select(t => t.GetComponent<TerrainDuplicate>()).Single(t => t != null && t.transform.position.x == x);

    [Fact]
    public void Start_places_the_first_piece_and_zombies_and_the_terrain_goes_on()
    {
        GameScene scene = NewScene();
        // The first frame runs Start and Update for scripts already in the scene, while objects
        // made during that frame are left out of its script list. A second frame is therefore
        // needed for their Start and Update.
        Frames(2);
        Assert.Equal("GoogleConnectSuccess", scene.GoogleConnect.GetComponent<Image>().sprite.name);
        Assert.Equal(new[] { "com.example.googleplayplugin.playbanerad" }, AndroidJavaObject.ClassNames);
        Assert.All(scene.Teren.TablicaSpawnerow, point => Assert.Single(ZombiesAt(point)));

        TerrainDuplicate first = PieceAt(40);
        Assert.Equal(4, ZombiesOn(first.TablicaSpawnerow));

        scene.Bunny.transform.position = new Vector3(36, 1, 0);
        Frames(2);
        Assert.Equal(4, ZombiesOn(PieceAt(80).TablicaSpawnerow));

        scene.Bunny.transform.position = new Vector3(70, 1, 0);
        Frames(1);
        Assert.False(first.gameObject.activeSelf);
    }

    [Fact]
    public void Bunny_hitting_a_zombie_counts_it_and_puts_a_death_effect_there()
    {
        GameScene scene = NewScene();
        Frames(2);
        GameObject zombie = GameObject.FindGameObjectsWithTag("Zombie").First();
        Vector3 at = zombie.transform.position;
        // The death spawner is taken out of the pool but left inactive, so it is still the free
        // one that the zombie's death is expected to use.
        GameObject deathSpawner = scene.Pooler.SpawnujZombieDeathSpawner();

        // Contact with terrain must neither kill the zombie nor place the effect.
        zombie.SendMessage("OnTriggerEnter2D", scene.Teren.GetComponent<Collider2D>());
        Assert.True(zombie.activeSelf);
        Assert.False(deathSpawner.activeSelf);

        zombie.SendMessage("OnTriggerEnter2D", scene.Bunny.GetComponent<Collider2D>());
        Assert.Equal(1, scene.Bunny.MAXZOMBIEAllTimeBJ);
        Assert.False(zombie.activeSelf);
        Assert.True(deathSpawner.activeSelf);
        Assert.Equal(at, deathSpawner.transform.position);

        GameObject other = GameObject.FindGameObjectsWithTag("Zombie").First();
        // Every free death spawner is activated until the pool gives null, to check that a kill
        // still counts when no effect is left.
        for (GameObject go; (go = scene.Pooler.SpawnujZombieDeathSpawner()) != null;) go.SetActive(true);
        other.SendMessage("OnTriggerEnter2D", scene.Bunny.GetComponent<Collider2D>());
        Assert.Equal(2, scene.Bunny.MAXZOMBIEAllTimeBJ);
        Assert.False(other.activeSelf);

        float facing = zombie.transform.localScale.x;
        zombie.SetActive(true);
        Assert.Equal(-facing, zombie.transform.localScale.x);
        // The zombie is moved 30 ahead of the bunny to check that it is deactivated once the bunny
        // has gone that far past it.
        scene.Bunny.transform.position = at + new Vector3(30, 0, 0);
        Frames(1);
        Assert.False(zombie.activeSelf);
    }

    [Fact]
    public void Landing_keeps_the_best_results_and_saves_them_for_the_next_start()
    {
        GameScene scene = NewScene();
        Frames(1);
        BunnyJump bunny = scene.Bunny;
        Collider2D ground = scene.Teren.GetComponent<Collider2D>();
        bunny.ZombieHit();
        bunny.ZombieHit();
        bunny.transform.position = new Vector3(0, 1, 0);
        bunny.gameObject.SendMessage("OnTriggerExit2D", ground);
        bunny.transform.position = new Vector3(15, 1, 0);
        bunny.gameObject.SendMessage("OnTriggerEnter2D", ground);
        bunny.ZombieHit();
        // Worked through: Start gives StartX -10 and GamesPlayed 0 + 1 = 1. The two hits make the
        // zombie count, the combo and the all-time count 2 each. Take-off at 0 and landing at 15
        // give a flight of 15 and a distance of 25, reset the combo and save. The third hit then
        // raises the zombie count and the all-time count to 3, with the combo at 1.
        Assert.Equal((25f, 15f, 3, 2, 3, 1), (bunny.MAXdistanceBJ, bunny.MAXflyBJ, bunny.MAXzombieBJ, bunny.MAXcomboBJ, bunny.MAXZOMBIEAllTimeBJ, bunny.GamesPlayedBJ));

        string file = Application.persistentDataPath + "/SaveData.ifs";
        GameData saved = JsonUtility.FromJson<GameData>(File.ReadAllText(file));
        // The file still shows 2 zombies because the third hit came after the last landing's save.
        Assert.Equal((25f, 15f, 2, 2, 2, 1), (saved.MAXdistance, saved.MAXfly, saved.MAXzombie, saved.MAXcombo, saved.MAXZOMBIEAllTime, saved.GamesPlayed));

        // No NewScene here, so the same save folder is kept and the next start is expected to load
        // 25 and 15, with GamesPlayed 1 + 1 = 2.
        bunny = new GameScene().Bunny;
        Frames(1);
        Assert.Equal((25f, 15f, 2, 2), (bunny.MAXdistanceBJ, bunny.MAXflyBJ, bunny.MAXzombieBJ, bunny.GamesPlayedBJ));

        // With an unreadable save, the start is expected to fall back to empty results, with
        // GamesPlayed counting only this game.
        File.WriteAllText(file, "{ not json");
        bunny = new GameScene().Bunny;
        Frames(1);
        Assert.Equal((0f, 1), (bunny.MAXdistanceBJ, bunny.GamesPlayedBJ));
    }

    [Fact]
    public void Achievements_are_reported_at_their_thresholds_and_the_scores_posted()
    {
        GameScene scene = NewScene();
        Frames(1);
        string[] firsts = { "ACHIEVEMENT_ID_DIST_1", "ACHIEVEMENT_ID_FDIST_1", "ACHIEVEMENT_ID_ZKILL_1", "ACHIEVEMENT_ID_ZCOMB_1" };
        BunnyJump bunny = scene.Bunny;
        (bunny.MAXdistanceBJ, bunny.MAXflyBJ, bunny.MAXzombieBJ, bunny.MAXcomboBJ, bunny.MAXZOMBIEAllTimeBJ) = (49.9f, 29.9f, 4, 1, 7);
        scene.Achievements.Check_All_Achievements();
        Assert.Equal(new[] { "ACHIEVEMENT_ID_FIRST_TIME" }, Social.Achievements.Select(a => a.id));
        Assert.Equal(new[] { ("LEADERBOARD_ID_DISTANCE", 49L), ("LEADERBOARD_ID_FLIGHT_DISTANCE", 29L), ("LEADERBOARD_ID_ZOMBIE_KILL", 4L), ("LEADERBOARD_ID_ZOMBIE_COMBO", 1L), ("LEADERBOARD_ID_ZOMBIE_KILL_ALL_TIME", 7L) }, Social.Scores);

        (bunny.MAXdistanceBJ, bunny.MAXflyBJ, bunny.MAXzombieBJ, bunny.MAXcomboBJ) = (50, 30, 5, 2);
        Social.Achievements.Clear();
        scene.Achievements.Check_All_Achievements();
        Assert.Equal(firsts, Social.Achievements.Select(a => a.id).Intersect(firsts));
        Assert.Equal(5, Social.Achievements.Count);
    }

    [Fact]
    public void Menu_buttons_report_their_achievements_and_sign_in_shows_its_result()
    {
        GameScene scene = NewScene();
        Frames(1);
        scene.Achievements.ShowAchievements();
        scene.Achievements.ShowLeaderboard();
        scene.Achievements.MusicClick();
        scene.Achievements.SoundClick();
        Assert.Equal(new[] { "ACHIEVEMENT_ID_ACH_CLICK", "ACHIEVEMENT_ID_SCORE_CLICK", "ACHIEVEMENT_ID_NO_MUSIC", "ACHIEVEMENT_ID_NO_SOUND" }, Social.Achievements.Select(a => a.id));

        // Authenticate reads this variable at call time, so it is cleared straight away to let
        // later tests sign in.
        Environment.SetEnvironmentVariable("STANDIN_SIGN_IN_FAILS", "1");
        scene.Achievements.ConnectGoogle();
        Environment.SetEnvironmentVariable("STANDIN_SIGN_IN_FAILS", null);
        Assert.Equal("GoogleConnectFailed", scene.GoogleConnect.GetComponent<Image>().sprite.name);
        Assert.True(scene.GoogleConnect.activeSelf);
    }

    [Fact]
    public void Pools_hand_out_only_inactive_items_and_null_when_exhausted()
    {
        GameScene scene = NewScene();
        // The pool size is set before the first frame, since the pooler fills its pools in its own
        // start-up.
        scene.Pooler.IloscZombiePart2 = 0;
        Frames(1);
        GameObject[] taken = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            taken[i] = scene.Pooler.SpawnujZombiePart1();
            taken[i].SetActive(true);
        }
        Assert.Equal(3, taken.Distinct().Count());
        Assert.Null(scene.Pooler.SpawnujZombiePart1());
        taken[1].SetActive(false);
        // A part that is deactivated goes back to its pool and is handed out again.
        Assert.Same(taken[1], scene.Pooler.SpawnujZombiePart1());
        Assert.Null(scene.Pooler.SpawnujZombiePart2());
    }

    [Fact]
    public void Reset_places_a_new_next_piece_and_fresh_starting_zombies()
    {
        GameScene scene = NewScene();
        Frames(2);
        foreach (GameObject go in GameObject.FindGameObjectsWithTag("Zombie").Concat(GameObject.FindGameObjectsWithTag("Terrain")))
            if (go != scene.Teren.gameObject) go.SetActive(false);

        scene.Teren.Reset();
        Frames(1);
        Assert.Equal(4, ZombiesOn(scene.Teren.TablicaSpawnerow));
        Assert.NotNull(PieceAt(40));
    }

    [Fact]
    public void Death_effect_throws_five_parts_that_fade_out_or_stop_on_terrain()
    {
        GameScene scene = NewScene();
        Frames(2);
        GameObject zombie = GameObject.FindGameObjectsWithTag("Zombie").First();
        GameObject deathSpawner = scene.Pooler.SpawnujZombieDeathSpawner();
        // These parts are taken out but left inactive, so the death effect, as the first free
        // parts, is expected to use these very objects.
        GameObject[] parts = { scene.Pooler.SpawnujZombiePart1(), scene.Pooler.SpawnujZombiePart2(), scene.Pooler.SpawnujZombiePart3(), scene.Pooler.SpawnujZombiePart4(), scene.Pooler.SpawnujZombiePart5() };
        zombie.SendMessage("OnTriggerEnter2D", scene.Bunny.GetComponent<Collider2D>());
        Frames(1);
        Assert.False(deathSpawner.activeSelf);
        Assert.All(parts, part => Assert.Equal((true, zombie.transform.position), (part.activeSelf, part.transform.position)));

        parts[0].SendMessage("OnTriggerEnter2D", scene.Teren.GetComponent<Collider2D>());
        Assert.True(parts[0].GetComponent<Rigidbody2D>().isKinematic);
        // 95 frames is 1.9 seconds, by which the parts should still be fully opaque. After 65 more
        // frames, 3.2 seconds in all, every part should be gone.
        Frames(95);
        Assert.All(parts, part => Assert.Equal(1, part.GetComponent<SpriteRenderer>().color.a));
        Frames(65);
        Assert.All(parts, part => Assert.False(part.activeSelf));
    }

    [Fact]
    public void Spawner_places_a_zombie_and_deactivates_or_waits_for_a_free_one()
    {
        GameScene scene = NewScene();
        Frames(1);
        Assert.False(scene.Spawner.gameObject.activeSelf);
        Assert.Single(ZombiesAt(scene.Spawner.transform));

        scene = NewScene();
        // With the first zombie type's pool empty, the spawner is expected to stay active and
        // wait.
        scene.Pooler.IloscZombie1 = 0;
        Frames(2);
        Assert.True(scene.Spawner.gameObject.activeSelf);
    }

    [Fact]
    public void Starting_zombies_skip_only_the_spawn_point_whose_pool_is_empty()
    {
        // A seed whose four rolls are type 1 first, then the other types.
        int seed = Enumerable.Range(0, 1000).First(s =>
        {
            UnityEngine.Random.InitState(s);
            // Range(1, 4) gives 1 to 3. The search looks through seeds 0 to 999 for one whose
            // first four rolls are 1, 2, 3 and 2.
            return Enumerable.Range(0, 4).Select(_ => UnityEngine.Random.Range(1, 4)).SequenceEqual(new[] { 1, 2, 3, 2 });
        });
        GameScene scene = NewScene();
        scene.Pooler.IloscZombie1 = 0;
        // Reseeding just before the first frame makes the starting terrain's four rolls the ones
        // the search found.
        UnityEngine.Random.InitState(seed);
        Frames(1);
        Transform[] points = scene.Teren.TablicaSpawnerow;
        // Point 0 rolled type 1, whose pool was set to zero, so it alone stays empty.
        Assert.Empty(ZombiesAt(points[0]));
        Assert.All(points.Skip(1), point => Assert.Single(ZombiesAt(point)));
    }
}
