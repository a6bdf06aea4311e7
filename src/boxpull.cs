using UnityEngine;

/// <summary>
/// On a pushable box beside its FixedJoint2D: the box moves along x only while beingPushed, and
/// otherwise keeps its place.
/// </summary>
public class boxpull : MonoBehaviour
{
    public bool beingPushed;

    private float xPosition;

    // Start is called before the first frame update
    void Start()
    {
        xPosition = transform.position.x;
    }

    // Update is called once per frame
    void Update()
    {
        // Falling is left to physics; only x is held.
        if (beingPushed == false)
        {
            transform.position = new Vector3(xPosition, transform.position.y);
        }
        else
        {
            xPosition = transform.position.x;
        }
    }
}
