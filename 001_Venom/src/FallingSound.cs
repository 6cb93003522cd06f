/*
 * Plays the falling sound effect when an object tagged Player enters this trigger.
 */
using UnityEngine;

public class FallingSound : MonoBehaviour
{
    //落下音ならしながら死んでいく
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag != "Player") return;

        KanKikuchi.AudioManager.SEManager.Instance.Play("SE/Duck/falling");
    }
}
