using UnityEngine;

/// <summary>
/// A level-two candle: ActivateObject lights its flame, or puts it out when lit. LevelSeceondDoor1
/// watches the flames. FirstCandle to FourthCandle differ only in their type.
/// </summary>
public class Candle : InteractableZone
{
    public GameObject flame;

    public void ActivateObject()
    {
        flame.SetActive(!flame.activeSelf);
    }
}
