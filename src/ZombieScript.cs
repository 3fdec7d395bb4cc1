/*
 * Despawns a pooled zombie once it is 30 or more units behind the Bunny-tagged object on x, and on
 * touching that object reports a hit and swaps itself for a pooled death effect.
 */
using UnityEngine;

public class ZombieScript : MonoBehaviour
{
    GameObject Bunny;
    float ScaleX = 0.4f;

    private void OnEnable()
    {
        // The sign flips on every enable, so each activation is mirrored on x relative to the
        // last: 0.4 becomes -0.4, then 0.4 again.
        ScaleX = ScaleX * -1;
        this.transform.localScale = new Vector3(ScaleX, 0.4f, 0.4f);
    }

    void Start()
    {
        Bunny = GameObject.FindGameObjectWithTag("Bunny");
    }

    void Update()
    {
        float odleglodscX = this.transform.position.x - Bunny.transform.position.x;

        if(odleglodscX <= -30)
        {
            this.gameObject.SetActive(false);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Bunny")
        {
            BunnyJump.Instance.ZombieHit();
            GameObject go = PoolerScript.Instance.SpawnujZombieDeathSpawner();
            // If the death-effect pool is empty, the zombie is removed with no effect.
            if (go == null) { this.gameObject.SetActive(false); return; }
            go.transform.position = this.transform.position;
            go.transform.rotation = this.transform.rotation;
            go.SetActive(true);
            this.gameObject.SetActive(false);
        }
    }
}
