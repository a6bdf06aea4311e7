/*
 * Moves the camera each frame toward the Player-tagged object plus an offset, choosing
 * offcetFromObject while the scene's CameraZoomOut reports cameraInRange and offcet otherwise.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public Transform target;
    
    public float smoothSpeed;
    public Vector3 offcet;
    public Vector3 resetOffcet;
    public Vector3 offcetFromObject;
    public Rigidbody2D rb;
    CameraZoomOut cameraObject;
    
    
    void FixedUpdate()
    {
        

    }

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();

        // Found once here; Update reads its cameraInRange flag every frame.
        cameraObject = FindObjectOfType<CameraZoomOut>();

    }

    void Update()
    {
        if (cameraObject.cameraInRange)
        {
            
            
            
            // resetOffcet holds whichever offset is active this frame.
            resetOffcet = offcetFromObject;
            target = GameObject.FindGameObjectWithTag("Player").transform;
            Vector3 desirePosition = target.position + resetOffcet;
            // Lerp covers the fraction smoothSpeed of the remaining gap each frame: with
            // smoothSpeed 0.1, a camera at x 0 and a goal at x 10 moves to x 1, then 1.9.
            Vector3 smoothPosition = Vector3.Lerp(transform.position, desirePosition, smoothSpeed);
            transform.position = smoothPosition;
        }
        else
        {
            resetOffcet = offcet;
            target = GameObject.FindGameObjectWithTag("Player").transform;
            Vector3 desirePosition = target.position + resetOffcet;
            Vector3 smoothPosition = Vector3.Lerp(transform.position, desirePosition, smoothSpeed);
            transform.position = smoothPosition;
        }

    }

  
    
}
