using UnityEngine;

public class GunWobling : MonoBehaviour
{
    public float atUpReset;
    public float atUp;
    public float upDownTimer;
    float wobling;
    public Rigidbody2D rb;
    public bool movingUpOrDown;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        wobling -= Time.deltaTime;
        if (wobling < 0)
        {
            movingUpOrDown = !movingUpOrDown;
            wobling = upDownTimer;
            atUp = atUpReset;
        }
        if (movingUpOrDown)
        {
            atUp += Time.deltaTime;
            rb.velocity = new Vector2(0, atUp);
        }
        else
        {
            atUp += Time.deltaTime;
            rb.velocity = new Vector2(0, -atUp);
        }
    }
}
