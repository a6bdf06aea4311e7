using UnityEngine;

public class question : MonoBehaviour
{
    public GameObject play;
    public float playerRange;
    public bool playerInRange;
    public LayerMask whatIsPlayer;





    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
       
        // Shows the prompt object only while the player is inside playerRange.
        playerInRange = Physics2D.OverlapCircle(transform.position, playerRange, whatIsPlayer);

        if (playerInRange)
        {
            play.gameObject.SetActive(true);
        }
        else
        {
            play.gameObject.SetActive(false);
        }
    }

}
