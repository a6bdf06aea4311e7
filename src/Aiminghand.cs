using UnityEngine;

/// <summary>
/// Turns this object to face the joystick direction.
/// </summary>
public class Aiminghand : MonoBehaviour
{
    public Joystick joystick;
    public float moveSpeed = 8;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

            Vector3 dir = Vector3.right * joystick.Horizontal + Vector3.up * joystick.Vertical;
            // With the stick centred, the last direction is kept.
            if (dir != Vector3.zero)
            {
                // LookRotation with forward along Z points the object's up axis along dir.
                transform.rotation = Quaternion.LookRotation(Vector3.forward, dir);
            }


    }
}
