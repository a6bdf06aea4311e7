/*
 * Heals the player on touch by passing a negative amount to HealthManager.HurtPlayer, then plays a
 * sound and removes itself.
 */
using UnityEngine;

public class Healthpickup : MonoBehaviour
{

    public int healthToGive;
    public AudioSource healthPickUp;
 
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.GetComponent<PlayerController>() == null)
        {
            return;
        }

        HealthManager.HurtPlayer(-healthToGive);
        healthPickUp.Play();
        Destroy(gameObject);
    }
}
