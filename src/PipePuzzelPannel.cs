/*
 * Checks each frame whether all six pipe parts sit at zero rotation about z. If they do, it marks
 * the scene's PipeElectricPannel allDone and closes its panel. Otherwise it sets allDone to false.
 */
using UnityEngine;

public class PipePuzzelPannel : MonoBehaviour
{
    PipeElectricPannel pipePannelactivate;

    public GameObject partFirst;
    public GameObject partSecond;
    public GameObject partThird;
    public GameObject partFourth;
    public GameObject partFifth;
    public GameObject partSixth;
    // Start is called before the first frame update
    void Start()
    {
        pipePannelactivate = FindObjectOfType<PipeElectricPannel>();
    }

    // Update is called once per frame
    void Update()
    {
        // eulerAngles.z comes back in the range 0 to 360, so this test holds only at exactly 0,
        // and a part resting at 359.9 fails it.
        if (partFirst.transform.eulerAngles.z <= 0)
        {
            if (partSecond.transform.eulerAngles.z <= 0)
            {
                if (partThird.transform.eulerAngles.z <= 0)
                {
                    if (partFourth.transform.eulerAngles.z <= 0)
                    {
                        if (partFifth.transform.eulerAngles.z <= 0)
                        {
                            if (partSixth.transform.eulerAngles.z <= 0)
                            {
                                pipePannelactivate.allDone = true;
                                pipePannelactivate.PannelDeactive();
                                // Returning here skips the reset below, so allDone stays true in
                                // the solved frame.
                                return;
                            }
                        }
                    }
                }
            }
        }

        pipePannelactivate.allDone = false;
    }

    /// <summary>
    /// Closes the panel without touching allDone.
    /// </summary>
    public void DeactivatePannel()
    {
        pipePannelactivate.PannelDeactive();
    }
}
