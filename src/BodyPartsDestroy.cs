using UnityEngine;

public class BodyPartsDestroy : MonoBehaviour
{
    SpriteRenderer renderer;
    public float TimeToDestroy = 2;
    float Acolor = 1;

    void OnEnable()
    {
        //Negates the effect of the transparency of the sprite which is made in Update
        GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        Acolor = 1;

        //Negates the effect of the non-moving body part when the body part sprite collides with the terrain
        TimeToDestroy = 2;
        GetComponent<Rigidbody2D>().isKinematic = false;
    }

    void Start()
    {

    }
    
    void Update()
    {
        //Once the time is up, the sprite fades out
        if (TimeToDestroy <= 0)
        {
            //When the time is up and the sprite alpha is 0, it disappears
            if (Acolor <= 0)
            {
                gameObject.SetActive(false);
            }

            GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, Acolor);
            Acolor -= Time.deltaTime;
        }
        TimeToDestroy -= Time.deltaTime;
    }

    //Sets the gameobject to static once it hits the ground
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Terrain")
        {
            GetComponent<Rigidbody2D>().isKinematic = true;
        }
    }
}
