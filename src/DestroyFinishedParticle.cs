using UnityEngine;

public class DestroyFinishedParticle : MonoBehaviour
{
    private ParticleSystem thisParticleSystem;
    // Start is called before the first frame update
    void Start()
    {
        thisParticleSystem = GetComponent<ParticleSystem>();
    }

    // Update is called once per frame
    void Update()
    {
        // A system that is not playing on its first Update, for example one that is not set to
        // play on awake, is destroyed at once.
        if (thisParticleSystem.isPlaying)
            return;
        Destroy(gameObject);
    }

    /// <summary>
    /// Needs a renderer on this object; it fires once no camera sees it.
    /// </summary>
    private void OnBecameInvisible()
    {
        Destroy(gameObject);
    }
}
