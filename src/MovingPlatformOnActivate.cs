/*
 * Moves a platform through points in a loop while the scene's ElectricBox reports switchOn. It
 * leaves a point only after waited seconds have passed since that point became the target.
 */
using UnityEngine;

public class MovingPlatformOnActivate : MonoBehaviour
{

    public GameObject platform;
    public float speed;
    public Transform currentPoint;
    public Transform[] points;
    public int pointSeletion;
    float waitingTime;
    public float waited;
    
    ElectricBox steamGenerator;
    

    // Start is called before the first frame update
    void Start()
    {
        currentPoint = points[pointSeletion];
        waitingTime = waited;
        steamGenerator = FindObjectOfType<ElectricBox>();


    }

    // Update is called once per frame
    void Update()
    {
        if (steamGenerator.switchOn)
        {
            ActivateOnSwitch();
        }
    }

     public void ActivateOnSwitch()
    {
        platform.transform.position = Vector3.MoveTowards(platform.transform.position, currentPoint.position, Time.deltaTime * speed);
        waitingTime -= Time.deltaTime;

        // The wait counts down during travel as well, so with waited 2 and a 1.5 s trip the
        // platform rests 0.5 s. Exact equality works because MoveTowards lands exactly on the
        // target.
        if (platform.transform.position == currentPoint.position && waitingTime < 0f)
        {
            pointSeletion++;
            // Wrapping to 0 after the last point makes the platform loop rather than reverse.
            if (pointSeletion == points.Length)
            {
                pointSeletion = 0;
            }
         
            currentPoint = points[pointSeletion];
            waitingTime = waited;

        }
    }
}
