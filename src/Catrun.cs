/*
 * Patrols a 2D body: each frame it checks for ground at the edge-check point, reverses when none
 * is found, then mirrors the sprite and sets horizontal speed.
 */
using UnityEngine;

public class Catrun : MonoBehaviour
{
    public float moveSpeed;
    private Rigidbody2D rb;

    public bool moveRight;

    public Transform edgeCheck;
    private bool atEdge;
    public float edgecheckRadius;
    public LayerMask whatIsGround;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        atEdge = Physics2D.OverlapCircle(edgeCheck.position, edgecheckRadius, whatIsGround);
        // Without ground under the check circle the direction flips once per frame.
        if (!atEdge )
        {
            moveRight = !moveRight;
        }
        if (moveRight)
        {
            transform.localScale = new Vector3(1f, 1f, 1f);
            // Vertical velocity is kept so gravity still applies.
            rb.velocity = new Vector2(moveSpeed, rb.velocity.y);
        }
        else
        {
            transform.localScale = new Vector3(-1f, 1f, 1f);
            rb.velocity = new Vector2(-moveSpeed, rb.velocity.y);
        }
    }
}
