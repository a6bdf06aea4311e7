/*
 * Each frame, shows each of three doors exactly when its matching lock object is inactive and
 * hides it while the lock is active. The doors therefore follow whatever other code deactivates
 * the locks.
 */
using UnityEngine;

public class LevelButtonSwitch : MonoBehaviour
{
    public GameObject firstDoorLock;
    public GameObject secondDoorLock;
    public GameObject thirdDoorLock;
    public GameObject firstDoor;
    public GameObject secondDoor;
    public GameObject thirdDoor;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Because this is checked every frame, reactivating a lock hides its door again.
        if (firstDoorLock.activeSelf == false)
        {
            firstDoor.SetActive(true);
        }
        else
        {
            firstDoor.SetActive(false);
        }


        if (secondDoorLock.activeSelf == false)
        {
            secondDoor.SetActive(true);
        }
        else
        {
            secondDoor.SetActive(false);
        }


        if (thirdDoorLock.activeSelf == false)
        {
            thirdDoor.SetActive(true);
        }
        else
        {
            thirdDoor.SetActive(false);
        }

    }
}
