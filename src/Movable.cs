/*
 * Finds a box tagged pushable directly ahead with a raycast and, when asked, joins it to this
 * object's Rigidbody2D through the box's FixedJoint2D. Update only refreshes boxPullable.
 * Boxpulling attaches the box that a fresh raycast finds, and BoxNotPulling releases the last box
 * attached.
 */
using UnityEngine;

public class Movable : MonoBehaviour
{

    public LayerMask boxMask;
    
    public float distance = 1f;

    public bool boxPullable;
    public bool pushing;

    private GameObject box;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        // This keeps the ray from hitting this object's own collider, which the ray starts inside.
        // It is a global Physics2D setting, so it affects every later query as well.
        Physics2D.queriesStartInColliders = false;

        // The ray points along localScale.x, so it follows the facing: a scale of +1 casts right
        // and -1 casts left.
        RaycastHit2D boxinfrontSign = Physics2D.Raycast(transform.position, Vector2.right * transform.localScale.x, distance, boxMask);

        if (boxinfrontSign.collider != null && boxinfrontSign.collider.gameObject.tag=="pushable")
        {
            boxPullable = true;
        }
        else
        {
            boxPullable = false;
        }
    }

    public void Boxpulling()
    {
        pushing = true;
        RaycastHit2D boxinfrontSign = Physics2D.Raycast(transform.position, Vector2.right * transform.localScale.x, distance, boxMask);

        if (boxinfrontSign.collider != null && boxinfrontSign.collider.gameObject.tag == "pushable")
        {
            box = boxinfrontSign.collider.gameObject;
            box.GetComponent<FixedJoint2D>().connectedBody = GetComponent<Rigidbody2D>();
            box.GetComponent<FixedJoint2D>().enabled = true;
            box.GetComponent<boxpull>().beingPushed = true; 
        }
    }

    public void BoxNotPulling()
    {
        pushing = false;
        if (box == null)
            return;
        box.GetComponent<FixedJoint2D>().enabled = false;
        box.GetComponent<boxpull>().beingPushed = false;

    }

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawLine(transform.position, (Vector2)transform.position + Vector2.right * transform.localScale.x * distance);
        
    }
}
