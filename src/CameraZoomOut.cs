/*
 * While any collider on the camera layers overlaps a circle around this object, pushes a fixed
 * offset into the scene's CameraFollow every frame; leaving the circle stops the push but does not
 * restore the earlier offset.
 */
using UnityEngine;

public class CameraZoomOut : MonoBehaviour
{
    public bool cameraInRange;
    public float cameraRange;
    public LayerMask whatIsCamera;
    public Vector3 cameraOffcet;

    private CameraFollow cameraScript;
    // Start is called before the first frame update
    void Start()
    {
        cameraScript = FindObjectOfType<CameraFollow>();
    }

    // Update is called once per frame
    void Update()
    {
        //for players
        if (Physics2D.OverlapCircle(transform.position, cameraRange, whatIsCamera))
        {
            cameraInRange = true;
        }
        else
        {
            if (!Physics2D.OverlapCircle(transform.position, cameraRange, whatIsCamera))
            {
                cameraInRange = false;
            }
        }
        if (cameraInRange)
        {
            cameraScript.offcetFromObject = cameraOffcet;
        }



    }
}
