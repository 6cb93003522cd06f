/*
 * Rotates main about its own X axis at degreesPerSecond. Each direct child is turned back by the
 * same step about main's new world X axis, so the children circle while their world orientation
 * stays the same.
 */
using UnityEngine;

public class FerrisWheelAnimator : MonoBehaviour
{
    [SerializeField] float degreesPerSecond = 30f;
    [SerializeField] Transform main;

    void Update()
    {
        if (main == null)
        {
            // Falls back to this object's transform when main is unassigned; the check runs every
            // frame.
            main = transform;       // fallback
        }

        float step = degreesPerSecond * Time.deltaTime;

        /* ── ① 親を X 軸で回転 ─────────────────────────── */
        main.Rotate(Vector3.right, step, Space.Self);

        /* ── ② 回転後の「現在の X 軸」を取得 ──────────── */
        Vector3 worldAxisX = main.right;   // = 親の right ベクトル

        int childCount = main.childCount;
        for (int i = 0; i < childCount; ++i)
        {
            // Only direct children are counter-rotated; deeper descendants follow their parent
            // child.
            main.GetChild(i)
                .Rotate(worldAxisX, -step, Space.World); // 子を逆回転
        }
    }
}
