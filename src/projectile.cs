/*
 * An enemy shot that flies at speed toward where the player stood when it spawned and bursts with
 * an impact effect on arrival. Hitting the player deals damage through HealthManager, plays the
 * player's AudioSource and starts the player's knockback away from the projectile's side.
 */
using UnityEngine;

public class projectile : MonoBehaviour
{

    public float speed;
    private Transform player;
    private Vector2 target;

    public Rigidbody2D rb;

    public GameObject impactEffect;
    public int damageToGive;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        // The target is captured once, so the shot does not follow a moving player.
        target = new Vector2(player.position.x, player.position.y);

        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = Vector2.MoveTowards(transform.position, target, speed * Time.deltaTime);

        // MoveTowards lands exactly on the target once the target is within one step, so an exact
        // comparison ends the flight.
        if (transform.position.x == target.x)
        {
            if (transform.position.y == target.y)
            {
                Instantiate(impactEffect, transform.position, transform.rotation);
                DestroyProjectile();
            }
        }
    }

    void DestroyProjectile()
    {
        Destroy(gameObject);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            HealthManager.HurtPlayer(damageToGive);

            other.GetComponent<AudioSource>().Play();

            PlayerController playerController = other.GetComponent<PlayerController>();

            playerController.knockBackCount = playerController.knockBackLength;

            // If the player is left of the shot, the shot came from the right, so PlayerController
            // pushes the player left.
            if (other.transform.position.x < transform.position.x)
            {
                playerController.knockBackFromRight = true;
            }
            else
                playerController.knockBackFromRight = false;

            DestroyProjectile();

            Instantiate(impactEffect, transform.position, transform.rotation);

        }
    }
}
