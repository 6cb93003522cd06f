/*
 * Moves the panel to targetPosition and back on a looping DOTween sequence, and can also flip
 * through sprites as a frame animation when useAnimation is set and sprites are given. The
 * animation runs as a fire-and-forget loop that shows one sprite, waits 1/fps seconds and moves
 * on, until OnDestroy clears isAnimating.
 */
using UnityEngine;
using DG.Tweening;
using Cysharp.Threading.Tasks;
using System;

public class TutorialPannel : MonoBehaviour
{
    [SerializeField]
    private Transform targetPosition;
    [SerializeField]
    private float moveDuration = 2f;
    [SerializeField]
    private Ease easeType = Ease.InOutSine;
    [SerializeField]
    private int loops = -1;

    [SerializeField]
    private bool useAnimation = false;
    [SerializeField]
    private Sprite[] sprites;
    [SerializeField]
    private float fps = 12f;

    private Vector3 originalPosition;
    private Sequence moveSequence;
    private SpriteRenderer spriteRenderer;
    private bool isAnimating = false;

    // Start is called once before the first execution of Update after the MonoBehaviour is created
    private void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();

        if (targetPosition != null)
        {
            originalPosition = transform.position;
            StartMoving();
        }
        else
        {
            Debug.LogWarning("Target position is not set for TutorialPannel movement.");
        }

        if (useAnimation && sprites != null && sprites.Length > 0)
        {
            PlayAnimation().Forget();
        }
    }

    private void OnDestroy()
    {
        moveSequence?.Kill();
        // The loop notices this flag only after its current delay ends, then exits without
        // touching the renderer again.
        isAnimating = false;
    }

    private void StartMoving()
    {
        moveSequence = DOTween.Sequence();
        moveSequence.Append(transform.DOMove(targetPosition.position, moveDuration).SetEase(easeType));
        moveSequence.Append(transform.DOMove(originalPosition, moveDuration).SetEase(easeType));
        moveSequence.SetLoops(loops);
    }

    private async UniTaskVoid PlayAnimation()
    {
        if (spriteRenderer == null || sprites == null || sprites.Length == 0)
        {
            return;
        }

        isAnimating = true;
        int currentIndex = 0;
        // At the default 12 fps each frame lasts about 0.083 seconds; fps must be above zero, as
        // 1/0 gives an infinite time that TimeSpan.FromSeconds rejects.
        float frameTime = 1f / fps;

        while (isAnimating)
        {
            spriteRenderer.sprite = sprites[currentIndex];
            // Wraps the index: with 4 sprites it shows 0, 1, 2, 3, then 0 again.
            currentIndex = (currentIndex + 1) % sprites.Length;

            await UniTask.Delay(TimeSpan.FromSeconds(frameTime));
        }
    }

    // Update is called once per frame
    private void Update()
    {
        
    }
}
