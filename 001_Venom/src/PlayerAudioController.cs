/*
 * Plays one of the first four clips at random through the object's first AudioSource, which Start
 * fetches in place of the serialized one.
 */
using UnityEngine;

public class PlayerAudioController : MonoBehaviour
{
    [SerializeField] AudioSource source;
    [SerializeField] AudioClip[] clips;
    void Start()
    {
        source = GetComponents<AudioSource>()[0];
    
    }

    public void PlayDuckSound()
    {
        Debug.Log("kuac");
        var num = Random.Range(0, 4);
        AudioClip clip = clips[num];
        source.PlayOneShot(clip);
    }
}
