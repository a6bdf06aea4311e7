using UnityEngine;

/// <summary>
/// A coin that rises at a steady speed once jumpheight has counted down, which also holds it
/// against gravity, and flies to the object tagged Coinreceiver once coinbounceend reaches zero.
/// </summary>
public class CoinTarget : MonoBehaviour
{
    // Start is called before the first frame update

    public float speed;
    public GameObject coin;
    public Rigidbody2D rb;
    public GameObject coineffect;
    Vector2 coinTarget;
    public Transform coinreceiver;
    public float coinbounceend;
    public float jumpheight;
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        
        coinreceiver = GameObject.FindGameObjectWithTag("Coinreceiver").transform;




    }


    // Update is called once per frame
    void Update()
    {
        coinTarget = new Vector2(coinreceiver.position.x, coinreceiver.position.y);
        coinbounceend -= Time.deltaTime;
        jumpheight -= Time.deltaTime;

        if (jumpheight <= 0)
        {
            // Once jumpheight drops to zero the upward velocity of 3 is reapplied every frame.
            rb.velocity = new Vector2(rb.velocity.x, 3f);
        }

        if (coinbounceend <= 0)
        {
            
            transform.position = Vector2.MoveTowards(transform.position, coinTarget, speed * Time.deltaTime);

            // Exact equality is reached because MoveTowards lands on the target when the step
            // covers the remaining distance.
            if (transform.position.x == coinTarget.x)
            {
                if (transform.position.y == coinTarget.y)
                {
                    // Destroy takes effect at the end of the frame, so the two effects below still
                    // spawn at the coin's position.
                    Destroy(gameObject);
                    Instantiate(coineffect, transform.position, transform.rotation);
                    Instantiate(coineffect, transform.position, transform.rotation);
                }
            }
        }
    }
}
