using UnityEngine;

/// <summary>
/// Flies back to petrolPosition between attacks and dives at the player when they are in range and
/// the cooldown has run out.
/// </summary>
public class GhostAttck1 : MonoBehaviour
{
   
    public float batPetrolingSpeed;
    public float batAttackSpeed;
    public float attackReturnSpeed;
    public float rotateSpeed;
    public Rigidbody2D rb;

    public float timeBtwAttacks;
    public float startTimeBtwAttacks;

    public bool playerInRange;
    public float playerRange;
    public LayerMask whatIsPlayer;


    Transform cowBoyPlayer;

    Vector2 target;


    public Transform petrolPosition;




    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();


        cowBoyPlayer = GameObject.FindGameObjectWithTag("Player").transform;


    }

    // Update is called once per frame
    void Update()
    {

        playerInRange = Physics2D.OverlapCircle(transform.position, playerRange, whatIsPlayer);
        target = new Vector2(cowBoyPlayer.position.x, cowBoyPlayer.position.y);


        timeBtwAttacks -= Time.deltaTime;

        // The cooldown restarts only when the ghost lands exactly on the player's position, which
        // MoveTowards reaches once the remaining distance is under one step.
        if (transform.position.x == target.x)
        {
            if (transform.position.y == target.y)
            {
                timeBtwAttacks = startTimeBtwAttacks;
            }
        }

        // Out of range, the ghost patrols whatever its cooldown; in range it dives or flies back.
        if (playerInRange == false)
        {
            RotateTowardsTarget();
            transform.position = Vector2.MoveTowards(transform.position, petrolPosition.position, batPetrolingSpeed * Time.deltaTime);
        }



        else if (playerInRange && timeBtwAttacks <= 0)
        {
            RotateTowardsCowboy();
            transform.position = Vector2.MoveTowards(transform.position, target, batAttackSpeed * Time.deltaTime);
        }

        else if(playerInRange && timeBtwAttacks > 0)
        {
            RotateTowardsTarget();
            transform.position = Vector2.MoveTowards(transform.position, petrolPosition.position, attackReturnSpeed * Time.deltaTime);
        }

       
    }



    /// <summary>
    /// Slerp with rotateSpeed * deltaTime eases towards the angle rather than snapping, e.g. speed
    /// 5 at 60 fps moves about a twelfth of the remaining turn per frame.
    /// </summary>
    void RotateTowardsCowboy()
    {
        // calculate the direction to the target
        Vector2 direction = cowBoyPlayer.position - transform.position;

        // calculate the angle to rotate towards
        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;

        // create a rotation quaternion based on the angle
        Quaternion rotation = Quaternion.AngleAxis(angle, Vector3.forward);

        // rotate the object towards the target
        transform.rotation = Quaternion.Slerp(transform.rotation, rotation, rotateSpeed * Time.deltaTime);

    }

    void RotateTowardsTarget()
    {
        // calculate the direction to the target
        Vector2 direction = petrolPosition.position - transform.position;

        // calculate the angle to rotate towards
        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;

        // create a rotation quaternion based on the angle
        Quaternion rotation = Quaternion.AngleAxis(angle, Vector3.forward);

        // rotate the object towards the target
        transform.rotation = Quaternion.Slerp(transform.rotation, rotation, rotateSpeed * Time.deltaTime);


    }
}
