using UnityEngine;

public class CoinPickUp : MonoBehaviour
{
    public int pointsToAdd;
    public AudioSource coinPickUp;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    //-------------------------------------SEPARATE FUNCTIONS------------------------------------
    //collecting coin and adding its points to the score

    void OnTriggerEnter2D(Collider2D other)
    {
        // Filters by component rather than tag, so only the object carrying PlayerController
        // collects.
        if (other.GetComponent<PlayerController>() == null)
            return;

        ScoreManager.AddPoints(pointsToAdd);
        // Destroy is deferred to the end of the frame, so the lines after it still run.
        Destroy(gameObject);
        coinPickUp.GetComponent<AudioSource>().Play();
       
    }
}
