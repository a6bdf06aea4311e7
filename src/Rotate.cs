using UnityEngine;

/// <summary>
/// Spins the body at a constant speed set once at start.
/// </summary>
public class Rotate : MonoBehaviour
{

    public Rigidbody2D rb;

    public float rotateSpeed;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();

        // angularVelocity is in degrees per second.
        rb.angularVelocity = rotateSpeed;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
