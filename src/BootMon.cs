/*
 * Drives a ground enemy that wakes when the player enters a circle around it, turns to face the
 * player and, once within attackrange, lunges sideways and hops at intervals set by a countdown.
 * Update samples the player and ground overlaps, feeds two animator booleans and applies facing
 * from the flag left by the previous frame before calling TargetingFlip, so a turn shows one frame
 * late.
 */
using UnityEngine;

public class BootMon : MonoBehaviour
{
    //BootMon's movement and jumping
    public Rigidbody2D rb;
    public Animator anim;
    public float speed;
    public float jumpSpeed;
    public float attackrange;
    public bool attacking;
    public float waitBeforeJump;
    public float resetwait;
    public bool facingRight;


    //bootmon's knowing the player
    public Transform player;
    public bool playerInRange;
    public LayerMask whatIsPlayer;
    public float playerRange;

    //bootmon's ground jump
    public bool grounded;
    public Transform groundcheck;
    public float groundCheckRadius;
    public LayerMask whatIsGround;

    //BootMon's Movements
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        player = GameObject.FindGameObjectWithTag("Player").transform;
    }

    void Update()
    {
        playerInRange = Physics2D.OverlapCircle(transform.position, playerRange, whatIsPlayer);

        grounded = Physics2D.OverlapCircle(groundcheck.position, groundCheckRadius, whatIsGround);








        anim.SetBool("BootWokeUp", playerInRange);


        anim.SetBool("Attacking", attacking);

        // A right-facing flag maps to an x scale of -1 and left-facing to +1, and the scale is
        // reapplied every frame.
        if (facingRight == true)
        {
            transform.localScale = new Vector3(-1f, 1f, 1f);
        }
        else
        {
            transform.localScale = new Vector3(1f, 1f, 1f);
        }

        //making boss alwasy face the player
        if (playerInRange == true)
        {
            TargetingFlip();
        }
        //making boss reach the player and hit it

        if (playerInRange == true && Vector2.Distance(transform.position, player.position) < attackrange)
        {
            attacking = true;
        }
        else
        {
            attacking = false;
        }


        //when bootMon is chasing the player
        waitBeforeJump -= Time.deltaTime;
        if (attacking == true && waitBeforeJump <= 0)
        {
            AttakMovement();
            waitBeforeJump = resetwait;
        }
    }


    private void TargetingFlip()
    {
        if (player.position.x > transform.position.x)
        {
            facingRight = true;
        }
        else if (player.position.x < transform.position.x)
        {
            facingRight = false;
        }
    }
    /// <summary>
    /// Horizontal speed toward the player replaces x velocity while y is kept, then a grounded boss
    /// also gets jumpSpeed upward; e.g. speed 3 and jumpSpeed 8 with the player to the right gives
    /// velocity (3, 8). Equal x positions leave x velocity unchanged.
    /// </summary>
    public void AttakMovement()
    {
        if (player.position.x > transform.position.x)
        {

            rb.velocity = new Vector2(speed, rb.velocity.y);
        }
        else if (player.position.x < transform.position.x)
        {
            rb.velocity = new Vector2(-speed, rb.velocity.y);
        }


        //jumping after reaching near the player
        if (grounded)
        {
            rb.velocity = new Vector2(rb.velocity.x, jumpSpeed);
        }
    }

}
