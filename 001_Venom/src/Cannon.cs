/*
 * Sets the animator's Fire trigger each time a collider tagged Player enters this object's 2D
 * trigger.
 */
using UnityEngine;

public class Cannon : MonoBehaviour
{
    [SerializeField]
    private Animator animator;

    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (animator == null)
        {
            Debug.Log("Animator is null");
            return;
        }

        if (collider.CompareTag("Player"))
        {
            animator.SetTrigger("Fire");
        }
    }
}
