/*
 * At Start, caches every ContentSizeFitter under this object, inactive ones included. On demand,
 * it makes each fitter recompute its size and rebuilds that fitter's layout immediately.
 */
using UnityEngine;
using UnityEngine.UI;

public class LayoutForceRebuilder : MonoBehaviour
{
    private ContentSizeFitter[] _contentSizeFitters;

    private void Start()
    {
        _contentSizeFitters = GetComponentsInChildren<ContentSizeFitter>(true);

    }

    /// <summary>
    /// This relies on the array filled in Start, so fitters added after Start are not rebuilt.
    /// </summary>
    public void ForceRebuildAllLayouts()
    {
        foreach (var item in _contentSizeFitters)
        {
            item.SetLayoutHorizontal();
            item.SetLayoutVertical();
            LayoutRebuilder.ForceRebuildLayoutImmediate(item.GetComponent<RectTransform>());
        }
    }
}
