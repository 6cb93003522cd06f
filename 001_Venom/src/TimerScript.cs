using UnityEngine;

public class TimerScript : MonoBehaviour
{
    [SerializeField]
    private float timer;
    private bool isTimerOn;
    // Start is called before the first frame update
    void Start()
    {
        // Begins counting as soon as the object starts, and never stops unless StopTimer is
        // called.
        StartTimer();
    }

    // Update is called once per frame
    void Update()
    {
        if (isTimerOn)
        {
            timer += Time.deltaTime;
        }
    }

    public void StartTimer()
    {
        isTimerOn = true;
    }

    public void StopTimer()
    {
        isTimerOn = false;
    }

    public void ResetTimer()
    {
        timer = 0f;
    }

    public float GetTimer()
    {
        return timer;
    }

    public void SetTimer(float time)
    {
        timer = time;
    }


}
