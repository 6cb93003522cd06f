/*
 * Moves a platform through a list of point transforms, either looping or going back and forth, and
 * reports each frame's step so that a rider can move with it. Motion runs in an async loop tied to
 * a cancellation token. Automatic blocks start the loop in Start, and any block restarts it
 * whenever the player enters its trigger. When the player leaves, it no longer follows, and
 * non-automatic blocks cancel the loop.
 */
using System.Threading;
using Cysharp.Threading.Tasks;
using UnityEngine;

public class MovingBlock : MonoBehaviour
{
    /// <summary>
    /// Start reads points[0], so the array needs at least one entry.
    /// </summary>
    [SerializeField] private Transform[] points;
    [SerializeField] private bool circlize;
    [SerializeField] private float speed = 2f;
    [SerializeField] private bool pointStop;
    /// <summary>
    /// Pause at each point, in milliseconds, used only when pointStop is set.
    /// </summary>
    [SerializeField] private int waitTime = 1000;
    [SerializeField] private bool automatically;
    [SerializeField] private bool playerRidden = true;
    private Vector3 nextPoint;
    /// <summary>
    /// Step taken this frame, passed to listeners as a displacement.
    /// </summary>
    private Vector3 moveablePoint;

    private int pointNumber;
    private bool pointPositiveDirection = true;
    private bool moving;
    private bool playerAttach;
    public System.Action<Vector3> onPlayerPositionChanged;
    private CancellationTokenSource moving_cts;
    void Start()
    {
        nextPoint = points[pointNumber].position;
        if (automatically)
        {
            moving_cts = new CancellationTokenSource();
            MovePlatform(moving_cts.Token).Forget();
        }
    }

    private async UniTaskVoid MovePlatform(CancellationToken token)
    {
        try
        {
            moving = true;
            while (!token.IsCancellationRequested)
            {
                // Computed before the move, so it equals the step about to be applied. On the
                // final approach it is shorter than speed × deltaTime.
                moveablePoint = Vector3.MoveTowards(transform.position, nextPoint, speed * Time.deltaTime) - transform.position;
                transform.position = Vector3.MoveTowards(transform.position, nextPoint, speed * Time.deltaTime);

                if (playerAttach)
                {
                    onPlayerPositionChanged?.Invoke(moveablePoint);
                }

                // Coming within 0.1 of the target selects the next point at once. With pointStop,
                // the loop then waits waitTime before moving again.
                if (Vector3.Distance(transform.position, nextPoint) < 0.1f)
                {
                    ChangeDirection();

                    if (pointStop)
                    {
                        await UniTask.Delay(waitTime);
                    }
                }

                await UniTask.Yield();

            }
        }
        catch (System.OperationCanceledException)
        {
            moving = false;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (playerRidden)
            {
                playerAttach = true;
            }

            // Re-aims at the current point and replaces any running loop, so only one loop moves
            // the block.
            nextPoint = points[pointNumber].position;

            moving_cts?.Cancel();
            moving_cts?.Dispose();

            moving_cts = new CancellationTokenSource();
            MovePlatform(moving_cts.Token).Forget();


        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        // Exits reported while the player object is inactive are ignored, so the player stays
        // attached.
        if (other.gameObject.tag == "Player" && other.gameObject.activeInHierarchy)
        {
            playerAttach = false;

            if (!automatically)
            {
                moving_cts?.Cancel();
            }
        }
    }

    /// <summary>
    /// With circlize, the index wraps from the last point to 0. Otherwise it reverses at either
    /// end. Example: with 3 points, moving forward from index 2 goes to index 1 and flips the
    /// direction.
    /// </summary>
    void ChangeDirection()
    {
        if (circlize)
        {
            if (pointNumber < points.Length - 1)
            {
                pointNumber++;
            }
            else
            {
                pointNumber = 0;
            }
        }
        else if (!circlize)
        {
            if (pointPositiveDirection)
            {
                if (pointNumber < points.Length - 1)
                {
                    pointNumber++;
                }
                else
                {
                    pointNumber--;
                    pointPositiveDirection = false;
                }
            }
            else if (!pointPositiveDirection)
            {
                if(pointNumber > 0)
                {
                    pointNumber--;
                }
                else
                {
                    pointNumber++;
                    pointPositiveDirection = true;
                }
            }
        }
        nextPoint = points[pointNumber].position;
    }

    private void OnDestroy()
    {
        moving_cts?.Cancel();
        moving_cts?.Dispose();
    }
}
