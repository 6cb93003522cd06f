/*
 * Grows an elongation value each frame while the player is grounded and drives TargetLineView with
 * it. Fast spinning slows the growth. Jump and land calls from outside reset the value and freeze
 * or restore the view.
 */
using UnityEngine;

public class TargetLine : MonoBehaviour
{
    [Header("TargetLineViewの設定")]
    [SerializeField] private TargetLineView targetLineView; // ターゲットビュー

    [Header("伸び率の設定")]
    [SerializeField] private float elongationRate; // 伸び率
    private float minElongationRate = 0f; // 最小伸び率

    [Header("TargetLineの設定")]
    [SerializeField] private bool isTargetLineEnabled = true; // ターゲットラインの表示フラグ
    [SerializeField] private float elongationIncreaseRate = 0.1f; // 伸び率の増加速度
    [SerializeField] private float angularVelocityMultiplier = 0.05f; // 伸び率の増加変化
    [SerializeField] private float maxElongationRate = 1.3f;

    [Header("角速度の設定")]
    [SerializeField] private float maxAngularVelocity = 720f; // 緩やかに増加を始める
    [SerializeField] private float minAngularVelocity = 30f; // 増加のスタート時のしきい値

    [Header("着地制御")]
    [SerializeField] private Rigidbody2D playerRigidbody; // プレイヤーのリジッドボディ
    private float lastLandTime; // 最後に着地した時間
    [System.NonSerialized]
    public bool onTrumpoline;

    void Start()
    {
        
    }

    void Update()
    {
        //ターゲットラインが表示されていない場合、処理を終了
        if (!isTargetLineEnabled) return;

        //プレイヤーのRigidbody2Dが設定されていない場合は処理を終了
        if (playerRigidbody == null) return;

        //角速度を0~1に正規化する
        float angularVelocityFactor = Mathf.Clamp01((Mathf.Abs(playerRigidbody.angularVelocity) - minAngularVelocity) / (maxAngularVelocity - minAngularVelocity));

        // 角速度係数を伸び率の増加速度に掛ける
        float elongationMultiplier = -angularVelocityFactor * angularVelocityMultiplier;

        // 伸び率を時間に応じて変更
        elongationRate += elongationIncreaseRate + elongationMultiplier;

        // 伸び率を最小値～最大値の間に制限
        elongationRate = Mathf.Clamp(elongationRate, minElongationRate, maxElongationRate);

        // TargetLineViewに伸び率を渡す
        if (targetLineView != null)
        {
            targetLineView.SetElongationRate(elongationRate);
        }
    }

    //Playerのジャンプ時に呼ばれるメソッド
    public void OnJump(bool isFirstJump)
    {
        // Each jump restarts the line from zero length.
        elongationRate = 0f;

        if (targetLineView != null)
        {
            targetLineView.OnJump();
        }

        // ラインを即座に隠す
        if(!isFirstJump) targetLineView.HideLine();
    }

    //ターゲットラインの表示を設定するメソッド
    public void ActivateTargetLine(bool isActive)
    {
        isTargetLineEnabled = isActive;

        if (isTargetLineEnabled)
        {
            // 表示された場合、伸び率をリセット
            elongationRate = 0f;
        }
        else
        {
            // 非表示の場合、TargetLineViewを非表示にする
            if (targetLineView != null)
            {
                targetLineView.HideLine();
            }
        }
    }

    //ジャンプ後の着地時に呼ばれるメソッド
    public void OnLand()
    {
        // On a trampoline the view is not told of the landing, so it stays frozen in its jump
        // state.
        if (onTrumpoline)
        {
            return;
        }

        // 着地時に現在の伸び率を反映させる
        if (targetLineView != null)
        {
            targetLineView.OnLand(); // 着地時にターゲットビューに通知
            targetLineView.SetElongationRate(elongationRate); // 現在の伸び率を反映
        }
    }

    public float GetElongationRate()
    {
        return elongationRate;
    }
}
