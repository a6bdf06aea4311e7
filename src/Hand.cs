/*
 * Turns this object toward the transform tagged Pointer, easing the rotation each frame, and
 * mirrors its scale when the pointer is on its left. The Slerp fraction is rotateSpeed times
 * deltaTime, so larger values turn faster.
 */
using UnityEngine;

public class Hand : MonoBehaviour
{

    public float rotateSpeed;

    public Transform pointer;



    // Start is called before the first frame update
    void Start()
    {
        pointer = GameObject.FindGameObjectWithTag("Pointer").transform;
    }

    // Update is called once per frame
    void Update()
    {
        // When the pointer's x equals this object's x, neither branch runs, so scale and rotation
        // keep their last values.
        if (pointer.position.x > transform.position.x)
        {
            transform.localScale = new Vector3(1f, 1f, 1f);

            Vector2 direction = pointer.position - transform.position;

            // Atan2 gives the pointer's direction in degrees from the +x axis; for example, a
            // pointer offset of (-1,1) gives 135.
            float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;

            Quaternion rotation = Quaternion.AngleAxis(angle, Vector3.forward);

            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, rotateSpeed * Time.deltaTime);
        }
        else if (pointer.position.x < transform.position.x)
        {
            transform.localScale = new Vector3(-1f, -1f, -1f);

            Vector2 direction = pointer.position - transform.position;

            float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;

            Quaternion rotation = Quaternion.AngleAxis(angle, Vector3.forward);

            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, rotateSpeed * Time.deltaTime);
           
        }
    }
}
