using UnityEngine;

/// <summary>
/// Damages whatever enters its trigger and adds blood only on objects tagged "Enemy".
/// </summary>
public class Slicer : MonoBehaviour
{

    public int damageToGive;
    public GameObject bloodeffect;

    public Transform bloodSpot;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    private void OnTriggerEnter2D(Collider2D other)
    {
        
        // Only a collider with an EnemyHealth component takes damage.
        EnemyHealth health = other.GetComponent<EnemyHealth>();
        if (health != null)
            health.giveDamage(damageToGive);

        if (other.transform.tag == "Enemy")
            Instantiate(bloodeffect, bloodSpot.position, bloodSpot.rotation);
    }
}
