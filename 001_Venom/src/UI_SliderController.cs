using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Caches the Slider on the same GameObject when the scene starts.
/// </summary>
public class UI_SliderController : MonoBehaviour
{
    Slider slider;

    // Start is called before the first frame update
    void Start()
    {
        slider = this.GetComponent<Slider>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
