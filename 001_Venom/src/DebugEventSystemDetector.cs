/*
 * Logs the name of the UI object selected by the current EventSystem each time that selection
 * changes, or "None" when nothing is selected.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DebugEventSystemDetector : MonoBehaviour
{
    [SerializeField]
    GameObject currentlySelectedObject;
    void Start()
    {
        
    }

    void Update()
    {
        if(currentlySelectedObject != EventSystem.current.currentSelectedGameObject)
        {
            currentlySelectedObject = EventSystem.current.currentSelectedGameObject;
            Debug.Log("Current Selected Object: " + (currentlySelectedObject != null ? currentlySelectedObject.name : "None"));
        }
    }
}
