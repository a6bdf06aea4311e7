using UnityEngine;

public class Scrached : MonoBehaviour
{

    public float playerRange;
    public bool playerInRange;
    public LayerMask whatIsPlayer;
    public GameObject scratches;
    public GameObject dustEffect;
    public GameObject impactPoint;




    // Start is called before the first frame update
    void Start()
    {
        scratches.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // The effect and scratches are triggered once; later frames only re-enable scratches.
        playerInRange = Physics2D.OverlapCircle(transform.position, playerRange, whatIsPlayer);

        if (playerInRange)
        {
            scratches.SetActive(true);
            // Destroying impactPoint stops more dust spawning.
            if (impactPoint != null)
            {
                Instantiate(dustEffect, impactPoint.transform.position, impactPoint.transform.rotation);
                Destroy(impactPoint);
            }
        }
        


    }
}
