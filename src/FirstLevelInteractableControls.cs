/*
 * Routes the player's interact and release actions to the first level's exit, pushable box and
 * password machine, each found once at Start. Interacting checks each object's own flags
 * independently, so several can fire in one call; NonInteracting always releases the box.
 */
using UnityEngine;

public class FirstLevelInteractableControls : MonoBehaviour
{
    //level 1 interactable objects:
    LevelLoaderWithLoadingBar levelExit;
    Movable movingObjects;
    PasswordMachine levelFirstPassword;


    void Start()
    {
        levelFirstPassword = FindObjectOfType<PasswordMachine>();
        levelExit = FindObjectOfType<LevelLoaderWithLoadingBar>();
        movingObjects = FindObjectOfType<Movable>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    //---------------------------------Separate Functions:------------------------------------
    //level annotations:
#region "Object Interactions":

    public void Interacting()
    {
        //level change by enter key
        if (levelExit.playerInZone && levelExit.gotKey)
        {
            // Needs both the exit zone and the key flag.
            levelExit.LoadLevel();
        }

        //pulling heavy objects:
        if (movingObjects.boxPullable)
        {
            movingObjects.Boxpulling();
        }
        if (levelFirstPassword.playerInZone)
        {
            levelFirstPassword.PasswordPannelActive();
        }

    }

    public void NonInteracting()
    {
        movingObjects.BoxNotPulling();
    }
#endregion
}
