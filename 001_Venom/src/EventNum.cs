/*
 * Holds an integer event number and shows it as text on a label above this object. When no text
 * component is assigned, the first UpdateNumber call loads the label from the Resources prefab
 * named by prefabName and creates it.
 */
using TMPro;
using UnityEngine;

public class EventNum : MonoBehaviour
{
    [SerializeField] private GameObject numCanv;
    [SerializeField] private TextMeshProUGUI numText;
    [SerializeField] private int eventNum;

    public int EventNumber => eventNum;

    public void UpdateNumber(int newNumber)
    {
        eventNum = newNumber;
        // The label is only created when no text is assigned yet. If the prefab is missing, the
        // new number is still stored but not shown.
        if (numText == null)
        {
            GameObject prefab = Resources.Load<GameObject>(prefabName);
            if (prefab != null)
            {
                float depth = -50f;
                numCanv = Instantiate(prefab);
                numCanv.transform.position = new Vector3(transform.position.x, transform.position.y, depth);
                numCanv.transform.rotation = Quaternion.identity;
                numCanv.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
                // With worldPositionStays true, the position set above (z at -50), the rotation
                // and the 0.5 scale are kept in world space after parenting.
                numCanv.transform.SetParent(transform, true);
                numText = numCanv.GetComponentInChildren<TextMeshProUGUI>();
            }
            else
            {
                Debug.LogError("Prefab not found: " + prefabName);
                return;
            }
        }
        numText.text = eventNum.ToString();
    }

    private string prefabName = "TextPrefab";
}
