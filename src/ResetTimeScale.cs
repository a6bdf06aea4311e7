using UnityEngine;

/// <summary>
/// Placed in a scene to undo any pause or game over freeze and make the first level always
/// selectable.
/// </summary>
public class ResetTimeScale : MonoBehaviour
{
    public string level1Tag;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Awake runs before other Start methods, so time is running again before they begin.
    /// </summary>
    private void Awake()
    {
        Time.timeScale = 1f;
        // Saving 1 marks the first level unlocked for LevelSelectManager.
        PlayerPrefs.SetInt(level1Tag, 1);

    }
}
