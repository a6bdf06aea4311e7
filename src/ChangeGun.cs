/*
 * Swaps between a single gun and a water gun. Touching a WaterGun trigger while the single gun is
 * active switches to the water gun, and Update switches back once three water shots are counted.
 * WaterBullet adds one to waterBulletCount each time one spawns.
 */
using UnityEngine;

public class ChangeGun : MonoBehaviour
{
    public GameObject singleGun;
    public GameObject watergun;

    public float bulletCount;
    public float waterBulletCount;

    // Start is called before the first frame update
    void Start()
    {
        singleGun.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        if (watergun.activeSelf == true && waterBulletCount >= 3)
        {
            singleGun.SetActive(true);
            watergun.SetActive(false);
            // Resetting the count at the switch-back means the next water gun pickup counts its
            // shots from zero.
            waterBulletCount = 0;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("WaterGun"))
        {
            if(singleGun.activeSelf == true)
            {
                singleGun.SetActive(false);
                watergun.SetActive(true);
            }
        }
    }

    public void ResetGun()
    {
        singleGun.SetActive(true);
        watergun.SetActive(false);
    }


}
