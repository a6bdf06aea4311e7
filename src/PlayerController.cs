/*
 * Drives the player's body. Outside input calls Move, jump, FireStar and Sword, which store
 * intent, and Update turns that intent into Rigidbody2D velocity, facing, animation and effects.
 * FixedUpdate refreshes the grounded flag with a circle overlap at groundChek. A positive
 * knockBackCount overrides input movement until it counts down. Pushing state comes from the first
 * Movable found in the scene, and pushing holds the facing fixed.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public float moveSpeed;
    public float jumpHeight;
    public Transform groundChek;
    public float grounfCheckRadius;
    public LayerMask whatIsGround;

    private bool grounded;
    /// <summary>
    /// Allows one extra jump in the air and is cleared on every grounded frame.
    /// </summary>
    private bool doubleJumped;

    private Rigidbody2D rb;
    /// <summary>
    /// Move sets this and Update applies it, so an input stays in effect until Move is called
    /// again.
    /// </summary>
    private float moveVelocity;

    public AudioSource landingSound;
    public AudioSource swordAttackSound;

    private Animator anim;

   

    public Transform firePoint;

    public GameObject bullet;

    public float shotDelay;
    /// <summary>
    /// This only counts down while FireStar is being called, and a shot fires once it reaches zero
    /// or below.
    /// </summary>
    private float shotDelayCounter;

    public GameObject fireSparkels;

    public float knockBack;
    public float knockBackLength;
    public float knockBackCount;
    public bool knockBackFromRight;

    public Transform pointer;
    public bool flipOnPointer;

    private Movable pushed;

    public bool pushingBack;


    private int whatIsPlayer;
    private int furnitureToAvoid;

    public GameObject dustEffectOnGrounded;
    public GameObject dustEffectOnWalking;
    private bool spawnDust;

    // Start is called before the first frame update
    void Start()
    {
        pushed = FindObjectOfType<Movable>();

        rb = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();

        pointer = GameObject.FindGameObjectWithTag("Pointer").transform;
        pushingBack = false;

        whatIsPlayer = LayerMask.NameToLayer("Player");
        furnitureToAvoid = LayerMask.NameToLayer("Furniture");


    }

    void FixedUpdate()
    {

        // This is computed on the physics step, and Update and jump read the latest stored value.
        grounded = Physics2D.OverlapCircle(groundChek.position, grounfCheckRadius, whatIsGround);

    }

    // Update is called once per frame
    void Update()
    {
        anim.SetBool("Grounded", grounded);

        if (grounded)
        {
            // spawnDust is set while airborne, so the landing sound and dust come only once, on
            // the first grounded frame.
            if (spawnDust)
            {
                landingSound.Play();
                Instantiate(dustEffectOnGrounded, groundChek.position, Quaternion.identity);
                spawnDust = false;
            }
            doubleJumped = false;
        }
        else
        {
            spawnDust = true;
        }

        if (knockBackCount <= 0)
        {
            rb.velocity = new Vector2(moveVelocity, rb.velocity.y);
        }
        else
        {
            // Knockback pushes the player up and away from the side that was hit, with equal x and
            // y speed; for example, a knockBack of 5 from the right gives (-5, 5).
            if (knockBackFromRight)
            {
                rb.velocity = new Vector2(-knockBack, knockBack);
            }
            if (!knockBackFromRight)
            {
                rb.velocity = new Vector2(knockBack, knockBack);
            }
            // The count drops by frame time, so knockback lasts about knockBackLength seconds
            // after SwitchOnKnockBack or a projectile hit.
            knockBackCount -= Time.deltaTime;
        }

        anim.SetFloat("Speed", Mathf.Abs(rb.velocity.x));



        // Facing follows velocity only when neither pointer aiming nor pushing holds it, and a
        // walking dust effect spawns on every such frame.
        if (rb.velocity.x > 0 && !flipOnPointer && !pushed.pushing)
        {
            transform.localScale = new Vector3(1f, 1f, 1f);
            Instantiate(dustEffectOnWalking, groundChek.position, Quaternion.identity);
        }
        else if (rb.velocity.x < 0 && !flipOnPointer && !pushed.pushing)
        {
            transform.localScale = new Vector3(-1f, 1f, 1f);
            Instantiate(dustEffectOnWalking, groundChek.position, Quaternion.identity);
        }

        // The animator receives the pushingBack value from the previous frame before it is
        // recomputed below.
        anim.SetBool("BackWard", pushingBack);
        pushingBack = false;
        if (pushed.pushing)
        {
            // Facing is held while pushing, so moving against it pulls the box backward.
            if (rb.velocity.x * transform.localScale.x < 0)
            {
                pushingBack = true;
            }
        }

        

        // While the player is rising, collisions with the Furniture layer are ignored, so the
        // player can jump up through furniture and then land on it when falling.
        if (rb.velocity.y > 0)
        {
            Physics2D.IgnoreLayerCollision(whatIsPlayer, furnitureToAvoid, true);
        }
        else
        {
            Physics2D.IgnoreLayerCollision(whatIsPlayer, furnitureToAvoid, false);
        }

    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if(other.transform.tag == "MovingPlatform")
        {
            // Parenting the player to the platform carries the player along as the platform moves.
            transform.parent = other.transform;
        }
    }

    private void OnCollisionExit2D(Collision2D other)
    {  
        if(other.transform.tag == "MovingPlatform")
        {
            transform.parent = null;
        }
    }

    public void jump()
    {
        Instantiate(dustEffectOnWalking, groundChek.position, Quaternion.identity);

        // A grounded jump does not set doubleJumped, so one air jump remains. The second check
        // uses the same grounded flag, so both jumps cannot fire in one call.
        if (grounded)
        {
            rb.velocity = new Vector2(rb.velocity.x, jumpHeight);
        }

        if (!doubleJumped && !grounded)
        {
            rb.velocity = new Vector2(rb.velocity.x, jumpHeight);
            doubleJumped = true;
        }
    }

    public void Move(float moveInput)
    {
        moveVelocity = moveSpeed * moveInput;
    }

    public void FireStar()
    {
        // For example, with a shotDelay of 0.5 and a call every frame, a shot fires about every
        // half second. NotFliponTargeting zeroes the counter, so the next call fires at once.
        shotDelayCounter -= Time.deltaTime;

        if (shotDelayCounter <= 0)
        {
            Instantiate(bullet, firePoint.position, firePoint.rotation);
            Instantiate(fireSparkels, firePoint.transform.position, firePoint.transform.rotation);
            shotDelayCounter = shotDelay;
        }
    }

    public void Sword()
    {
        swordAttackSound.Play();
        anim.SetBool("SwordA1", true);
    }

    public void ResetSword()
    {
        anim.SetBool("SwordA1", false);
    }

    public void FliponTargeting()
    {
        flipOnPointer = true;
        // Facing follows the side the pointer is on, and an equal x keeps the current facing.
        if (pointer.position.x > transform.position.x)
        {
            transform.localScale = new Vector3(1f, 1f, 1f);

        }
        else if (pointer.position.x < transform.position.x)
        {

            transform.localScale = new Vector3(-1f, 1f, 1f);
        }
    }

    public void NotFliponTargeting()
    {
        anim.SetBool("BackWard", false);
        flipOnPointer = false;
        shotDelayCounter = 0f;
    }


    public void SwitchOnKnockBack()
    {
        knockBackCount = knockBackLength;
    }

}
