/*
 * Tracks an enemy's hit points, lowered through giveDamage, and checks them every frame; at zero
 * or below it awards score, removes the enemy and spawns death, coin and blood effects at its
 * position.
 */
using UnityEngine;

public class EnemyHealth : MonoBehaviour
{
    public int enemyHealth;
    public int pointsAddOnDeath;

    private Animator anim;
    public GameObject coineffect;
    public GameObject deathanim;
    public GameObject bloodsplash;
    private RippleProcessor rippled;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        rippled = FindObjectOfType<RippleProcessor>();
    }

    // Update is called once per frame
    void Update()
    {
        if (enemyHealth <= 0)
        {
            ScoreManager.AddPoints(pointsAddOnDeath);

            // Destroy takes effect at the end of the frame, so the transform is still readable for
            // the spawns below.
            Destroy(gameObject);


            Instantiate(deathanim, transform.position, transform.rotation);
            Instantiate(coineffect, transform.position, transform.rotation);
            Instantiate(bloodsplash, transform.position, transform.rotation);
        }
    }




    //---------------------------------#Seperated Functions#---------------------------

    //stting up enemy Health
    public void giveDamage(int damageToGive)
    {
        enemyHealth -= damageToGive;
        GetComponent<AudioSource>().Play();
    }


}
