/*
 * Trigger zone that puts a PlayerMover into climbing. Entering sets canClimbing, a direction of +1
 * when right is checked or -1 otherwise, and this zone's upperJumpPower. Leaving clears only
 * canClimbing, so direction and jump power keep the values from the last zone entered.
 */
using UnityEngine;

public class LandClimber : MonoBehaviour
{
    [SerializeField]
    private bool right = true;
    [SerializeField]
    private float upperJumpPower = 3f;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.GetComponent<PlayerMover>() == null) { return; }
        other.GetComponent<PlayerMover>().canClimbing = true;

        if (right)
        {
            other.GetComponent<PlayerMover>().direction = 1f;
        }
        else
        {
            other.GetComponent<PlayerMover>().direction = -1f;
        }

        other.GetComponent<PlayerMover>().upperJumpPower = upperJumpPower;
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.GetComponent<PlayerMover>() == null) { return; }
        other.GetComponent<PlayerMover>().canClimbing = false;
    }
}
