/*
 * Bounces this object off colliders tagged Trampoline: it averages the contact normals, zeroes the
 * velocity, applies an impulse of ReflectionPower along that average, then ignores collisions for
 * 0.2 s.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class TrampolineInteraction : MonoBehaviour
{
    private bool isBouncing = false;
    private Rigidbody2D rb;
    private readonly float cooltime = 0.2f;

    void Awake()
    {
        TryGetComponent(out rb);
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (isBouncing)
        {
            return;
        }

        if (collision.gameObject.tag == "Trampoline")
        {
            Debug.Log("Collision");
            // Normals (0,1) and (1,0) average to (0.5,0.5): a 45° push shorter than unit length.
            Vector2 n = collision.contacts.Select(contact => contact.normal).Aggregate((sum, next) => sum + next) / collision.contacts.Length;

            rb.linearVelocity = Vector2.zero;
            Debug.Log(collision.gameObject.GetComponent<Trampoline>().ReflectionPower);
            rb.AddForce(n * collision.gameObject.GetComponent<Trampoline>().ReflectionPower, ForceMode2D.Impulse);
            StartCoroutine(Sleep(cooltime));
        }
    }

    private IEnumerator Sleep(float time)
    {
        isBouncing = true;
        yield return new WaitForSeconds(time);
        isBouncing = false;
    }

}
