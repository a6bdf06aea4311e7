using UnityEngine;

/// <summary>
/// Foot trigger on a child of the player; a stomp damages the enemy and bounces the player.
/// </summary>
public class EnemyStomper : MonoBehaviour
{
    public int damageToGive;
    public float bounceOnEnemy;
    private Rigidbody2D rb;



    // Start is called before the first frame update
    void Start()
    {
        // The Rigidbody is the parent's, so this must sit under the player object.
        rb = transform.parent.GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    //-----------------------------------Seperated functions--------------------------
    //enemy health void triggers for player to kill the enemy
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Enemy")
        {
            // Anything tagged Enemy must carry EnemyHealth, or this line throws.
            other.GetComponent<EnemyHealth>().giveDamage(damageToGive);

            // Replaces the vertical speed rather than adding to it, so the bounce height does not
            // depend on how fast the player fell.
            rb.velocity = new Vector2(rb.velocity.x, bounceOnEnemy);
        }
    }
}
