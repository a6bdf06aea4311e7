using UnityEngine;

/// <summary>
/// An object that the use button works on: playerInZone holds while the Player is inside its
/// trigger.
/// </summary>
public class InteractableZone : MonoBehaviour
{
    public bool playerInZone;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            playerInZone = true;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            playerInZone = false;
        }
    }
}
