/*
 * Launches a water shot straight toward the Pointer's position at speed, and the shot destroys
 * itself after 1.6 seconds. On spawn it adds one to ChangeGun's waterBulletCount, so the gun
 * switches back after three shots. Only SecondTypeEnemy colliders stop it and take damage.
 */
using UnityEngine;

public class WaterBullet : MonoBehaviour
{
    public float speed;
    private Rigidbody2D rb;
    public GameObject impactEffect;
    public int damageToGive;



    public Transform pointer;


    private Vector2 target;

    private ChangeGun countTheBullets;


    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        pointer = GameObject.FindGameObjectWithTag("Pointer").transform;
        // Normalizing before scaling keeps the speed fixed whatever the pointer's distance; for
        // example, an offset of (3,4) gives (0.6,0.8) times speed.
        target = (pointer.position - transform.position).normalized * speed;
        rb.velocity = new Vector2(target.x, target.y);
        Destroy(gameObject, 1.6f);

        countTheBullets = FindObjectOfType<ChangeGun>();
        countTheBullets.waterBulletCount += 1;

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("SecondTypeEnemy"))
        {
            Instantiate(impactEffect, transform.position, transform.rotation);
            Destroy(gameObject);

           other.GetComponent<EnemyHealth>().giveDamage(damageToGive);


        }
    }


}
