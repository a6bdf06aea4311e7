using UnityEngine;

/// <summary>
/// levelTags, locks and levelUnlocked are matched by index, so they need at least as many entries
/// as levelTags.
/// </summary>
public class LevelSelectManager : MonoBehaviour
{
    public string[] levelTags;
    public GameObject[] locks;
    public bool[] levelUnlocked;

    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < levelTags.Length; i++)
        {
            // A tag with no saved value reads as 0 and counts as locked.
            if(PlayerPrefs.GetInt(levelTags[i]) == 0)
            {
                levelUnlocked[i] = false;
            }
            else
            {
                levelUnlocked[i] = true;
            }

            // Locks are only ever hidden here, so a locked level keeps its lock in its scene
            // state.
            if(levelUnlocked[i] == true)
            {
                locks[i].SetActive(false);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
