using TMPro;
using UnityEngine;

public class TimerDebug : MonoBehaviour
{
    // Start is called before the first frame update
    [SerializeField]
    private GameObject[] texts1;
    [SerializeField]
    private GameObject[] texts2;
    [SerializeField]
    private GameObject[] texts3;
    private TextMeshProUGUI textMesh;

    void Start()
    {
        // Throws if texts1 is empty or its first entry is unassigned.
        if (texts1[0].GetComponent<TextMeshProUGUI>() == null)
        {
            Debug.Log("null");
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Fetches the component again every frame; textMesh is never read.
        textMesh = texts1[0].GetComponent<TextMeshProUGUI>();
    }
}
