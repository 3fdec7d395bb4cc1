/*
 * Drives a pooled Teren piece while it is active. Each frame it compares its x with the
 * Bunny-tagged object: once Bunny is within 5 units of its origin or past it, it places one random
 * Teren piece 40 units further along x; while it is 40 or more units ahead, it spawns one batch of
 * up to four random zombies at its spawn points; once it is 30 or more units behind, it
 * deactivates itself, returning to the pool. OnEnable clears both once-per-activation flags so a
 * reused piece acts anew.
 */
using UnityEngine;

public class TerrainDuplicate : MonoBehaviour
{
    GameObject Bunny;
    bool AlreadySpawned = false;
    bool ZombieAlreadySpawned = false;

    public Transform[] TablicaSpawnerow;

    private void OnEnable()
    {
        AlreadySpawned = false;
        ZombieAlreadySpawned = false;
    }

    /// <summary>
    /// Start runs once per component, not per activation, so a reused piece keeps the Bunny found
    /// here.
    /// </summary>
    void Start()
    {
        Bunny = GameObject.FindGameObjectWithTag("Bunny");
    }

    void Update()
    {
        // Negative when the piece's origin is behind Bunny on x: piece at 100 and Bunny at 103
        // give -3.
        float odleglodscX = this.transform.position.x - Bunny.transform.position.x;

        // SetActive(false) does not end this call, so the checks below still run in the same
        // Update.
        if (odleglodscX <= -30)
        {
            this.gameObject.SetActive(false);
        }

        // The flag is left unset when the pool has no free piece, so Update tries again next frame,
        // as TerenStartowy does.
        if (odleglodscX < 5f && AlreadySpawned == false)
        {
            // 1 to 5, one value per Teren pool, as in TerenStartowy.
            int los = Random.Range(1, 6);
            switch(los)
            {
                case 1:
                    GameObject go = PoolerScript.Instance.SpawnujTeren1();
                    if (go == null) return;
                    // Chains the level: a piece at x 80 with Bunny at 76 gives a distance of 4,
                    // under 5, so the next piece goes to x 120.
                    go.transform.position = new Vector3(this.transform.position.x + 40f, this.transform.position.y, this.transform.position.z);
                    go.transform.rotation = this.transform.rotation;
                    go.SetActive(true);
                    break;
                case 2:
                    GameObject go1 = PoolerScript.Instance.SpawnujTeren2();
                    if (go1 == null) return;
                    go1.transform.position = new Vector3(this.transform.position.x + 40f, this.transform.position.y, this.transform.position.z);
                    go1.transform.rotation = this.transform.rotation;
                    go1.SetActive(true);
                    break;
                case 3:
                    GameObject go2 = PoolerScript.Instance.SpawnujTeren3();
                    if (go2 == null) return;
                    go2.transform.position = new Vector3(this.transform.position.x + 40f, this.transform.position.y, this.transform.position.z);
                    go2.transform.rotation = this.transform.rotation;
                    go2.SetActive(true);
                    break;
                case 4:
                    GameObject go3 = PoolerScript.Instance.SpawnujTeren4();
                    if (go3 == null) return;
                    go3.transform.position = new Vector3(this.transform.position.x + 40f, this.transform.position.y, this.transform.position.z);
                    go3.transform.rotation = this.transform.rotation;
                    go3.SetActive(true);
                    break;
                case 5:
                    GameObject go4 = PoolerScript.Instance.SpawnujTeren5();
                    if (go4 == null) return;
                    go4.transform.position = new Vector3(this.transform.position.x + 40f, this.transform.position.y, this.transform.position.z);
                    go4.transform.rotation = this.transform.rotation;
                    go4.SetActive(true);
                    break;
                default:
                    break;
            }

            AlreadySpawned = true;
        }

        // In that example the new piece starts at 120 − 76 = 44 and spawns its zombies on its
        // first Update; had Bunny been at 81 when it was placed, its distance would start at 39,
        // below this threshold.
        if (odleglodscX >= 40f)
        {
            SpawnZombies();
        }
    }

    void SpawnZombies()
    {
        // Four attempts, each with its own type draw; the three cases of the outer draw run the
        // same loop, so the outcome does not depend on los.
        int ilosc = 4;

        if (ZombieAlreadySpawned == false)
        {
            int los = Random.Range(1, 4);
            switch (los)
            {
                case 1:
                    for (int i = 0; i < ilosc; i++)
                    {
                        SpawnZombieNr(Random.Range(1, 4));
                    }
                    break;
                case 2:
                    for (int i = 0; i < ilosc; i++)
                    {
                        SpawnZombieNr(Random.Range(1, 4));
                    }
                    break;
                case 3:
                    for (int i = 0; i < ilosc; i++)
                    {
                        SpawnZombieNr(Random.Range(1, 4));
                    }
                    break;
                default:
                    break;
            }

            // Set even if some requests got null, so a piece can end up with fewer than four
            // zombies and no retry.
            ZombieAlreadySpawned = true;
        }
    }

    /// <summary>
    /// Znr outside 1 to 3 spawns nothing; the spawn point is picked uniformly from
    /// TablicaSpawnerow, which must not be empty, and two zombies may share a point.
    /// </summary>
    void SpawnZombieNr(int Znr)
    {
        switch (Znr)
        {
            case 1:
                GameObject go = PoolerScript.Instance.SpawnujZombie1();
                if (go == null) return;
                go.transform.position = TablicaSpawnerow[Random.Range(0, TablicaSpawnerow.Length)].transform.position;
                go.transform.rotation = this.transform.rotation;
                go.SetActive(true);
                break;
            case 2:
                GameObject go1 = PoolerScript.Instance.SpawnujZombie2();
                if (go1 == null) return;
                go1.transform.position = TablicaSpawnerow[Random.Range(0, TablicaSpawnerow.Length)].transform.position;
                go1.transform.rotation = this.transform.rotation;
                go1.SetActive(true);
                break;
            case 3:
                GameObject go2 = PoolerScript.Instance.SpawnujZombie3();
                if (go2 == null) return;
                go2.transform.position = TablicaSpawnerow[Random.Range(0, TablicaSpawnerow.Length)].transform.position;
                go2.transform.rotation = this.transform.rotation;
                go2.SetActive(true);
                break;
            default:
                break;
        }
    }
}
