using System;
using Cysharp.Threading.Tasks;
using UnityEngine;

[CreateAssetMenu(fileName = "CheatSerifManager", menuName = "Scriptable Objects/CheatSerifManager")]
public class CheatSerifManager : ScriptableObject
{
    /// <summary>
    /// The arguments are the group id, then the line number within that group.
    /// </summary>
    public Action<int, int> OnSpawnSerif;

    [SerializeField] bool isFinishSerif;
    public bool IsFinishSerif
    {
        get { return isFinishSerif; }
        set { isFinishSerif = value; }
    }

    [Header("Firstボタンセリフ関連")]
    [SerializeField] int firstButtonSerifId = 904;
    [SerializeField] int firstButtonSerifMaxNum;
    bool isFirstButtonSerifActive;
    public bool IsFirstButtonSerifActive { set => isFirstButtonSerifActive = value; }

    [Header("Secondボタンセリフ関連")]
    [SerializeField] int secondButtonSerifId = 905;
    [SerializeField] int secondButtonSerifMaxNum;

    [Header("ピックアップセリフ関連")]
    [SerializeField] int PickUpSerifMaxNum;
    [SerializeField] int PickUpSerifDelayMs = 5000;

    [Header("キャリーセリフ関連")]
    [SerializeField] int CarrySerifMaxNum;
    [SerializeField] int CarrySerifDelayMs = 5000;
    bool isCarrying;
    public bool IsCarrying {set => isCarrying = value; }


    [Header("キャンセルセリフ関連")]
    [SerializeField] int CancelSerifMaxNum;
    [SerializeField] int CancelSerifDelayMs = 800;

    [Header("Releaseセリフ関連")]
    [SerializeField] int ReleaseSerifId = 906;
    [SerializeField] int ReleaseSerifMaxNum;

    public async UniTask SpawnFirstButtonSerif()
    {
        isFirstButtonSerifActive = true;
        for (int i = 1; i < firstButtonSerifMaxNum + 1 ;i++)
        {
            if(!isFirstButtonSerifActive)
                break;

            isFinishSerif = false;
            OnSpawnSerif?.Invoke(firstButtonSerifId, i);
            // The wait has no cancellation, so the loop stays suspended until something sets
            // IsFinishSerif to true.
            await UniTask.WaitUntil(()=>isFinishSerif ,cancellationToken : default);
        }
    }

    public async UniTask SpawnSecondButtonSerif()
    {
        Debug.Log("SpawnSecondButtonSerif");
        isFinishSerif = false;
        OnSpawnSerif?.Invoke(secondButtonSerifId, GetSecondButtonSerifNum());
        await UniTask.WaitUntil(()=>isFinishSerif ,cancellationToken : default);
    }

    public async UniTask SpawnPickUpSerif()
    {
        Debug.Log("SpawnPickUpSerif");
        await UniTask.Delay(PickUpSerifDelayMs);
        isFinishSerif = false;
        var serif = GetPickUpSerifNum();
        OnSpawnSerif?.Invoke(901, serif);
        await UniTask.WaitUntil(()=>isFinishSerif ,cancellationToken : default);
    }

    //このメソッドを呼ぶと
    //アイテムを掴んでいる状態でなくなるまで
    //ランダムにセリフを再生し続ける
    public async UniTask StartCarrySerifSpawn()
    {
        isCarrying = true;
        while (isCarrying)
        {
            isFinishSerif = false;
            var serif = GetCarrySerifNum();
            OnSpawnSerif?.Invoke(902, serif);
            // This loop does not wait on isFinishSerif, so a new line is raised every
            // CarrySerifDelayMs whether or not the previous one has finished.
            await UniTask.Delay(CarrySerifDelayMs);
        }
    }

    public async UniTask ReleaseSerifSpawn()
    {
        isFinishSerif = false;
        var serif = GetReleaseSerifNum();
        OnSpawnSerif?.Invoke(ReleaseSerifId, serif);
        await UniTask.WaitUntil(()=>isFinishSerif ,cancellationToken : default);
        // Clearing the flag ends a running StartCarrySerifSpawn loop after its current delay, and
        // only once the release line has finished.
        isCarrying = false;
    }

    public async UniTask SpawnCancelSerif()
    {
        await UniTask.Delay(CancelSerifDelayMs);
        isFinishSerif = false;
        var serif = GetCancelSerifNum();
        OnSpawnSerif?.Invoke(903, serif);
        await UniTask.WaitUntil(()=>isFinishSerif ,cancellationToken : default);
    }

    //StartCarrySerifSpawnで呼び出されたループを止める
    public void StopCarrySerifSpawn()
    {
        isCarrying = false;
    }

    /// <summary>
    /// The integer Random.Range excludes its upper bound, so it is given max + 1. A max of 5 gives
    /// 1 to 5. The same holds for every Get...Num method below.
    /// </summary>
    int GetSecondButtonSerifNum()
    {
        return  UnityEngine.Random.Range(1 , secondButtonSerifMaxNum + 1);
    }
    int GetCancelSerifNum()
    {
        return  UnityEngine.Random.Range(1 , CancelSerifMaxNum + 1);
    }
    int GetPickUpSerifNum()
    {
        return  UnityEngine.Random.Range(1 , PickUpSerifMaxNum + 1);
    }

    public int GetCarrySerifNum()
    {
        return  UnityEngine.Random.Range(1 , CarrySerifMaxNum + 1);
    }

    public int GetReleaseSerifNum()
    {
        return  UnityEngine.Random.Range(1 , ReleaseSerifMaxNum + 1);
    }

}
