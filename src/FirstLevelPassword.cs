/*
 * Keypad for a password panel: buttons call AddDigit, and Update shows the digits and, on the
 * matching code, closes the PasswordMachine panel and generates a key.
 */
using UnityEngine;
using UnityEngine.UI;

public class FirstLevelPassword : MonoBehaviour
{
    public Text codeText;
    public PasswordMachine correctPass;
    private string codeTextValue = string.Empty;

    void Start()
    {
        correctPass = FindObjectOfType<PasswordMachine>();
    }

    void Update()
    {

        codeText.text = codeTextValue;

        if (codeTextValue == "2416")
        {
            correctPass.PasswordPannelDeactive();
            correctPass.GenerateKey();
        }

        // This runs after the match test, so any four digits are checked once and then cleared.
        if (codeTextValue.Length >= 4)
        {
            codeTextValue = string.Empty;
        }
    }

    public void AddDigit(string digit)
    {
        codeTextValue += digit;
    }

    public void DeactivatePannel()
    {
        correctPass.PasswordPannelDeactive();
    }


}
