/*
 * Holds one GameData record and persists it as JSON in SaveData.ifs under
 * Application.persistentDataPath; Awake loads it and Save replaces the whole file.
 */
using UnityEngine;
using System.IO;

public class SaverLoader : MonoBehaviour
{
    public static SaverLoader Instance;
    public GameData CurrentSaveData;

    void Awake()
    {
        Instance = this;
        Load();
    }

    void Start()
    {
        
    }

    public void Save()
    {
        File.WriteAllText(Application.persistentDataPath + "/SaveData.ifs", JsonUtility.ToJson(CurrentSaveData));
    }

    public void Load()
    {
        if (File.Exists(Application.persistentDataPath + "/SaveData.ifs"))
        {
            string json = File.ReadAllText(Application.persistentDataPath + "/SaveData.ifs");
            // Invalid JSON makes FromJson throw ArgumentException, which is ignored; then, as when
            // no file exists, CurrentSaveData keeps its inspector value.
            try
            {
                CurrentSaveData = JsonUtility.FromJson<GameData>(json);
            }
            catch (System.ArgumentException)
            {
            }
        }
    }
}

[System.Serializable]
public class GameData
{
    public float MAXdistance;
    public int MAXzombie;
    public int MAXZOMBIEAllTime;
    public int MAXcombo;
    public float MAXfly;
    public int GamesPlayed;
    public bool MusicEnabled;
    public bool SoundEnabled;
}
