using UnityEngine;

public class JumpingProps : MonoBehaviour
{
    public float atUpReset;
    public float atUp;
    public float upDownTimer;
    float wobling;
    public Rigidbody2D rb;
    public bool movingUpOrDown;

    public GameObject dustEffectPoint; //The spawner point for the particle effects.
    public GameObject dust;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // wobling starts at 0, so the first frame flips into the up phase.
        wobling -= Time.deltaTime;
        if (wobling < 0)
        {
            // Each flip restarts the phase timer and the rise speed.
            movingUpOrDown = !movingUpOrDown;
            wobling = upDownTimer;
            atUp = atUpReset;
        }
        if (movingUpOrDown)
        {
            // Rise speed grows by one unit per second. With atUpReset 2 and upDownTimer 1.5, a
            // phase ends at 3.5.
            atUp += Time.deltaTime;
            rb.velocity = new Vector2(0f, atUp);
        }
        else
        {
            // The down phase only zeroes horizontal speed and leaves vertical speed to gravity.
            rb.velocity = new Vector2(0f, rb.velocity.y);
        }
    }
    //For the particles placement
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            Instantiate(dust, dustEffectPoint.transform.position, dustEffectPoint.transform.rotation); // We instantiate(create) the particle effect at the spawner's position and rotation.
        }

        if (other.CompareTag("Ground"))
        {
            Instantiate(dust, dustEffectPoint.transform.position, dustEffectPoint.transform.rotation);
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            Instantiate(dust, dustEffectPoint.transform.position, dustEffectPoint.transform.rotation); // We instantiate(create) the particle effect at the spawner's position and rotation.
        }

        if (other.CompareTag("Ground"))
        {
            // The landing sound needs an AudioSource on this object.
            GetComponent<AudioSource>().Play();
            Instantiate(dust, dustEffectPoint.transform.position, dustEffectPoint.transform.rotation);
        }
    }
}
