/*
 * Pins the object to the world rotation it had in Start, reapplying it in LateUpdate after Update
 * changes.
 */
using UnityEngine;

public class KeepRotation : MonoBehaviour
{
    private Quaternion initialRotation;

    void Start()
    {
        // 初期の回転値を保存
        initialRotation = transform.rotation;
    }

    void LateUpdate()
    {
        // 回転を保存された初期値に固定
        transform.rotation = initialRotation;
    }
}
