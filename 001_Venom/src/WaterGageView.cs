/*
 * Displays a water gauge whose fill is a vertical scale that eases each frame toward a target
 * capacity. It also shows drop icons for the jump count and an X mark for an empty gauge, and
 * plays shake and float feedbacks. Erase empties the gauge and hides its images.
 */
using MoreMountains.Feedbacks;
using UnityEngine;
using UnityEngine.UI;

public class WaterGageView : MonoBehaviour
{
    [SerializeField] private RectTransform water;
    [SerializeField] private MMF_Player shakeFeedback;
    [SerializeField] private MMF_Player floatFeedback;
    [SerializeField] private RectTransform[] waterDropsRect;
    [SerializeField] private GameObject xMark;
    [SerializeField] private GameObject back;
    [SerializeField] private GameObject frame;
    [SerializeField] private GameObject rectFrame;


    /// <summary>
    /// The target fill runs from 0 to 1, and waterVelo carries the SmoothDamp velocity from frame
    /// to frame.
    /// </summary>
    private float capacity = 1f;
    private float waterVelo = 0;

    void Start()
    {
        water.localScale = new Vector3(1, capacity, 1);
    }

    void Update()
    {
        // With a smooth time of 0.1 s, the shown fill nears the target within a few tenths of a
        // second after each SetCapacity.
        water.localScale = new Vector3(1, Mathf.SmoothDamp(water.localScale.y, capacity, ref waterVelo, 0.1f),1);
    }

    /// <summary>
    /// ゲージの量を 0.0 ~ 1.0 で指定します。
    /// </summary>
    public void SetCapacity(float value)
    {
        capacity = Mathf.Clamp01(value);

        // Because of the clamp, any value at or below 0 shows the X mark, and any value above 1
        // fills the gauge fully.
        xMark.SetActive(capacity <= 0);
    }

    /// <summary>
    /// 現在のジャンプ回数を表示している UI を更新します。
    /// </summary>
    public void UpdateJumpCountView(int value)
    {
        for(int i = 0; i < waterDropsRect.Length; i++)
        {
            // A drop shows only when its index is at least value; with three drops and value 1,
            // drop 0 hides while drops 1 and 2 show.
            waterDropsRect[i].gameObject.SetActive(i >= value);
        }
    }

    public void Shake()
    {
        shakeFeedback?.PlayFeedbacks();
    }

    /// <summary>
    /// 水をオブジェクトを浮かべている状態にする
    /// </summary>
    public void Float()
    {
        floatFeedback?.PlayFeedbacks();
    }

    /// <summary>
    /// Xマークを付ける、または消します。
    /// </summary>
    public void SetXMark(bool isActive)
    {
        xMark.SetActive(isActive);
    }

    /// <summary>
    /// 乾燥演出
    /// </summary>
    public void Erase()
    {
        // This turns the X mark on, but its Image is disabled at the end of this method.
        SetCapacity(0);

        for(int i = 0; i < waterDropsRect.Length; i++)
        {
            waterDropsRect[i].GetComponent<Image>().enabled = false;
            // Each drop and the back object need an Image on themselves and on their first child;
            // both Images are disabled.
            waterDropsRect[i].transform.GetChild(0).gameObject.GetComponent<Image>().enabled = false;
        }
        back.GetComponent<Image>().enabled = false;
        back.transform.GetChild(0).gameObject.GetComponent<Image>().enabled = false;

        frame.GetComponent<Image>().enabled = false;
        rectFrame.GetComponent<Image>().enabled = false;

        xMark.GetComponent<Image>().enabled = false;
    }
}
