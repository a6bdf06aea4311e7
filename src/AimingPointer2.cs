/*
 * Moves a pointer by the joystick while Aiming is called each frame, keeps it clamped to the main
 * camera's view, and snaps it back to startPoint whenever the aiming flag is clear.
 */
using UnityEngine;

public class AimingPointer2 : MonoBehaviour
{
    public Joystick joystick;
    public float moveSpeed = 8;
    public bool aiming;

    public Transform startPoint;

    public float returnspeed;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if(aiming == false)
        {
            // This runs every frame while not aiming, so the pointer stays on startPoint even if
            // that point moves.
            transform.position = startPoint.position;
        }
    }

    public void Aiming()
    {
        aiming = true;
        Vector3 dir = Vector3.right * joystick.Horizontal + Vector3.up * joystick.Vertical;
        if (dir != Vector3.zero)
        {
            transform.Translate(dir * moveSpeed * Time.deltaTime, Space.World);

            Vector3 pos = Camera.main.WorldToViewportPoint(transform.position);
            pos.x = Mathf.Clamp01(pos.x);
            pos.y = Mathf.Clamp01(pos.y);
            transform.position = Camera.main.ViewportToWorldPoint(pos);
        }
    }
    

    public void Returning()
    {
        transform.position = startPoint.position;
        aiming = false;
    }
}
