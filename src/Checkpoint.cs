using UnityEngine;

public class Checkpoint : MonoBehaviour
{
    public LevelManager levelmanager;

    private AdmobAdsManager activateBannerAd;
    // Start is called before the first frame update
    void Start()
    {
        levelmanager = FindObjectOfType<LevelManager>();
        activateBannerAd = FindObjectOfType<AdmobAdsManager>();
    }

    // Update is called once per frame
    void Update()
    {

    }





    //-------------------------------------Separate Functions---------------------------------
    //must put collider on checkpoint object and we are done
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            // The last checkpoint touched wins, even an earlier one revisited.
            levelmanager.currentCheckpoint = gameObject;
            // Called on every entry, so the banner is shown each time the player passes through.
            activateBannerAd.OnClickShowBanner();
        }
    }
}
