using System;
using UnityEngine;

/// <summary>
/// Hold-to-fill bar: it fills while held, drains back after release, and reports once when full.
/// </summary>
public class ProgressBar : MonoBehaviour
{
    [Header("満タンまでの秒数")]
    [SerializeField]
    private float fillDuration = 1.5f;
    [Header("空になるまでの秒数")]
    [SerializeField]
    private float decreaseDuration = 0.5f;

    public Action onCompleteProgress;

    private float progress;
    private bool isProgressing;
    private bool isNeedDecrease;

    /// <summary>
    /// True while the bar drains back after a release.
    /// </summary>
    public bool IsNeedDecrease => isNeedDecrease;

    public void StartProgress()
    {
        isProgressing = true;
        isNeedDecrease = false;
    }

    public void StopProgress()
    {
        isProgressing = false;
        isNeedDecrease = progress > 0f;
    }

    public void ResetProgress()
    {
        progress = 0f;
        isProgressing = false;
        isNeedDecrease = false;
    }

    private void Update()
    {
        if (isProgressing)
        {
            progress += Time.deltaTime / fillDuration;
            if (progress >= 1f)
            {
                // Filling stops here, so a bar kept held reports only once.
                progress = 1f;
                isProgressing = false;
                onCompleteProgress?.Invoke();
            }
        }
        else if (isNeedDecrease)
        {
            progress -= Time.deltaTime / decreaseDuration;
            if (progress <= 0f)
            {
                progress = 0f;
                isNeedDecrease = false;
            }
        }
    }
}
