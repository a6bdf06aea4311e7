/*
 * A key pickup: touching the Player-tagged object sets gotKey on the scene's
 * LevelLoaderWithLoadingBar and removes the key.
 */
using UnityEngine;

public class KeyActivated : MonoBehaviour
{
    LevelLoaderWithLoadingBar levelkey;



    void Start()
    {
        levelkey = FindObjectOfType<LevelLoaderWithLoadingBar>();
    }

    // Update is called once per frame
    void Update()
    {
        // Spins 4 degrees per frame about y.
        transform.Rotate(0f, 4, 0f);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            levelkey.gotKey = true;
            Destroy(gameObject);
        }
    }




}
