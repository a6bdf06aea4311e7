/*
 * Moves a projectile sideways at constant speed, choosing its direction at spawn from the x scale
 * of a Butler found in the scene. On touching the player it deals damage, plays a sound, sets
 * knockback from the side it hit and removes itself with an impact effect. Objects tagged enemy
 * killer also destroy it.
 */
using UnityEngine;

public class EyeBullet2 : MonoBehaviour
{

    //bullet's speed
    public float speed;

    //target the butler
    private Butler butler;

    //keep going in same speed
    public Rigidbody2D rb;

    //impacts
    public GameObject impactEffect;
    public int damageToGive;
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        butler = FindObjectOfType<Butler>();

        // A positive x scale means the butler faces left, so speed is negated and the sprite
        // mirrored; e.g. speed 5 becomes -5.
        if (butler.transform.localScale.x > 0)
        {
            speed = -speed;
            transform.localScale = new Vector3(-1f, 1f, 1f);
        }


    }

    // Update is called once per frame
    void Update()
    {
        // Velocity is reapplied every frame, fixing x while leaving y to physics.
        rb.velocity = new Vector2(speed, rb.velocity.y);

    }

    //-------------------------------Separate functions-------------------------------------
    //trigger based damage to player
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            HealthManager.HurtPlayer(damageToGive);
            other.GetComponent<AudioSource>().Play();
            PlayerController player = other.GetComponent<PlayerController>();
            player.knockBackCount = player.knockBackLength;



            if (other.transform.position.x < transform.position.x)
            {
                player.knockBackFromRight = true;
            }
            else
            {
                player.knockBackFromRight = false;
            }
            DestroyProjectile();
            Instantiate(impactEffect, transform.position, transform.rotation);
        }
        if (other.CompareTag("enemy killer"))
        {
            Instantiate(impactEffect, transform.position, transform.rotation);

            DestroyProjectile();
        }


    }
    //destroying eyeBullet
    private void DestroyProjectile()
    {

        Destroy(gameObject);

    }
}
