using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Water slider UI; the super-jump method has an empty body.
/// </summary>
public class InGameUI_Manager : MonoBehaviour
{
    [SerializeField] private Canvas canvas;
    public Slider slider;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// The slider clamps the value to its own min and max.
    /// </summary>
    public void SetWaterValue(float nowWaterValue)
    {
        slider.value = nowWaterValue;
    }

    public void SetSuperJumpRateValue(float nowSJRateValue)
    {
    }
}
