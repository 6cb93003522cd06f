/*
 * Moves the object to targetPosition and back on a DOTween sequence, repeated loops times, where
 * -1 repeats forever; with moveDuration 2, one round trip takes 4 seconds.
 */
using DG.Tweening;
using UnityEngine;

public class Sign : MonoBehaviour
{
    [SerializeField] 
    private Transform targetPosition; 
    [SerializeField] 
    private float moveDuration = 2f;  
    [SerializeField]
    private Ease easeType = Ease.InOutSine; 
    [SerializeField]
    private int loops = -1;           

    private Vector3 originalPosition; 
    private Sequence moveSequence;    

    private void Start()
    {
        if (targetPosition != null)
        {
            originalPosition = transform.position;

            StartMoving();
        }
        else
        {
            Debug.LogWarning("Target position is not set for Sign movement.");
        }
    }

    private void OnDestroy()
    {
        // Killing the sequence stops it from driving the transform after this object is gone.
        moveSequence?.Kill();
    }

    private void StartMoving()
    {
        moveSequence = DOTween.Sequence();

        // The target's position is read once here, so later movement of the target is not
        // followed.
        moveSequence.Append(transform.DOMove(targetPosition.position, moveDuration).SetEase(easeType));

        moveSequence.Append(transform.DOMove(originalPosition, moveDuration).SetEase(easeType));

        moveSequence.SetLoops(loops);
    }
}
