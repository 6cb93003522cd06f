/*
 * Plays splash particles when an object tagged Player or MovebalObj enters this trigger while
 * falling faster than 3 units per second. Each assigned particle object is placed 2 units below
 * the entering object, and a diving sound plays for the player only.
 */
using UnityEngine;
using KanKikuchi.AudioManager;

public class WaterParticleSpawn : MonoBehaviour
{
    [SerializeField] GameObject[] waterParticles;
    void Start()
    {

    }

    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Player" || other.tag == "MovebalObj")
        {
            // Only falls count: a vertical velocity of -5 passes, while -2 or any upward motion
            // does not, and objects without a Rigidbody2D never splash.
            if(other.GetComponent<Rigidbody2D>() != null && other.GetComponent<Rigidbody2D>().linearVelocity.y < -3)
            {
                foreach(var particle in waterParticles)
                {
                    if(particle != null)
                    {
                        Vector3 position = new Vector3(other.gameObject.transform.position.x, other.gameObject.transform.position.y, other.gameObject.transform.position.z);
                        // Each entry moves every particle object to this spot before activating it
                        // and playing its ParticleSystem.
                        particle.transform.position = new Vector3(position.x, position.y - 2, position.z);
                        particle.SetActive(true);
                        particle.GetComponent<ParticleSystem>().Play();
                    }
                }

                if (other.tag == "Player")
                {
                    SEManager.Instance.Play("SE/Water/diving");
                }
            }
        }
    }
}
