using UnityEngine;

/// <summary>
/// Level two's pipe panel: shows and hides the pipe puzzle panel (the object holding
/// PipePuzzelPannel). Once allDone, the barrier that it guards is removed.
/// </summary>
public class PipeElectricPannel : InteractableZone
{
    public GameObject pipePannel;
    public GameObject barrier;
    public bool allDone;

    // Update is called once per frame
    void Update()
    {
        // PipePuzzelPannel sets allDone once all six pipes stand straight.
        if (allDone)
        {
            Destroy(barrier);
        }
    }

    public void PannelActive()
    {
        pipePannel.SetActive(true);
    }

    public void PannelDeactive()
    {
        pipePannel.SetActive(false);
    }
}
