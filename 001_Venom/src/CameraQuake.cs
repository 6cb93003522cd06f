/*
 * Shakes this object around its starting position with a run of short DOTween path moves whose
 * size shrinks at random. It then restores the position and raises onFinishQuaked.
 */
using UnityEngine;
using Cysharp.Threading.Tasks;
using DG.Tweening;
using System;

public class CameraQuake : MonoBehaviour
{

    //振動の大きさの最大値
    [SerializeField] private float maxQuake = 0.08f;
    [SerializeField] private float verticalQuakeRatio = 1.7f;
    [SerializeField] private float cameraSpeed = 0.035f;
    [SerializeField] private int quakeNumber = 14;
    private Vector3 nextPosition;
    public Action onFinishQuaked;

    public async UniTaskVoid FallQuake()
    {
        Debug.Log("quake");
        Vector3 originalPosition = this.gameObject.transform.position;

        float nowMaxQuake = maxQuake;

        for (int i = 0; i < quakeNumber; i++)
        {
            // Cycles down, right, up, left; vertical steps are scaled by verticalQuakeRatio, so
            // 0.08 moves 0.136 on y.
            switch (i % 4)
            {
                case 0:
                    nextPosition = new Vector3(originalPosition.x, originalPosition.y - nowMaxQuake * verticalQuakeRatio, originalPosition.z);
                    break;
                case 1:
                    nextPosition = new Vector3(originalPosition.x + nowMaxQuake, originalPosition.y, originalPosition.z);
                    break;
                case 2:
                    nextPosition = new Vector3(originalPosition.x, originalPosition.y + nowMaxQuake * verticalQuakeRatio, originalPosition.z);
                    break;
                case 3:
                    nextPosition = new Vector3(originalPosition.x - nowMaxQuake, originalPosition.y, originalPosition.z);
                    break;
            }
            // The final step targets the start point, so the shake ends where it began.
            if (i == quakeNumber - 1)
            {
                nextPosition = originalPosition;
            }

            await transform.DOPath(new Vector3[] { nextPosition }, cameraSpeed, PathType.CatmullRom, PathMode.Full3D)
            .AsyncWaitForCompletion();
            // Each step keeps 80–100% of the previous size; from 0.08, the next is between 0.064
            // and 0.08.
            nowMaxQuake = UnityEngine.Random.Range(nowMaxQuake * 4 / 5, nowMaxQuake);
        }
        // Snaps exactly to the start to remove any tween drift.
        transform.position = originalPosition;
        onFinishQuaked?.Invoke();
    }
}
