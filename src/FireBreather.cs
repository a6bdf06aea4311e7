/*
 * An enemy that tracks the player in two ways. An overlap circle of playerEntryRadius drives the
 * PlayerInRange animator flag, and a distance check against dooropen latches the second stage,
 * which opens the door in the animator and runs the fire timer. Once latched, it spawns a
 * fireBullet at firePoint each time the timer runs out.
 */
using UnityEngine;

public class FireBreather : MonoBehaviour
{
    Animator anim;
    public Rigidbody2D rb;
    public Transform cowBoyPlayer;
    public bool playerInRange;


    // second stage
    public bool playerInRangeSecondStage;

    // fire breath
    public Transform firePoint;
    public GameObject fireBullet;
    float firetimer;
    public float firetimerReset;

    public float dooropen;
    public float playerEntryRadius;
    public LayerMask whatIsPlayer;


    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        rb = GetComponent<Rigidbody2D>();
        cowBoyPlayer = GameObject.FindGameObjectWithTag("Player").transform;
        // Because the timer starts full, the first shot needs firetimerReset seconds with the
        // player nearby.
        firetimer = firetimerReset;
    }

    // Update is called once per frame
    void Update()
    {
        
        playerInRange = Physics2D.OverlapCircle(transform.position, playerEntryRadius, whatIsPlayer);
        
        anim.SetBool("PlayerInRange", playerInRange);
        
        anim.SetBool("OpenDoor", playerInRangeSecondStage);
        
        if (Vector2.Distance(transform.position, cowBoyPlayer.position) <= dooropen)
        {
            // This flag is never cleared, so the door stays open, but the timer counts down only
            // while the player is within dooropen.
            playerInRangeSecondStage = true;
            firetimer -= Time.deltaTime;
        }

        if (playerInRangeSecondStage && firetimer <= 0)
        {
           

            // code for fire breath
            Instantiate(fireBullet, firePoint.position, firePoint.rotation);
            firetimer = firetimerReset;
        }
            
        
    }

  
}
