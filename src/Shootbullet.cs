/*
 * Fires a bullet and a spark effect from firePoint when FireStar is called and its delay counter
 * has run out. The counter only drops while FireStar is being called each frame.
 */
using UnityEngine;

public class Shootbullet : MonoBehaviour
{

    public Transform firePoint;

    public GameObject bullet;

    public float shotDelay;
    private float shotDelayCounter;

    public GameObject fireSparkels;

    // Start is called before the first frame update
    void Start()
    {
        shotDelayCounter -= Time.deltaTime;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void FireStar()
    {
        shotDelayCounter -= Time.deltaTime;

        if (shotDelayCounter <= 0)
        {
            Instantiate(bullet, firePoint.position, firePoint.rotation);
            Instantiate(fireSparkels, firePoint.transform.position, firePoint.transform.rotation);
            shotDelayCounter = shotDelay;
            // Subtracting one frame here counts the current frame toward the delay; for example, a
            // shotDelay of 0.5 with 0.02-second frames leaves 0.48.
            shotDelayCounter -= Time.deltaTime;
        }


    }
}
