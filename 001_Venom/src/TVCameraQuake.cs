/*
 * Shakes this camera vertically around its starting position with a series of tweened moves that
 * alternate down and up with a shrinking random amplitude. The CinemachineBrain is off during the
 * shake; afterwards the code restores the position, re-enables the brain and calls onFinishQuaked.
 */
using System;
using Cinemachine;
using Cysharp.Threading.Tasks;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// TVカメラをあおるスクリプト
/// </summary>
public class TVCameraQuake : MonoBehaviour
{
    // 最大のあおり幅
    [SerializeField] float maxQuake = 1.4f;
    // カメラがボスを移動する速さ
    [SerializeField] float cameraSpeed = 0.025f;
    // あおる回数
    [SerializeField] int quakeNumber = 6;

    Vector3 nextPosition;

    public Action onFinishQuaked;

    public async UniTaskVoid FallQuake()
    {
        Debug.Log("quake");
        Vector3 originalPosition = this.gameObject.transform.position;
        var cinemachineBrain = GetComponent<CinemachineBrain>();
        // With the brain disabled, the tweens below move this transform directly until the shake
        // ends.
        cinemachineBrain.enabled = false;

        float nowMaxQuake = maxQuake;
        for (int i = 0; i < quakeNumber; i++)
        {
            // Even steps move down and odd steps move up by the current amplitude.
            switch (i % 2)
            {
                case 0:
                    nextPosition = new Vector3(originalPosition.x, originalPosition.y - nowMaxQuake, originalPosition.z);
                    break;
                case 1:
                    nextPosition = new Vector3(originalPosition.x, originalPosition.y + nowMaxQuake, originalPosition.z);
                    break;
            }


            // The last step returns to the start, so quakeNumber 6 gives five offset moves and one
            // return.
            if (i == quakeNumber - 1)
                nextPosition = originalPosition;

            await transform.DOPath(new Vector3[] { nextPosition }, cameraSpeed, PathType.CatmullRom, PathMode.Full3D).AsyncWaitForCompletion();

            // The next amplitude is a random value between 80 and 100 percent of the current one;
            // for example, 1.4 becomes a value from 1.12 to 1.4.
            nowMaxQuake = UnityEngine.Random.Range(nowMaxQuake * 4 / 5, nowMaxQuake);
        }
        // The position is set explicitly after the tweens so the camera ends exactly where it
        // started.
        this.transform.position = originalPosition;
        cinemachineBrain.enabled = true;

        onFinishQuaked?.Invoke();
    }
}
