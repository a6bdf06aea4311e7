/*
 * Routes the player's interact action to the second level's exit, four candles, pipe panel and
 * electric box, each located once at Start by type. Interacting tests each object's playerInZone
 * flag independently, so overlapping zones activate more than one object in the same call.
 * NonInteracting does nothing here.
 */
using UnityEngine;

public class SecondLevelInteractableControls : MonoBehaviour
{
    //level 2 interactive objects;
    LevelLoaderWithLoadingBar levelExit;
    FirstCandle firstCandleAct;
    SecondCandle secondCandleAct;
    ThirdCandle thirdCandleAct;
    FourthCandle fourthCandleAct;
    PipeElectricPannel pipePannelactivate;
    ElectricBox steamElectric;
    void Start()
    {
        firstCandleAct = FindObjectOfType<FirstCandle>();
        secondCandleAct = FindObjectOfType<SecondCandle>();
        thirdCandleAct = FindObjectOfType<ThirdCandle>();
        fourthCandleAct = FindObjectOfType<FourthCandle>();
        levelExit = FindObjectOfType<LevelLoaderWithLoadingBar>();
        pipePannelactivate = FindObjectOfType<PipeElectricPannel>();
        steamElectric = FindObjectOfType<ElectricBox>();
    }

    // Update is called once per frame
    void Update()
    {

    }



    //---------------------------------Separate Functions:------------------------------------

    #region "Object Interactions"
    public void Interacting()
    {
        //level change by enter key
        if (levelExit.playerInZone && levelExit.gotKey)
        {
            // Loading needs both the exit zone and the key flag; standing in the zone alone does
            // nothing.
            levelExit.LoadLevel();
        }
        //candle Activator
        if (firstCandleAct.playerInZone)
        {
            // Each candle is a distinct type with its own field and check, so the four run one
            // after another in fixed order.
            firstCandleAct.ActivateObject();
        }

        //candle2 Activator
        if (secondCandleAct.playerInZone)
        {
            secondCandleAct.ActivateObject();
        }

        //candle3 Activator
        if (thirdCandleAct.playerInZone)
        {
            thirdCandleAct.ActivateObject();
        }

        //candle4 Activator
        if (fourthCandleAct.playerInZone)
        {
            fourthCandleAct.ActivateObject();
        }

        //pipe buttom activator
        if (pipePannelactivate.playerInZone)
        {
            pipePannelactivate.PannelActive();
        }

        if (steamElectric.playerInZone)
        {
            steamElectric.OnOffSwitch();
        }

    }
    public void NonInteracting()
    {

    }
    #endregion
}
