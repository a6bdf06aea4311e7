using UnityEngine;

/// <summary>
/// A pickup that adds one life when the player enters its trigger and then removes itself.
/// </summary>
public class LifePickUp : MonoBehaviour
{
    private LifeManager lifeSystem;


    // Start is called before the first frame update
    void Start()
    {
        lifeSystem = FindObjectOfType<LifeManager>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            lifeSystem.GiveLife();
            // Destroying the pickup right away means one pickup gives only one life.
            Destroy(gameObject);

        }
    }
    
}
