using UnityEngine;

/// <summary>
/// Level one's password machine: shows and hides its keypad panel (the object holding
/// FirstLevelPassword) and brings out the level's key, which is hidden until then.
/// </summary>
public class PasswordMachine : InteractableZone
{
    public GameObject passwordPannel;
    public GameObject key;

    public void PasswordPannelActive()
    {
        passwordPannel.SetActive(true);
    }

    public void PasswordPannelDeactive()
    {
        passwordPannel.SetActive(false);
    }

    public void GenerateKey()
    {
        key.SetActive(true);
    }
}
