/// <summary>
/// Level two's electric box: a switch that MovingPlatformOnActivate runs on.
/// </summary>
public class ElectricBox : InteractableZone
{
    public bool switchOn;

    public void OnOffSwitch()
    {
        switchOn = !switchOn;
    }
}
