using UnityEngine;

/// <summary>
/// The level's exit door. With the key taken, LoadLevel unlocks the next level and loads it behind
/// the loading screen and slider.
/// </summary>
public class LevelLoaderWithLoadingBar : mainmenuLevelLoaderLoadingBar
{
    public bool playerInZone;
    public bool gotKey;

    public int nextLevelIndex;
    public string nextLevelTag;

    public void LoadLevel()
    {
        // Saving 1 marks the next level unlocked for LevelSelectManager.
        PlayerPrefs.SetInt(nextLevelTag, 1);
        LoadLevel(nextLevelIndex);
    }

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
