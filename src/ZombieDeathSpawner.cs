using UnityEngine;

/// <summary>
/// The death effect, placed by ZombieScript where a zombie dies. It takes one free part from each
/// of the five body-part pools, puts it at its own place, then deactivates itself and so goes back
/// to its pool. A part whose pool is empty is left out.
/// </summary>
public class ZombieDeathSpawner : MonoBehaviour
{
    void Update()
    {
        SpawnujZombiePart(PoolerScript.Instance.SpawnujZombiePart1());
        SpawnujZombiePart(PoolerScript.Instance.SpawnujZombiePart2());
        SpawnujZombiePart(PoolerScript.Instance.SpawnujZombiePart3());
        SpawnujZombiePart(PoolerScript.Instance.SpawnujZombiePart4());
        SpawnujZombiePart(PoolerScript.Instance.SpawnujZombiePart5());
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Moves a pooled body part here and activates it, as Spawner does with a zombie.
    /// </summary>
    void SpawnujZombiePart(GameObject go)
    {
        if (go == null) return;
        go.transform.position = this.transform.position;
        go.transform.rotation = this.transform.rotation;
        go.SetActive(true);
    }
}
