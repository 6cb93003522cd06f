/*
 * Measures how long a Player-tagged object stays inside this trigger and raises OnTimeUp with this
 * collider's index each time areaTimerMax is reached. Entering starts the timer, and leaving stops
 * it and sets it to zero.
 */
using System;
using UnityEngine;

public class AreaTimerCollision : MonoBehaviour
{
    /// <summary>
    /// Compared with areaTimer, which adds Time.deltaTime each frame and so counts seconds.
    /// </summary>
    [SerializeField] private float areaTimerMax = 5000f;
    [SerializeField] private float areaTimer;
    [SerializeField] private bool isAreaTimerOn;
    [SerializeField] private bool isAreaTimerChecked;
    public bool IsAreaTimerChecked 
    {
        get => isAreaTimerChecked;
        set => isAreaTimerChecked = value;
    }

    //Dlagの何番目かを示すデータ
    [SerializeField]
    private int myColNum;
    public int MyColNum
    {
        set => myColNum = value;
    }

    public Action<int> OnTimeUp;

    void Start()
    {
        ResetTimer();
    }

    void Update()
    {
        if (isAreaTimerOn)
        {
            areaTimer += Time.deltaTime;
            TimerCheck();
        }
    }
    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.CompareTag("Player"))
        {
            StartTimer();
        }
    }

    private void OnTriggerExit2D(Collider2D collider)
    {
        if (collider.gameObject.CompareTag("Player"))
        {
            StopTimer();
            ResetTimer();
        }
    }

    public void StartTimer()
    {
        isAreaTimerChecked = false;
        isAreaTimerOn = true;
    }

    public void StopTimer()
    {
        isAreaTimerOn = false;
    }

    public void ResetTimer()
    {
        areaTimer = 0;
    }

    public float GetTimer()
    {
        return areaTimer;
    }

    void TimerCheck()
    {
        if(areaTimer >= areaTimerMax && !isAreaTimerChecked)
        {
            isAreaTimerChecked = true;
            OnTimeUp?.Invoke(myColNum);

            // Restarting here makes the event repeat. StartTimer clears isAreaTimerChecked, so
            // each further areaTimerMax spent inside fires OnTimeUp again.
            ResetTimer();
            StartTimer();
        }
    }
}
