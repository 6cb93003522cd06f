using UnityEngine;

/// <summary>
/// Holds no behaviour, so adding it to an object changes nothing at runtime.
/// </summary>
public class IrisTransition : MonoBehaviour
{

    // Start is called once before the first execution of Update after the MonoBehaviour is created
    private void Start()
    {
        
    }

    // Update is called once per frame
    private void Update()
    {
        
    }
}
