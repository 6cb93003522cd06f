/*
 * Draws an arrow made of sprite segments and keeps it trailing the player. The number of segments
 * shown follows the rate passed in by TargetLine. OnJump freezes its pose until OnLand snaps it
 * back. A feedback plays when every segment first becomes visible.
 */
using UnityEngine;
using MoreMountains.Feedbacks;

public class TargetLineView : MonoBehaviour
{
    [Header("追従設定")]
    [SerializeField] private GameObject player; // 追従対象のplayerオブジェクト
    [SerializeField] private float positionFollowSpeed = 5f; // 位置追従の速度
    [SerializeField] private float rotationFollowSpeed = 3f; // 回転追従の速度
    private Vector3 positionOffset; // プレイヤーに対するオフセット
    private Quaternion rotationOffset; // プレイヤーに対する回転オフセット

    [Header("矢印の要素")]
    [SerializeField] private GameObject[] lineElements; // 矢印の各要素（Sprite）
    [SerializeField] private float hideDelay = 0.5f; // 矢印を非表示にするまでの遅延時間（秒）
    private bool isJumping = false; // 現在ジャンプ中かどうかのフラグ
    private Vector3 fixedPosition; // 固定された位置
    private Quaternion fixedRotation; // 固定された回転
    private float jumpStartTime; // ジャンプが開始された時間
    private bool wasFullyDisplayed = false; // フルに表示されていたかどうか
    [SerializeField] MMF_Player fullyDisplayedMMF;

    private float lastRate = 0;
    void Start()
    {
        // 親オブジェクトから切り離して独立させる
        transform.SetParent(null);

        if (player != null)
        {
            // オフセットを計算
            positionOffset = transform.position - player.transform.position;
            // The offsets are taken from the starting pose and applied relative to the player's
            // rotation in Update and OnLand.
            rotationOffset = Quaternion.Inverse(player.transform.rotation) * transform.rotation;
        }

        // 初期状態では矢印を非表示
        SetElongationRate(0);
    }

    void Update()
    {
        if(player == null)
        {
            return;
        }

        if (isJumping)
        {
            // ジャンプ中は固定位置と回転を維持
            transform.position = fixedPosition;
            transform.rotation = fixedRotation;

            // 遅延後に矢印を非表示
            if (!wasFullyDisplayed && Time.time - jumpStartTime >= hideDelay)
            {
                HideLine();
            }
            return;
        }

        // プレイヤーの位置と回転に基づいて目標位置と回転を計算
        Vector3 targetPosition = player.transform.position + player.transform.rotation * positionOffset;
        Quaternion targetRotation = player.transform.rotation * rotationOffset;

        // Vector3.Lerpを使って位置をスムーズに補間
        transform.position = Vector3.Lerp(transform.position, targetPosition, positionFollowSpeed * Time.deltaTime);

        // Quaternion.Lerpを使って回転をスムーズに補間
        transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, rotationFollowSpeed * Time.deltaTime);
    }


    public void OnJump()
    {
        isJumping = true;
        fixedPosition = transform.position; // ジャンプ開始時の位置を固定
        fixedRotation = transform.rotation; // ジャンプ開始時の回転を固定
        jumpStartTime = Time.time; // ジャンプ開始時刻を記録
        // Starts true and becomes false if any segment is missing or inactive, so an empty array
        // counts as fully displayed.
        wasFullyDisplayed = true;

        // 全てのline要素が表示されているか確認する
        if(lineElements != null && lineElements.Length > 0)
        {
            foreach (var element in lineElements)
            {
                if(element == null || !element.activeSelf)
                {
                    wasFullyDisplayed = false;
                    break;
                }
            }
        }
    }

    // 着地時に呼ばれるメソッド
    public void OnLand()
    {
        isJumping = false; // ジャンプ状態を解除

        // プレイヤーの位置に即座に戻す
        transform.position = player.transform.position + player.transform.rotation * positionOffset;

        // プレイヤーの回転に即座に戻す
        transform.rotation = player.transform.rotation * rotationOffset;
    }

    // 矢印を非表示にする
    public void HideLine()
    {
        if (lineElements == null || lineElements.Length == 0) return;

        foreach (var element in lineElements)
        {
            element.SetActive(false);
        }
    }

    // 伸び率に基づいて矢印の表示を設定
    public void SetElongationRate(float rate)
    {
        // 矢印やラインが設定されていない場合はスキップ
        if (lineElements == null || lineElements.Length == 0 || isJumping) return;

        // 伸び率を0~1に正規化
        rate = Mathf.Clamp01(rate);

        // 表示する矢印の数を伸び率に基づいて計算
        int visibleCount = Mathf.CeilToInt(lineElements.Length * rate);

        // 各矢印の表示状態を更新
        for (int i = 0; i < lineElements.Length; i++)
        {
            if (lineElements[i] != null)
            {
                lineElements[i].SetActive(i < visibleCount);
            }
        }

        // 全ての矢印が表示されているかを確認
        bool isFullyDisplayed = true;
        for (int i = 0; i < lineElements.Length; i++)
        {
            if (lineElements[i] == null || !lineElements[i].activeSelf)
            {
                isFullyDisplayed = false;
                break;
            }
        }

        // 以前は未表示で、今回初めて表示された場合に再生
        if (!wasFullyDisplayed && isFullyDisplayed)
        {
            fullyDisplayedMMF?.PlayFeedbacks();
        }

        wasFullyDisplayed = isFullyDisplayed;
    }

}
