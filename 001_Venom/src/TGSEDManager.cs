/*
 * Returns to the Title scene when the skip input action is performed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.InputSystem;
using DG.Tweening;

#nullable enable

public class TGSEDManager : MonoBehaviour
{
    [SerializeField]
    private ProgressBar progressBar;

    /// <summary>
    /// InputActionをまとめたアセット。Inspectorで設定できるようにする。
    /// </summary>
    [SerializeField]
    private InputActionAsset inputActions;

    
    
    /// <summary>
    ///Add UnityEvent
    /// </summary>
    /// <param name="context"></param>
    public void OnEDSkip(InputAction.CallbackContext context)
    {
        Debug.Log("Pressed");
        // Input callbacks arrive for the started, performed and canceled phases, so the log fires
        // on each but the scene loads only once the action is performed.
        if (context.performed)
        {
            LoadToTitle();
        }
    }

    public void LoadToTitle()
    {
        SceneManager.LoadScene("Title");
    }
}
