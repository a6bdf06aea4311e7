/*
 * Swings a separate light object toward an attack point after the player has stayed in this
 * trigger for waitingTime seconds, and pulls it back to a waiting point at returnSpeed once the
 * player leaves. The trigger callbacks only set the move flag; Update does all the timing and
 * movement.
 */
using UnityEngine;

public class LightSpiderGrabber : MonoBehaviour
{
    public Rigidbody2D rb;
    public bool move;

    //spider light ref
    public GameObject spiderLight;

    //speed
    public float attackSpeed;
    public float returnSpeed;

    //Transforms
    public Transform waitingPoint;
    public Transform attackPoint;
    private Vector2 target;

    //wait before grabbing
    public float waitingTime;

    public float waited;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        waited = waitingTime;
        target = new Vector2(attackPoint.position.x, attackPoint.position.y);
    }

    // Update is called once per frame
    void Update()
    {
        //wait before grabbing
        if (move)
        {
            // The delay counts down only while the player is inside and is refilled on exit, so a
            // brief visit followed by leaving restarts the full wait.
            waited -= Time.deltaTime;
        }


        if (move && waited <= 0)
        {
            spiderLight.transform.position = Vector2.MoveTowards(spiderLight.transform.position, attackPoint.position, attackSpeed * Time.deltaTime);

        }
        if (!move)
        {

            waited = waitingTime;
            spiderLight.transform.position = Vector2.MoveTowards(spiderLight.transform.position, waitingPoint.position, returnSpeed * Time.deltaTime);
        }
    }

    //-------------------------------Separate functions-------------------------------------



    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            move = true;

        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            move = false;
        }
    }
}
