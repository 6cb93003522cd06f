/*
 * Tracks which of a fixed list of trigger areas this object has passed through and reports each
 * pass. InitializeAbsoluteManager must run first: it sizes the touched-state array to match the
 * areas, destroys areas already marked as passed, and sets isReady. An "Area"-tagged trigger entry
 * waits until isReady before it is matched against absoluteAreas, so entries made before
 * initialization are held rather than lost. A match marks its slot, updates the count, fires
 * onAbsoluteLineOccurred with 100 and destroys the area.
 */
using System;
using Cysharp.Threading.Tasks;
using UnityEngine;

public class AbsoluteLineManager : MonoBehaviour
{
    [SerializeField] private bool isReady;
    [SerializeField] GameObject[] absoluteAreas;
    [SerializeField] bool[] absoluteLineTouchedState;
    public bool[] AbsoluteLineTouchedState
    {
        get => absoluteLineTouchedState;
        set => absoluteLineTouchedState = value;
    }

    public int maxAbsoluteLineCount
    {
        // One more than the number of areas, so 3 areas give 4.
        get => absoluteAreas.Length + 1;
    }

    int currentAbsoluteLineCount;
    public int CurrentAbsoluteLineCount
    {
        get => currentAbsoluteLineCount;
    }

    public Action<int> onAbsoluteLineOccurred;


    //ステージのセリフ再生開始前に初期化しておく
    //エリア通過状態を初期化したりする
    public void InitializeAbsoluteManager()
    {
        // absoluteAreasがnullまたは空の場合は処理しない
        if (absoluteAreas == null || absoluteAreas.Length == 0)
        {
            Debug.LogError("Absolute areas are not set or empty.");
            return;
        }

        // absoluteLineTouchedStateの配列サイズがabsoluteAreasと異なる場合、サイズを調整
        if (absoluteLineTouchedState == null || absoluteLineTouchedState.Length != absoluteAreas.Length)
        {
            // A new array replaces the old one, so saved touched states are dropped whenever the
            // length differs.
            absoluteLineTouchedState = new bool[absoluteAreas.Length];
        }

        // 通過済みのabsoluteAreasをDestroy
        for(int i = 0; i < absoluteLineTouchedState.Length; i ++)
        {
            if(absoluteLineTouchedState[i])
            {
                Destroy(absoluteAreas[i]);
            }
        }

        isReady = true;
    }
    async  void OnTriggerEnter2D(Collider2D collider)
    {
        // collider が null の場合は処理しない
        if (collider == null)
        {
            return;
        }

        if(collider.tag == "Area")
        {
            await UniTask.WaitUntil(()=>isReady ,cancellationToken : default);
            SetTouchedState(collider);
        }
    }
    void SetTouchedState(Collider2D collider)
    {
        for(int i = 0; i < absoluteAreas.Length; i ++)
        {
            // collider が null の場合は処理しない
            if (collider == null)
            {
                return;
            }

            if(collider.gameObject == absoluteAreas[i])
            {
                absoluteLineTouchedState[i] = true;
                // The count is the 1-based position of the area touched, not a tally: touching
                // index 2 sets it to 3 even if earlier areas were skipped.
                currentAbsoluteLineCount = i + 1;
                onAbsoluteLineOccurred?.Invoke(100);
                Destroy(collider.gameObject);
                
                return;
            }
        }
    }
}
