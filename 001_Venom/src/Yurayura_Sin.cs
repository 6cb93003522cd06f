/*
 * Makes the object sway by adding sine offsets to the local position, rotation and scale captured
 * at Start. Each axis gets its own random phase so the axes do not move in step. Speeds set how
 * fast each wave runs and amounts set how far it swings; with is2D, position stays flat on z and
 * rotation turns only about z.
 */
using UnityEngine;

public class Yurayura_Sin : MonoBehaviour
{
    [SerializeField]
    private float posSpeed = 1f;
    [SerializeField]
    private float rotSpeed = 1f;
    [SerializeField]
    private float scaleSpeed = 1f;

    [SerializeField]
    private float posAmount = 1f;
    [SerializeField]
    private float rotAmount = 1f;
    [SerializeField, Range(0f, 1f)]
    private float scaleAmount = 1f;

    [SerializeField]
    private bool is2D;

    private Vector3 initPos;
    private Vector3 initRot;
    private Vector3 initScale;
    private float[] posDiffs = new float[3];
    private float[] rotDiffs = new float[3];
    private float[] sclDiffs = new float[3];

    private void Start()
    {
        // 初期位置、回転、スケールの保存
        initPos = transform.localPosition;
        initRot = transform.localRotation.eulerAngles;
        initScale = transform.localScale;

        // ランダムな位相差の初期化
        SetRandomPhase(posDiffs);
        SetRandomPhase(rotDiffs);
        SetRandomPhase(sclDiffs);
    }

    private void Update()
    {
        UpdatePosition();
        UpdateRotation();
        UpdateScale();
    }

    private void SetRandomPhase(float[] diffs)
    {
        for (int i = 0; i < diffs.Length; i++)
        {
            // ランダムな位相差を設定
            diffs[i] = Random.Range(-1f, 1f) * Mathf.PI * 2f;
        }
    }

    private void UpdatePosition()
    {
        // With posAmount 1 each axis moves up to 1 unit either side of initPos.
        Vector3 offset = new Vector3(
            Mathf.Sin(Time.time * posSpeed + posDiffs[0]),
            Mathf.Sin(Time.time * posSpeed + posDiffs[1]),
            is2D ? 0f : Mathf.Sin(Time.time * posSpeed + posDiffs[2])
        ) * posAmount;

        transform.localPosition = initPos + offset;
    }

    private void UpdateRotation()
    {
        // The offset is in degrees, since Quaternion.Euler takes degrees: rotAmount 10 swings up
        // to 10 degrees around the starting angle.
        Vector3 offset = new Vector3(
            is2D ? 0f : Mathf.Sin(Time.time * rotSpeed + rotDiffs[0]),
            is2D ? 0f : Mathf.Sin(Time.time * rotSpeed + rotDiffs[1]),
            Mathf.Sin(Time.time * rotSpeed + rotDiffs[2])
        ) * rotAmount;

        transform.localRotation = Quaternion.Euler(initRot + offset);
    }

    private void UpdateScale()
    {
        // Example: with initScale 1 and scaleAmount 0.5, each axis swings between 0.5 and 1.5.
        Vector3 offset = new Vector3(
            Mathf.Sin(Time.time * scaleSpeed + sclDiffs[0]),
            Mathf.Sin(Time.time * scaleSpeed + sclDiffs[1]),
            Mathf.Sin(Time.time * scaleSpeed + sclDiffs[2])
        ) * scaleAmount;

        transform.localScale = initScale + offset;
    }
}
