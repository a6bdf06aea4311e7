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
        
        // Every collider that enters must have an EnemyHealth component.
        other.GetComponent<EnemyHealth>().giveDamage(damageToGive);

        if (other.transform.tag == "Enemy")
            Instantiate(bloodeffect, bloodSpot.position, bloodSpot.rotation);
    }
}
