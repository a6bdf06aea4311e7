using UnityEngine;

public class FireDoorOpen : MonoBehaviour
{


    public GameObject fireMachine;
    public GameObject stopFire;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The fire barrier is removed as soon as the fire machine object is destroyed.
        if (fireMachine == null)
        {
            Destroy(stopFire);
        }
    }
}
