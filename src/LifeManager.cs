/*
 * Keeps the life count, which starts at startingLife, and writes it as "X n" to this object's Text
 * each frame. At zero or below, Update shows the game over screen and freezes time with timeScale
 * 0. GiveLife and TakeLife add or remove one life.
 */
using UnityEngine;
using UnityEngine.UI;

public class LifeManager : MonoBehaviour
{

    public int startingLife;
    public int lifeCounter;

    private Text theText;

    public GameObject gameOverScreen;

    public GameObject player;
    public string afterGameOverLoad;
    
    // Start is called before the first frame update
    void Start()
    {
        lifeCounter = startingLife;
        theText = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        if(lifeCounter <= 0)
        {
            gameOverScreen.SetActive(true);
            Time.timeScale = 0f;
        }
        else
        {
            gameOverScreen.SetActive(false);
        }
        theText.text = "X " + lifeCounter;


    }

    public void GiveLife()
    {
        lifeCounter += 1;
    }
    public void TakeLife()
    {
        lifeCounter -= 1;
    }

    
}
