using UnityEngine;
using UnityEngine.UI;


public class DestroyObjectOverTime : MonoBehaviour
{

    public float lifeTime;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        lifeTime -= Time.deltaTime;
        // Strictly below zero. With lifeTime 2 the object goes after about 2 seconds; with 0 it
        // goes on the first frame.
        if (lifeTime < 0)
        {
            Destroy(gameObject);
        }
    }
}
