/*
 * Damages the Player-tagged object on trigger contact, plays its AudioSource and starts its
 * knockback.
 */
using UnityEngine;

public class HurtOnContact : MonoBehaviour
{
    public int damageToGive;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
       
        
        if (other.CompareTag("Player"))
        {
            HealthManager.HurtPlayer(damageToGive);
            other.GetComponent<AudioSource>().Play();
            PlayerController controller = other.GetComponent<PlayerController>();
            // Loading knockBackCount with knockBackLength starts the PlayerController's knockback.
            controller.knockBackCount = controller.knockBackLength;

            // The side is judged by x alone: a player left of this object counts as hit from the
            // right.
            if (other.transform.position.x < transform.position.x)
            {
                controller.knockBackFromRight = true;
            }
            else
            {
                controller.knockBackFromRight = false;
            }
        }
    }

}
