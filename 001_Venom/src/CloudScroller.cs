using UnityEngine;

public class CloudScroller : MonoBehaviour
{
    [Header("Scroll Settings")]
    [SerializeField]
    private float scrollSpeed = 1f; // 移動速度

    [Tooltip("x座標のループ範囲。minを下回ったらmaxへ戻す")]
    [SerializeField] 
    private Vector2 loopRangeX = new Vector2(-20f, 20f);

    private Transform cachedTransform;


    // Start is called once before the first execution of Update after the MonoBehaviour is created
    private void Start()
    {
        cachedTransform = transform;
    }

    // Update is called once per frame
    private void Update()
    {
        Vector3 pos = cachedTransform.position;

        // 毎フレーム、x座標からスクロール速度 (移動速度 x 経過秒) を引く。
        pos.x -= scrollSpeed * Time.deltaTime;

        // xがloopRangeXの最小値以下だったら戻す。
        if (pos.x <= loopRangeX.x)
        {
            // Snaps to max instead of carrying the overshoot, so -20.01 becomes 20. Looping needs
            // a positive speed, and one loop at speed 1 takes 40 s.
            pos.x = loopRangeX.y;
        }

        // transform.positionに計算完了した位置を代入。
        cachedTransform.position = pos;
    }
}
