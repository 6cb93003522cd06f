/*
 * ScriptableObject that plays a random death line and then a random respawn line through
 * ScenarioManager. DeathSerifSpawn sets isDeathAndRespawning and returns once its line finishes;
 * RespawnSerifSpawn clears the flag only after its own line, so WaitSenarioFinished waits across
 * both, and DeathSerifSpawn must be called before RespawnSerifSpawn. Finished-line events arrive
 * through the OnSerifFinished subscription made in InitializeScenario.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;




[CreateAssetMenu(fileName = "DeathManager", menuName = "Scriptable Objects/DeathManager")]
public class DeathSerifManager : ScriptableObject, IScenarioType
{
    /// <summary>
    /// Serialized, so its value shows in the inspector while the sequence runs.
    /// </summary>
    [SerializeField] private bool isDeathAndRespawning = false; // 死亡演出の状態

    [Header("Death Settings")]
    [SerializeField] private int maxDeathLabelNum = 5;
    [SerializeField] private int deathDelayMs = 2000;     

    [Header("Respawn Settings")]
    [SerializeField] private int maxRespawnLabelNum = 5;
    [SerializeField] private int respawnDelayMs = 2000;

    private ScenarioManager scenarioManager;

    private bool hasSerifEnded = false; // セリフが終了したかどうか

    public void InitializeScenario(ScenarioManager _scenarioManager)
    {
        scenarioManager = _scenarioManager;
        scenarioManager.OnSerifFinished += FinalizeSerif;

    }

    public void DeinitializeScenario()
    {
        scenarioManager.OnSerifFinished -= FinalizeSerif;
        scenarioManager = null;
    }

    public void CancelSerif()
    {
        
        if (scenarioManager != null)
        {
            scenarioManager.CanselSerif();
        }
    }
    public async UniTask WaitSenarioFinished()
    {
        await UniTask.WaitUntil(() => !isDeathAndRespawning);
    }

    private void SpawnSerif(int serifNum)
    {
        // Sends the line group with a random variant, for example (400, 3) for a death line.
        scenarioManager.SendLabelNum((serifNum, GetLabelNum(serifNum)));

        // Reset after sending so the wait below needs a fresh finished event.
        hasSerifEnded = false; // セリフが終了したかどうかをリセット
    }

    private void FinalizeSerif()
    {
        hasSerifEnded = true; // セリフが終了したことを通知
    }


    /// <summary>
    /// 死亡セリフ出力
    /// </summary>
    public async UniTask DeathSerifSpawn()
    {
        isDeathAndRespawning = true;
        SpawnSerif(400);        
        // Finishes once FinalizeSerif runs after the line ends.
        await UniTask.WaitUntil(()=> hasSerifEnded);
    }

    /// <summary>
    /// リスポーンセリフ出力
    /// </summary>
    public async UniTask RespawnSerifSpawn()
    {
        SpawnSerif(500);
        await UniTask.WaitUntil(() => hasSerifEnded);
        // Cleared here so WaitSenarioFinished resumes only after the respawn line.
        isDeathAndRespawning = false; // 死亡演出の状態を解除
    }

    public int GetLabelNum(int labelNum)
    {
        if(labelNum == 400)
        {
            // Random.Range with ints excludes the upper bound; with 5, labels 1 to 5 are picked.
            return Random.Range(1, maxDeathLabelNum + 1);
        }
        else if(labelNum == 500)
        {
            // Respawn variants are chosen the same way, 1 to maxRespawnLabelNum.
            return Random.Range(1, maxRespawnLabelNum + 1);
        }
        // Any other group gives -1.
        return -1; // 無効なラベル番号
    }
}
