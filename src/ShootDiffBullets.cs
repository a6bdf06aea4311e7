/*
 * Fires repeatedly while the shooting flag is set, using the revolver or the water gun depending
 * on which of those objects is active, at most once per shotDelay. FireStar and StopShooting only
 * set the flag, and Update does the timing.
 */
using UnityEngine;

public class ShootDiffBullets : MonoBehaviour
{
    public bool shooting;

    public float shotDelay;
    private float shotDelayCounter;

    public Transform firePoint;
    public GameObject bullet;
    public GameObject fireSparkels;

    public Transform waterBulletPoint;
    public GameObject waterBullet;
    public GameObject waterSparkels;

    public GameObject revolver;
    public GameObject waterGun;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    // Update is called once per frame
    void Update()
    {
        // The counter keeps falling even while not shooting, so the first shot after a pause fires
        // immediately.
        shotDelayCounter -= Time.deltaTime;
        if (shooting && revolver.activeSelf == true)
        {
            if (shotDelayCounter <= 0)
            {
                Instantiate(bullet, firePoint.position, firePoint.rotation);
                Instantiate(fireSparkels, firePoint.transform.position, firePoint.transform.rotation);
                shotDelayCounter = shotDelay;
            }
        }

        // Both guns share one counter, so with a positive shotDelay, if both objects were active
        // only the revolver would fire in a given frame.
        if (shooting && waterGun.activeSelf == true)
        {
            if (shotDelayCounter <= 0)
            {
                Instantiate(waterBullet, waterBulletPoint.position, waterBulletPoint.rotation);
                Instantiate(waterSparkels, waterBulletPoint.transform.position, waterBulletPoint.transform.rotation);
                shotDelayCounter = shotDelay;
            }
        }
    }

    public void FireStar()
    {
        shooting = true;
    }

    public void StopShooting()
    {
        shooting = false;
    }
}
