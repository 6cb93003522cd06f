using UnityEngine;

/// <summary>
/// ShimeTransition reads loadingCamera from this component, so it must be assigned in the prefab.
/// </summary>
public class LoadingScreen : MonoBehaviour
{
    public Camera loadingCamera;
    public Canvas loadingCanvas;

    // Start is called once before the first execution of Update after the MonoBehaviour is created
    private void Start()
    {
        
    }

    // Update is called once per frame
    private void Update()
    {
        
    }
}
