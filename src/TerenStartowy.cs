/*
 * Sets up the opening stretch of the level. Start puts a randomly chosen zombie type from the pool
 * at each of the first four TablicaSpawnerow points, and Update then asks the pool for one random
 * Teren piece to place 40 units to the right of this object, trying each frame until one is
 * obtained. Reset clears that done flag and spawns a fresh set of zombies, so the following frames
 * place another piece. All objects come through PoolerScript.Instance, so the pooler's Awake must
 * have run first.
 */
using UnityEngine;


public class TerenStartowy : MonoBehaviour
{
    /// <summary>
    /// Lets other code call Reset without a direct reference; null until Awake runs.
    /// </summary>
    public static TerenStartowy Instance;

    GameObject Bunny;
    /// <summary>
    /// True once a Teren piece has been placed; only Reset sets it back to false, so at most one
    /// piece is placed per Start or Reset.
    /// </summary>
    bool AlreadySpawnedTerrain = false;

    public Transform Spawn1;
    public Transform Spawn2;
    public Transform Spawn3;
    public Transform Spawn4;

    /// <summary>
    /// SpawnZombieStartowe reads indices 0 to 3, so this array needs at least four entries or it
    /// throws IndexOutOfRangeException.
    /// </summary>
    public Transform[] TablicaSpawnerow;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Runs after the Awake calls of objects in the scene at load, so PoolerScript.Instance and its
    /// pools are ready when both objects start in the scene.
    /// </summary>
    void Start()
    {
        SpawnZombieStartowe();
    }

    void Update()
    {
        if (AlreadySpawnedTerrain == false)
        {
            // Random.Range with int arguments excludes the maximum, so los is 1 to 5, one value
            // per Teren pool, and the default branch is never taken.
            int los = Random.Range(1, 6);
            switch (los)
            {
                case 1:
                    GameObject go = PoolerScript.Instance.SpawnujTeren1();
                    // Returns without setting the flag, so the next frame rolls a new kind; the
                    // attempt repeats until some chosen pool has a free piece.
                    if (go == null) return;
                    // Only x is shifted: with this object at x 0, the piece goes to x 40 with the
                    // same y, z and rotation.
                    go.transform.position = new Vector3(this.transform.position.x + 40f, this.transform.position.y, this.transform.position.z);
                    go.transform.rotation = this.transform.rotation;
                    go.SetActive(true);
                    AlreadySpawnedTerrain = true;
                    break;
                case 2:
                    GameObject go1 = PoolerScript.Instance.SpawnujTeren2();
                    if (go1 == null) return;
                    go1.transform.position = new Vector3(this.transform.position.x + 40f, this.transform.position.y, this.transform.position.z);
                    go1.transform.rotation = this.transform.rotation;
                    go1.SetActive(true);
                    AlreadySpawnedTerrain = true;
                    break;
                case 3:
                    GameObject go2 = PoolerScript.Instance.SpawnujTeren3();
                    if (go2 == null) return;
                    go2.transform.position = new Vector3(this.transform.position.x + 40f, this.transform.position.y, this.transform.position.z);
                    go2.transform.rotation = this.transform.rotation;
                    go2.SetActive(true);
                    AlreadySpawnedTerrain = true;
                    break;
                case 4:
                    GameObject go3 = PoolerScript.Instance.SpawnujTeren4();
                    if (go3 == null) return;
                    go3.transform.position = new Vector3(this.transform.position.x + 40f, this.transform.position.y, this.transform.position.z);
                    go3.transform.rotation = this.transform.rotation;
                    go3.SetActive(true);
                    AlreadySpawnedTerrain = true;
                    break;
                case 5:
                    GameObject go4 = PoolerScript.Instance.SpawnujTeren5();
                    if (go4 == null) return;
                    go4.transform.position = new Vector3(this.transform.position.x + 40f, this.transform.position.y, this.transform.position.z);
                    go4.transform.rotation = this.transform.rotation;
                    go4.SetActive(true);
                    AlreadySpawnedTerrain = true;
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Clears the flag so Update places a new piece, and spawns another zombie set at once. Unity
    /// also invokes a method with this name in the Editor when the component is added or reset.
    /// </summary>
    public void Reset()
    {
        AlreadySpawnedTerrain = false;
        SpawnZombieStartowe();
    }

    void SpawnZombieStartowe()
    {
        // Four independent draws from 1 to 3 pick Zombie1, Zombie2 or Zombie3 for spawn points 0,
        // 1, 2 and 3 in turn, so two points can get the same type.
        int los = Random.Range(1, 4);
        switch (los)
        {
            case 1:
                GameObject go = PoolerScript.Instance.SpawnujZombie1();
                // Unlike Update, a null result only skips this point with break and is never
                // retried, so fewer than four zombies can appear.
                if (go == null) break;
                go.transform.position = TablicaSpawnerow[0].position;
                // Zombies take this object's rotation, not the spawn point's.
                go.transform.rotation = this.transform.rotation;
                go.SetActive(true);
                break;
            case 2:
                GameObject go1 = PoolerScript.Instance.SpawnujZombie2();
                if (go1 == null) break;
                go1.transform.position = TablicaSpawnerow[0].position;
                go1.transform.rotation = this.transform.rotation;
                go1.SetActive(true);
                break;
            case 3:
                GameObject go2 = PoolerScript.Instance.SpawnujZombie3();
                if (go2 == null) break;
                go2.transform.position = TablicaSpawnerow[0].position;
                go2.transform.rotation = this.transform.rotation;
                go2.SetActive(true);
                break;
            default:
                break;
        }

        // Each request comes after the previous point's clone was activated, so the pool does not
        // hand the same clone out twice.
        int los1 = Random.Range(1, 4);
        switch (los1)
        {
            case 1:
                GameObject go3 = PoolerScript.Instance.SpawnujZombie1();
                if (go3 == null) break;
                go3.transform.position = TablicaSpawnerow[1].position;
                go3.transform.rotation = this.transform.rotation;
                go3.SetActive(true);
                break;
            case 2:
                GameObject go4 = PoolerScript.Instance.SpawnujZombie2();
                if (go4 == null) break;
                go4.transform.position = TablicaSpawnerow[1].position;
                go4.transform.rotation = this.transform.rotation;
                go4.SetActive(true);
                break;
            case 3:
                GameObject go5 = PoolerScript.Instance.SpawnujZombie3();
                if (go5 == null) break;
                go5.transform.position = TablicaSpawnerow[1].position;
                go5.transform.rotation = this.transform.rotation;
                go5.SetActive(true);
                break;
            default:
                break;
        }

        // With a zombie pool of one clone, a second roll of that type gets null and this point
        // stays empty.
        int los2 = Random.Range(1, 4);
        switch (los2)
        {
            case 1:
                GameObject go6 = PoolerScript.Instance.SpawnujZombie1();
                if (go6 == null) break;
                go6.transform.position = TablicaSpawnerow[2].position;
                go6.transform.rotation = this.transform.rotation;
                go6.SetActive(true);
                break;
            case 2:
                GameObject go7 = PoolerScript.Instance.SpawnujZombie2();
                if (go7 == null) break;
                go7.transform.position = TablicaSpawnerow[2].position;
                go7.transform.rotation = this.transform.rotation;
                go7.SetActive(true);
                break;
            case 3:
                GameObject go8 = PoolerScript.Instance.SpawnujZombie3();
                if (go8 == null) break;
                go8.transform.position = TablicaSpawnerow[2].position;
                go8.transform.rotation = this.transform.rotation;
                go8.SetActive(true);
                break;
            default:
                break;
        }

        // Last draw, using spawn point 3, the highest index read from TablicaSpawnerow.
        int los3 = Random.Range(1, 4);
        switch (los3)
        {
            case 1:
                GameObject go9 = PoolerScript.Instance.SpawnujZombie1();
                if (go9 == null) break;
                go9.transform.position = TablicaSpawnerow[3].position;
                go9.transform.rotation = this.transform.rotation;
                go9.SetActive(true);
                break;
            case 2:
                GameObject go10 = PoolerScript.Instance.SpawnujZombie2();
                if (go10 == null) break;
                go10.transform.position = TablicaSpawnerow[3].position;
                go10.transform.rotation = this.transform.rotation;
                go10.SetActive(true);
                break;
            case 3:
                GameObject go11 = PoolerScript.Instance.SpawnujZombie3();
                if (go11 == null) break;
                go11.transform.position = TablicaSpawnerow[3].position;
                go11.transform.rotation = this.transform.rotation;
                go11.SetActive(true);
                break;
            default:
                break;
        }

    }
}
