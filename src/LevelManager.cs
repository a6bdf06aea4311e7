/*
 * Runs the player's death and respawn sequence. RespawnPlayer starts a coroutine that spawns
 * particles, hides and freezes the player, disables the hand and takes a score penalty. After
 * respawnDelay it moves the player to currentCheckpoint and restores control, the hand and full
 * health. Start must have found a PlayerController and a HealthManager first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelManager : MonoBehaviour
{

    private PlayerController player;

    public GameObject currentCheckpoint;
    private Animator anim;

    public GameObject deathParticle;
    public GameObject bloodParticles;
    public float respawnDelay;

    public bool respawnded;

    public HealthManager healthManager;


    private float gravityStore;

    public int pointPenaltyOnDeath;

    public GameObject hand;


    // Start is called before the first frame update
    void Start()
    {
        player = FindObjectOfType<PlayerController>();
        anim = player.GetComponent<Animator>();

        healthManager = FindObjectOfType<HealthManager>();
    }

    // Update is called once per frame
    void Update()
    {
   
    }

    public void RespawnPlayer()
    {
        // The coroutine is started by its name string, so the method must keep the name
        // RespawnPlayerCo.
        StartCoroutine("RespawnPlayerCo");
    }

    public IEnumerator RespawnPlayerCo()
    {
        Instantiate(deathParticle, player.transform.position, player.transform.rotation);
        Instantiate(bloodParticles, player.transform.position, player.transform.rotation);
        player.enabled = false;
        player.GetComponent<Renderer>().enabled = false;
        // Gravity is saved and then zeroed along with velocity, so the hidden body stays in place
        // during the delay; gravityStore is restored after the wait.
        gravityStore = player.GetComponent<Rigidbody2D>().gravityScale;
        player.GetComponent<Rigidbody2D>().gravityScale = 0f;
        player.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        hand.SetActive(false);



        ScoreManager.AddPoints(-pointPenaltyOnDeath);

        yield return new WaitForSeconds(respawnDelay);
        player.GetComponent<Rigidbody2D>().gravityScale = gravityStore;
        player.transform.position = currentCheckpoint.transform.position;
        anim.SetTrigger("Respawned");


        // Clearing knockBackCount makes PlayerController's Update drive velocity from input again
        // instead of from knockback.
        player.knockBackCount = 0f;
        player.enabled = true;
        hand.SetActive(true);
        healthManager.FullHealth();
        healthManager.isDead = false;


        player.GetComponent<Renderer>().enabled = true;
    }
}
