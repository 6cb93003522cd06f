/*
 * Links each child Rigidbody2D to its nearest other child with a SpringJoint2D at Start, then
 * every physics step pushes each body against its own velocity.
 */
using UnityEngine;

public class SoftBody2DControl : MonoBehaviour
{
    public float stiffness = 1f;
    public float damping = 0.1f;

    private Rigidbody2D[] rb2DArray;

    void Start()
    {
        rb2DArray = GetComponentsInChildren<Rigidbody2D>();

        foreach (Rigidbody2D rb in rb2DArray)
        {
            SpringJoint2D spring = rb.gameObject.AddComponent<SpringJoint2D>();
            spring.connectedBody = GetConnectedBody(rb);
            // stiffness serves both as spring frequency and as the velocity-opposing force scale.
            spring.frequency = stiffness;
            spring.dampingRatio = damping;
        }
    }

    void FixedUpdate()
    {
        foreach (Rigidbody2D rb in rb2DArray)
        {
            Vector2 velocity = rb.linearVelocity;
            // The force follows the velocity and is scaled by stiffness, so it opposes the motion.
            Vector2 force = rb.mass * velocity;
            rb.AddForce(-stiffness * force);
        }
    }

    /// <summary>
    /// Returns the closest other body by current position, or null when there is only one body.
    /// </summary>
    Rigidbody2D GetConnectedBody(Rigidbody2D rb)
    {
        float minDistance = float.MaxValue;
        Rigidbody2D connectedBody = null;

        foreach (Rigidbody2D otherRb in rb2DArray)
        {
            if (otherRb == rb)
                continue;

            float distance = Vector2.Distance(rb.position, otherRb.position);
            if (distance < minDistance)
            {
                minDistance = distance;
                connectedBody = otherRb;
            }
        }

        return connectedBody;
    }
}
