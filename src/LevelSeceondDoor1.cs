/*
 * A door that slides toward currentPoint at speed while the candles show one pattern: first and
 * third active, second and fourth inactive.
 */
using UnityEngine;

public class LevelSeceondDoor1 : MonoBehaviour
{
    public GameObject firstCandle;
    public GameObject secondCandle;
    public GameObject thirdCandle;
    public GameObject fourthCandle;

     public Transform currentPoint;
    public float speed;

    public GameObject lockSign;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (firstCandle.activeSelf && secondCandle.activeSelf == false && thirdCandle.activeSelf && fourthCandle.activeSelf == false)
        {
            // Movement happens only in frames where the pattern holds, so breaking it midway stops
            // the door.
            transform.position = Vector3.MoveTowards(transform.position, currentPoint.position, Time.deltaTime * speed);
            Destroy(lockSign);
        }    
    }
}
