// The start: does the engine's part and no more. It builds the game's scene, plays it for the
// seconds given, delivers the physics engine's trigger messages, presses the menu's buttons and
// prints the results.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 10;
const float Step = 0.02f, Speed = 10, JumpEvery = 2, Flight = 1;

GameScene scene = new GameScene();
Transform bunny = scene.Bunny.transform;
Collider2D bunnyCollider = scene.Bunny.GetComponent<Collider2D>();
float startX = bunny.position.x;
bool flying = false;
int hits = 0;

for (int frame = 1; frame * Step <= seconds; frame++)
{
    Engine.Frame(Step);

    // The bunny runs right at a steady speed and jumps in a fixed rhythm.
    float x = startX + frame * Step * Speed;
    bool jump = (frame * Step) % JumpEvery >= JumpEvery - Flight;
    bunny.position = new Vector3(x, jump ? 4 : 1, 0);
    if (jump != flying)
    {
        // Take-off and landing, against the terrain piece nearest the bunny.
        Collider2D ground = GameObject.FindGameObjectsWithTag("Terrain")
            .OrderBy(t => Math.Abs(t.transform.position.x - x)).First().GetComponent<Collider2D>();
        bunny.gameObject.SendMessage(jump ? "OnTriggerExit2D" : "OnTriggerEnter2D", ground);
        flying = jump;
    }

    // Every zombie that the bunny reached in this frame.
    foreach (GameObject zombie in GameObject.FindGameObjectsWithTag("Zombie"))
    {
        if (zombie.transform.position.x > x - Step * Speed && zombie.transform.position.x <= x)
        {
            zombie.SendMessage("OnTriggerEnter2D", bunnyCollider);
            hits++;
        }
    }
}

// The menu's buttons, then the restart.
AchievementController.Instance.ShowAchievements();
AchievementController.Instance.ShowLeaderboard();
AchievementController.Instance.MusicClick();
AchievementController.Instance.SoundClick();
TerenStartowy.Instance.Reset();
Engine.Frame(Step);

BunnyJump best = BunnyJump.Instance;
Console.WriteLine($"distance reached: {bunny.position.x - startX:0.0}");
Console.WriteLine($"zombies hit: {hits}");
Console.WriteLine($"best distance: {best.MAXdistanceBJ:0.0}, flight: {best.MAXflyBJ:0.0}, zombies per game: {best.MAXzombieBJ}, combo: {best.MAXcomboBJ}, zombies of all time: {best.MAXZOMBIEAllTimeBJ}, games played: {best.GamesPlayedBJ}");
Console.WriteLine($"Google sign-in: {scene.GoogleConnect.GetComponent<Image>().sprite.name}");
Console.WriteLine($"achievements received: {Social.Achievements.Count}, scores received: {Social.Scores.Count}");
Console.WriteLine($"ad plugin: {string.Join(", ", AndroidJavaObject.ClassNames)}");
string path = Application.persistentDataPath + "/SaveData.ifs";
Console.WriteLine($"save file {path}: {(File.Exists(path) ? File.ReadAllText(path) : "not written")}");
