using UnityEngine;

/// <summary>
/// Flies to where the player stood when it spawned. It does not home.
/// </summary>
public class EyeBullet : MonoBehaviour
{
    //bulletspeed!
    public float speed;

    //target the player
    private Transform player;
    private Vector2 target; //target's position



    //alwasy going to that position
    public Rigidbody2D rb;

    //impacts
    public GameObject impactEffect;
    public int damageToGive;
    // Start is called before the first frame update
    void Start()
    {
        //finding the player
        player = GameObject.FindGameObjectWithTag("Player").transform;
        // Taken once; later player movement does not change the path.
        target = new Vector2(player.position.x, player.position.y);


        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        //moving the bullet to the target position
        transform.position = Vector2.MoveTowards(transform.position, target, speed * Time.deltaTime);

        //destroying the bullet once it reaches the target position
        if (transform.position.x == target.x)
        {
            if (transform.position.y == target.y)
            {
                //when the bullet reaches it's destination
                Instantiate(impactEffect, transform.position, transform.rotation);
                DestroyProjectile();
            }
        }

    }

    //-------------------------------Separate functions-------------------------------------
    //destroying butlers bullet
    private void DestroyProjectile()
    {

        Destroy(gameObject);

    }

    //causing damage to the player when hit
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            HealthManager.HurtPlayer(damageToGive);
            other.GetComponent<AudioSource>().Play();
            PlayerController player = other.GetComponent<PlayerController>();
            player.knockBackCount = player.knockBackLength;



            // Player left of the bullet means the hit came from the right.
            if (other.transform.position.x < transform.position.x)
            {
                player.knockBackFromRight = true;
            }
            else
            {
                player.knockBackFromRight = false;
            }
            // Destroy is deferred to the end of the frame, so the impact can still spawn at this
            // position.
            DestroyProjectile();
            Instantiate(impactEffect, transform.position, transform.rotation);
        }
    }
}
