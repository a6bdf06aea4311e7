using UnityEngine;

/// <summary>
/// Turret that turns toward the player and fires while they are within playerRange.
/// </summary>
public class WallSticky : MonoBehaviour
{

    public float rotateSpeed;

    //always face towards player
    public Rigidbody2D rb;

    public GameObject eyebullet;
    public GameObject firePoint;

    //player checking
    public float playerRange;
    public LayerMask whatIsPlayer;
    public bool playerInRange;
    public Transform cowBoyPlayer;

    //eye bullet
    public float shootLength;
    private float shootTime;




    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        cowBoyPlayer = GameObject.FindGameObjectWithTag("Player").transform;

        shootTime = shootLength;
    }

    // Update is called once per frame
    void Update()
    {
        //sticky grenades catch player
        playerInRange = Physics2D.OverlapCircle(transform.position, playerRange, whatIsPlayer);

        //this rotates the grenade towards the player
        if (playerInRange)
        {
            RotateTowardsCowboy();
            shoot();
        }
    }


    //---------------------------------Seperate Functions---------------------------------
    private void RotateTowardsCowboy()
    {
        Vector2 direction = cowBoyPlayer.position - transform.position;
        // Measured from the +x axis, so the sprite's firing side must point along its local +x.
        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        Quaternion targetRotation = Quaternion.AngleAxis(angle, Vector3.forward);

        // Slerp by a fraction each frame eases in and slows near the target; it is not a fixed
        // turn rate.
        transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, rotateSpeed * Time.deltaTime);
    }


    //shoot bullets
    private void shoot()
    {

        // Ticks only while in range, so leaving pauses the timer. The first shot comes shootLength
        // seconds after entry.
        if (shootTime <= 0)
        {

            // Spawns at the turret's own position with its current rotation.
            Instantiate(eyebullet, transform.position, transform.rotation);
            shootTime = shootLength;

        }
        else
        {
            shootTime -= Time.deltaTime;
        }
    }
}
