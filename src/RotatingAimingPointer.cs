using UnityEngine;

/// <summary>
/// Slides toward the player at a capped speed, without overshooting.
/// </summary>
public class RotatingAimingPointer : MonoBehaviour
{
    public float playerFollowingSpeed;

    private Transform cowBoyPlayer;

    private Rigidbody2D rb;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();

        cowBoyPlayer = GameObject.FindGameObjectWithTag("Player").transform;
    }

    void FixedUpdate()
    {
    
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = Vector2.MoveTowards(transform.position, cowBoyPlayer.position, playerFollowingSpeed * Time.deltaTime);
    }
}
