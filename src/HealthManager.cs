using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the player's health and shows it on the Text it sits on. At zero health the player dies
/// once: the LevelManager respawns them and the LifeManager takes a life.
/// </summary>
public class HealthManager : MonoBehaviour
{
    public int maxPlayerHealth;
    public static int playerHealth;

    public bool isDead;

    private Text theText;
    private LevelManager levelManager;
    private LifeManager lifeSystem;

    // Start is called before the first frame update
    void Start()
    {
        theText = GetComponent<Text>();
        levelManager = FindObjectOfType<LevelManager>();
        lifeSystem = FindObjectOfType<LifeManager>();
        FullHealth();
    }

    // Update is called once per frame
    void Update()
    {
        // isDead stays set until LevelManager's respawn clears it, so one fall to zero is one death.
        if (playerHealth <= 0 && !isDead)
        {
            isDead = true;
            levelManager.RespawnPlayer();
            lifeSystem.TakeLife();
        }

        // A heal never lifts health past full.
        if (playerHealth > maxPlayerHealth)
        {
            playerHealth = maxPlayerHealth;
        }
        theText.text = "" + playerHealth;
    }

    /// <summary>
    /// Lowers the health; Healthpickup passes a negative amount to heal.
    /// </summary>
    public static void HurtPlayer(int damageToGive)
    {
        playerHealth -= damageToGive;
    }

    public void FullHealth()
    {
        playerHealth = maxPlayerHealth;
    }
}
