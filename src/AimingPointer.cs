/*
 * Points this object along the joystick direction each time Aiming is called and keeps it inside
 * the main camera's view, while Returning only clears the aiming flag. Start looks up the
 * Rigidbody2D and the object tagged Player.
 */
using UnityEngine;

public class AimingPointer : MonoBehaviour
{
    public Joystick joystick;
    public float moveSpeed = 8;
    public bool aiming;

    private Transform cowBoyPlayer;

    private Rigidbody2D rb;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();

        cowBoyPlayer = GameObject.FindGameObjectWithTag("Player").transform;
    }

    // Update is called once per frame
    void Update()
    {
        if(aiming == false)
        {
        }
    }

    public void Aiming()
    {
        aiming = true;

        Vector3 dir = Vector3.right * joystick.Horizontal + Vector3.up * joystick.Vertical;
        if (dir != Vector3.zero)
        {
            transform.rotation = Quaternion.LookRotation(Vector3.forward, dir);

            // Viewport coordinates run from 0 to 1 across the screen, so clamping x and y and
            // converting back pins the object to the screen edge instead of letting it leave the
            // view.
            Vector3 pos = Camera.main.WorldToViewportPoint(transform.position);
            pos.x = Mathf.Clamp01(pos.x);
            pos.y = Mathf.Clamp01(pos.y);
            transform.position = Camera.main.ViewportToWorldPoint(pos);
        }
    }
    
    public void Returning()
    {
        aiming = false;
    }

}
