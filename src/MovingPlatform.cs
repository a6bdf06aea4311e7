/*
 * Moves the platform toward its points in order at speed units per second and loops back to the
 * first point after the last. It changes target only after reaching the current point and once at
 * least waited seconds have passed since the previous change.
 */
using UnityEngine;

public class MovingPlatform : MonoBehaviour
{
    public GameObject platform;
    public float speed;

    public Transform currentPoint;
    public Transform[] points;

    public int pointSeletion;

    private float waitingTime;
    public float waited;

    // Start is called before the first frame update
    void Start()
    {
        currentPoint = points[pointSeletion];
        waitingTime = waited;
    }

    // Update is called once per frame
    void Update()
    {
        platform.transform.position = Vector3.MoveTowards(platform.transform.position, currentPoint.position, Time.deltaTime * speed);

        waitingTime -= Time.deltaTime;

        // Exact equality works here because MoveTowards lands exactly on the target once the
        // target is within one step.
        if (platform.transform.position == currentPoint.position && waitingTime < 0)
        {
            pointSeletion++;
            if (pointSeletion == points.Length)
            {
                pointSeletion = 0;
            }

            currentPoint = points[pointSeletion];
            waitingTime = waited;
        }
    }
}
