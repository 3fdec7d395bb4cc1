/*
 * Waits until the pool has a free Zombie1, places it at this object's position and rotation, then
 * disables itself, spawning one per activation.
 */
using UnityEngine;

public class Spawner : MonoBehaviour
{

    void Start()
    {
        
    }

    void Update()
    {
        SpawnujZombie1();
    }

    void SpawnujZombie1()
    {
        GameObject go = PoolerScript.Instance.SpawnujZombie1();
        if (go == null) return;
        go.transform.position = this.transform.position;
        go.transform.rotation = this.transform.rotation;
        go.SetActive(true);
        this.gameObject.SetActive(false);
    }
}
