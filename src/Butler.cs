using UnityEngine;

/// <summary>
/// Patrols a ledge, stops to shoot at range, closes in when nearer, and hand-attacks when very
/// close.
/// </summary>
public class Butler : MonoBehaviour
{
    //butler's crab movement
    public Rigidbody2D rb;
    private float speed;
    public float resetSpeed;

    //butler's attack toward player
    public Transform player;
    public bool visible;
    public float shootdis;
    public float dashAttack;
    public float closeToAttack;

    //butler's shoot at the player
    public GameObject eyebullet;
    public float shootTime;
    private float shoot;
    public Transform firePoint;

    //butlers knowing the player
    public bool playerInRange;
    public LayerMask whatIsPlayer;
    public float playerRange;

    //butler moving around ledges
    public bool moveRight;
    private bool atEdge;
    public Transform edgeCheck;
    public float edgecheckRadius;
    public LayerMask whatIsGround;

    private Animator anim;


    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        shoot = shootTime;
        speed = resetSpeed;
        player = GameObject.FindGameObjectWithTag("Player").transform;

        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {

        //butler knowing the player
        playerInRange = Physics2D.OverlapCircle(transform.position, playerRange, whatIsPlayer);

        //butler moving around ledges
        atEdge = Physics2D.OverlapCircle(edgeCheck.position, edgecheckRadius, whatIsGround);


        shoot -= Time.deltaTime;

        // Moves before this frame's speed is decided, so a speed change takes effect on the next
        // frame.
        Moving();


        if (playerInRange == false)
        {
            speed = resetSpeed;
        }

        if (playerInRange == true && visible == false)
        {
            speed = resetSpeed;
        }

        //butler sees the player only when facing it
        if (playerInRange == true && player.position.x < transform.position.x && transform.localScale.x > 0 || playerInRange == true && player.position.x > transform.position.x && transform.localScale.x < 0)
        {
            visible = true;
        }
        else
        {
            visible = false;
        }


        //when player is visible
        if (visible == true)
        {
            //attack first
            if (Vector2.Distance(transform.position, player.position) < shootdis && Vector2.Distance(transform.position, player.position) > dashAttack)
            {
                speed = 0f;
                BulletShoot();
            }
            else
            {
                speed = resetSpeed;
            }

            //dash second
            if (Vector2.Distance(transform.position, player.position) < dashAttack && Vector2.Distance(transform.position, player.position) > closeToAttack)
            {
                speed = resetSpeed;
            }
            else if (Vector2.Distance(transform.position, player.position) < closeToAttack)
            {
                speed = 0f;

                // Set every frame while within closeToAttack, not once per approach.
                anim.SetTrigger("butlerhandattack");
            }
        }
    }


    //---------------------------------Separate Functions:------------------------------------
    //butler shooting
    public void BulletShoot()
    {
        // The cooldown ticks in Update even while not shooting, so the first shot comes as soon as
        // the butler stops.
        if (shoot <= 0)
        {

            Instantiate(eyebullet, firePoint.position, transform.rotation);
            shoot = shootTime;
        }
    }



    //Butler Moving
    public void Moving()
    {
        //change move right and left
        if (!atEdge)
        {
            moveRight = !moveRight;
        }

        if (moveRight)
        {

            transform.localScale = new Vector3(-1f, 1f, 1f);
            rb.velocity = new Vector2(speed, rb.velocity.y);
        }
        else
        {

            transform.localScale = new Vector3(1f, 1f, 1f);
            rb.velocity = new Vector2(-speed, rb.velocity.y);

        }
    }

}
