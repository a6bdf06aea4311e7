using UnityEngine;

public class KillPlayer : MonoBehaviour
{
    public LevelManager levelmanager;

    // Start is called before the first frame update
    void Start()
    {
        levelmanager = FindObjectOfType<LevelManager>();


    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Any trigger by the tagged player respawns them through the scene's LevelManager.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            levelmanager.RespawnPlayer();
        }
    }
}
