using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the score and shows it on the Text it sits on. Coins, dead enemies and the death penalty
/// change it through AddPoints.
/// </summary>
public class ScoreManager : MonoBehaviour
{
    public static int score;

    private Text theText;

    // Start is called before the first frame update
    void Start()
    {
        theText = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        theText.text = "" + score;
    }

    public static void AddPoints(int pointsToAdd)
    {
        score += pointsToAdd;
    }
}
