/*
 * Keeps ready-made copies of each prefab so gameplay can reuse objects instead of creating them.
 * Awake publishes the component through the static Instance and fills fifteen private lists, one
 * per prefab, each with its configured number of disabled clones. Each Spawnuj method scans its
 * list in order and returns the first clone that is not active in the hierarchy, or null when all
 * are in use. Handing out a clone does not activate it: the caller places it and calls
 * SetActive(true), and a clone goes back to the pool simply by being deactivated.
 */
using System.Collections.Generic;
using UnityEngine;

public class PoolerScript : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake and null until then; if two PoolerScript components exist, the last one to
    /// wake wins. Callers use it from Start or Update, which Unity runs after the Awake calls of
    /// objects loaded with the scene.
    /// </summary>
    public static PoolerScript Instance;

    /// <summary>
    /// Each prefab is paired with a private list that only its Inicjalizuj method fills and only
    /// its Spawnuj method reads; the lists stay null until Awake.
    /// </summary>
    public GameObject Zombie1Prefab;
    List<GameObject> ListaZombie1;

    public GameObject Zombie2Prefab;
    List<GameObject> ListaZombie2;

    public GameObject Zombie3Prefab;
    List<GameObject> ListaZombie3;

    public GameObject ZombiePart1Prefab;
    List<GameObject> ListaZombiePart1;

    public GameObject ZombiePart2Prefab;
    List<GameObject> ListaZombiePart2;

    public GameObject ZombiePart3Prefab;
    List<GameObject> ListaZombiePart3;

    public GameObject ZombiePart4Prefab;
    List<GameObject> ListaZombiePart4;

    public GameObject ZombiePart5Prefab;
    List<GameObject> ListaZombiePart5;

    public GameObject ZombieDeathSpawnerPrefab;
    List<GameObject> ListaZombieDeathSpawner;

    public GameObject Teren1Prefab;
    List<GameObject> ListaTeren1;

    public GameObject Teren2Prefab;
    List<GameObject> ListaTeren2;

    public GameObject Teren3Prefab;
    List<GameObject> ListaTeren3;

    public GameObject Teren4Prefab;
    List<GameObject> ListaTeren4;

    public GameObject Teren5Prefab;
    List<GameObject> ListaTeren5;

    public GameObject NieboPrefab;
    List<GameObject> ListaNiebo;

    /// <summary>
    /// Pool sizes, read once when Awake builds the lists, so editing them later neither grows nor
    /// shrinks a pool. A size of zero or below gives an empty list, and the matching Spawnuj then
    /// always returns null. With IloscZombie1 = 10, at most ten Zombie1 objects can be active at
    /// once.
    /// </summary>
    public int IloscZombie1 = 10;
    public int IloscZombie2 = 10;
    public int IloscZombie3 = 10;

    public int IloscZombiePart1 = 3;
    public int IloscZombiePart2 = 3;
    public int IloscZombiePart3 = 3;
    public int IloscZombiePart4 = 3;
    public int IloscZombiePart5 = 3;

    /// <summary>
    /// ZombieScript draws from this pool on each touch of the Bunny-tagged object, so this value
    /// caps how many of those objects are active together.
    /// </summary>
    public int IloscZombieDeathSpawner = 5;

    /// <summary>
    /// These sizes cap how many pieces of each Teren kind are active at once; when the randomly
    /// chosen kind has none free, TerenStartowy and TerrainDuplicate return early and try again on
    /// a later frame.
    /// </summary>
    public int IloscTeren1 = 3;
    public int IloscTeren2 = 3;
    public int IloscTeren3 = 3;
    public int IloscTeren4 = 3;
    public int IloscTeren5 = 3;

    public int IloscNiebo = 3;

    /// <summary>
    /// Pools are built here rather than in Start so they exist before any other script's Start asks
    /// for an object. The Inicjalizuj calls are independent, each touching only its own list; if
    /// one throws, for example on an unassigned prefab field, the pools after it stay null.
    /// </summary>
    void Awake()
    {
        Instance = this;
        InicjalizujZombie1();
        InicjalizujZombie2();
        InicjalizujZombie3();
        InicjalizujZombiePart1();
        InicjalizujZombiePart2();
        InicjalizujZombiePart3();
        InicjalizujZombiePart4();
        InicjalizujZombiePart5();
        InicjalizujZombieDeathSpawner();
        InicjalizujTeren1();
        InicjalizujTeren2();
        InicjalizujTeren3();
        InicjalizujTeren4();
        InicjalizujTeren5();
        InicjalizujNiebo();
    }

    void Start()
    {
        
    }

    /// <summary>
    /// Replaces the list, then instantiates IloscZombie1 clones at the prefab's saved position. If
    /// the prefab is saved active, each clone's Awake and OnEnable run inside Instantiate, before
    /// the SetActive(false) below, so OnEnable logic sees one extra enable per clone.
    /// </summary>
    void InicjalizujZombie1()
    {
        ListaZombie1 = new List<GameObject>();
        for(int j = 0; j < IloscZombie1; j++)
        {
            GameObject go = Instantiate(Zombie1Prefab);
            // Deactivation is what marks a clone as free, since the Spawnuj methods only return
            // inactive objects.
            go.SetActive(false);
            ListaZombie1.Add(go);
        }
    }

    void InicjalizujZombie2()
    {
        ListaZombie2 = new List<GameObject>();
        for (int j = 0; j < IloscZombie2; j++)
        {
            GameObject go = Instantiate(Zombie2Prefab);
            go.SetActive(false);
            ListaZombie2.Add(go);
        }
    }

    void InicjalizujZombie3()
    {
        ListaZombie3 = new List<GameObject>();
        for (int j = 0; j < IloscZombie3; j++)
        {
            GameObject go = Instantiate(Zombie3Prefab);
            go.SetActive(false);
            ListaZombie3.Add(go);
        }
    }

    void InicjalizujZombiePart1()
    {
        ListaZombiePart1 = new List<GameObject>();
        for (int j = 0; j < IloscZombiePart1; j++)
        {
            GameObject go = Instantiate(ZombiePart1Prefab);
            go.SetActive(false);
            ListaZombiePart1.Add(go);
        }
    }

    void InicjalizujZombiePart2()
    {
        ListaZombiePart2 = new List<GameObject>();
        for (int j = 0; j < IloscZombiePart2; j++)
        {
            GameObject go = Instantiate(ZombiePart2Prefab);
            go.SetActive(false);
            ListaZombiePart2.Add(go);
        }
    }

    void InicjalizujZombiePart3()
    {
        ListaZombiePart3 = new List<GameObject>();
        for (int j = 0; j < IloscZombiePart3; j++)
        {
            GameObject go = Instantiate(ZombiePart3Prefab);
            go.SetActive(false);
            ListaZombiePart3.Add(go);
        }
    }

    void InicjalizujZombiePart4()
    {
        ListaZombiePart4 = new List<GameObject>();
        for (int j = 0; j < IloscZombiePart4; j++)
        {
            GameObject go = Instantiate(ZombiePart4Prefab);
            go.SetActive(false);
            ListaZombiePart4.Add(go);
        }
    }

    void InicjalizujZombiePart5()
    {
        ListaZombiePart5 = new List<GameObject>();
        for (int j = 0; j < IloscZombiePart5; j++)
        {
            GameObject go = Instantiate(ZombiePart5Prefab);
            go.SetActive(false);
            ListaZombiePart5.Add(go);
        }
    }

    /// <summary>
    /// Built the same way as the zombie pools; ZombieScript takes these clones when a zombie
    /// touches the Bunny-tagged object.
    /// </summary>
    void InicjalizujZombieDeathSpawner()
    {
        ListaZombieDeathSpawner = new List<GameObject>();
        for (int j = 0; j < IloscZombieDeathSpawner; j++)
        {
            GameObject go = Instantiate(ZombieDeathSpawnerPrefab);
            go.SetActive(false);
            ListaZombieDeathSpawner.Add(go);
        }
    }

    /// <summary>
    /// The five Teren pools are built the same way; each clone keeps the prefab's saved position
    /// until a terrain script moves it.
    /// </summary>
    void InicjalizujTeren1()
    {
        ListaTeren1 = new List<GameObject>();
        for (int j = 0; j < IloscTeren1; j++)
        {
            GameObject go = Instantiate(Teren1Prefab);
            go.SetActive(false);
            ListaTeren1.Add(go);
        }
    }

    void InicjalizujTeren2()
    {
        ListaTeren2 = new List<GameObject>();
        for (int j = 0; j < IloscTeren2; j++)
        {
            GameObject go = Instantiate(Teren2Prefab);
            go.SetActive(false);
            ListaTeren2.Add(go);
        }
    }

    void InicjalizujTeren3()
    {
        ListaTeren3 = new List<GameObject>();
        for (int j = 0; j < IloscTeren3; j++)
        {
            GameObject go = Instantiate(Teren3Prefab);
            go.SetActive(false);
            ListaTeren3.Add(go);
        }
    }

    void InicjalizujTeren4()
    {
        ListaTeren4 = new List<GameObject>();
        for (int j = 0; j < IloscTeren4; j++)
        {
            GameObject go = Instantiate(Teren4Prefab);
            go.SetActive(false);
            ListaTeren4.Add(go);
        }
    }

    void InicjalizujTeren5()
    {
        ListaTeren5 = new List<GameObject>();
        for (int j = 0; j < IloscTeren5; j++)
        {
            GameObject go = Instantiate(Teren5Prefab);
            go.SetActive(false);
            ListaTeren5.Add(go);
        }
    }

    void InicjalizujNiebo()
    {
        ListaNiebo = new List<GameObject>();
        for (int j = 0; j < IloscNiebo; j++)
        {
            GameObject go = Instantiate(NieboPrefab);
            go.SetActive(false);
            ListaNiebo.Add(go);
        }
    }

    /// <summary>
    /// First-fit linear search, so the lowest free index wins: with clones 0, 1 and 3 active, it
    /// returns clone 2. The clone comes back still inactive, so two calls with no activation in
    /// between return the same object; callers must activate it before asking again.
    /// </summary>
    public GameObject SpawnujZombie1()
    {
        for(int j = 0; j < ListaZombie1.Count; j++)
        {
            GameObject go = ListaZombie1[j];
            // Uses activeInHierarchy, so a clone counts as free when it or a parent is inactive;
            // clones are created without a parent, so for them this follows their own active flag
            // unless other code reparents them.
            if(!go.activeInHierarchy)
            {
                return go;
            }
        }
        // Null means every clone is in use or the pool is empty; every caller in this document
        // checks for it before using the result.
        return null;
    }

    /// <summary>
    /// Same search over the Zombie2 pool; TerenStartowy and TerrainDuplicate choose among the three
    /// zombie pools at random.
    /// </summary>
    public GameObject SpawnujZombie2()
    {
        for (int j = 0; j < ListaZombie2.Count; j++)
        {
            GameObject go = ListaZombie2[j];
            if (!go.activeInHierarchy)
            {
                return go;
            }
        }
        return null;
    }

    public GameObject SpawnujZombie3()
    {
        for (int j = 0; j < ListaZombie3.Count; j++)
        {
            GameObject go = ListaZombie3[j];
            if (!go.activeInHierarchy)
            {
                return go;
            }
        }
        return null;
    }

    public GameObject SpawnujZombiePart1()
    {
        for (int j = 0; j < ListaZombiePart1.Count; j++)
        {
            GameObject go = ListaZombiePart1[j];
            if (!go.activeInHierarchy)
            {
                return go;
            }
        }
        return null;
    }

    public GameObject SpawnujZombiePart2()
    {
        for (int j = 0; j < ListaZombiePart2.Count; j++)
        {
            GameObject go = ListaZombiePart2[j];
            if (!go.activeInHierarchy)
            {
                return go;
            }
        }
        return null;
    }

    public GameObject SpawnujZombiePart3()
    {
        for (int j = 0; j < ListaZombiePart3.Count; j++)
        {
            GameObject go = ListaZombiePart3[j];
            if (!go.activeInHierarchy)
            {
                return go;
            }
        }
        return null;
    }

    public GameObject SpawnujZombiePart4()
    {
        for (int j = 0; j < ListaZombiePart4.Count; j++)
        {
            GameObject go = ListaZombiePart4[j];
            if (!go.activeInHierarchy)
            {
                return go;
            }
        }
        return null;
    }

    public GameObject SpawnujZombiePart5()
    {
        for (int j = 0; j < ListaZombiePart5.Count; j++)
        {
            GameObject go = ListaZombiePart5[j];
            if (!go.activeInHierarchy)
            {
                return go;
            }
        }
        return null;
    }

    /// <summary>
    /// With all IloscZombieDeathSpawner clones active this returns null.
    /// </summary>
    public GameObject SpawnujZombieDeathSpawner()
    {
        for (int j = 0; j < ListaZombieDeathSpawner.Count; j++)
        {
            GameObject go = ListaZombieDeathSpawner[j];
            if (!go.activeInHierarchy)
            {
                return go;
            }
        }
        return null;
    }

    /// <summary>
    /// The Teren getters use the same search; their callers roll a new kind on each try, so an
    /// exhausted kind can give way to another on a later frame.
    /// </summary>
    public GameObject SpawnujTeren1()
    {
        for (int j = 0; j < ListaTeren1.Count; j++)
        {
            GameObject go = ListaTeren1[j];
            if (!go.activeInHierarchy)
            {
                return go;
            }
        }
        return null;
    }

    public GameObject SpawnujTeren2()
    {
        for (int j = 0; j < ListaTeren2.Count; j++)
        {
            GameObject go = ListaTeren2[j];
            if (!go.activeInHierarchy)
            {
                return go;
            }
        }
        return null;
    }

    public GameObject SpawnujTeren3()
    {
        for (int j = 0; j < ListaTeren3.Count; j++)
        {
            GameObject go = ListaTeren3[j];
            if (!go.activeInHierarchy)
            {
                return go;
            }
        }
        return null;
    }

    public GameObject SpawnujTeren4()
    {
        for (int j = 0; j < ListaTeren4.Count; j++)
        {
            GameObject go = ListaTeren4[j];
            if (!go.activeInHierarchy)
            {
                return go;
            }
        }
        return null;
    }

    public GameObject SpawnujTeren5()
    {
        for (int j = 0; j < ListaTeren5.Count; j++)
        {
            GameObject go = ListaTeren5[j];
            if (!go.activeInHierarchy)
            {
                return go;
            }
        }
        return null;
    }

    public GameObject SpawnujNiebo()
    {
        for (int j = 0; j < ListaNiebo.Count; j++)
        {
            GameObject go = ListaNiebo[j];
            if (!go.activeInHierarchy)
            {
                return go;
            }
        }
        return null;
    }
}
