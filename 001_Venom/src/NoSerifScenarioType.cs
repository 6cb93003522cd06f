/*
 * Scenario type that shows no dialogue and only waits. InitializeScenario stores the manager and
 * clears the finish flag, and WaitSenarioFinished completes once other code sets IsFinishSenario
 * to true. DeinitializeScenario and CancelSerif only log.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;

public class NoSerifScenarioType : IScenarioType
{
    private ScenarioManager scenarioManager;
    private bool isFinishSenario;
    public bool IsFinishSenario { set => isFinishSenario = value; }

    // 初期化
    public void InitializeScenario(ScenarioManager _scenarioManager)
    {
        scenarioManager = _scenarioManager;
        Debug.Log("NoSerifScenarioType initialized.");
        isFinishSenario = false;
    }

    // 非初期化
    public void DeinitializeScenario()
    {
        Debug.Log("NoSerifScenarioType deinitialized.");
    }

    public async UniTask WaitSenarioFinished()
    {
        // UniTask.WaitUntil checks the flag once per player-loop frame, so the wait ends on the
        // first check after the flag turns true.
        await UniTask.WaitUntil(() => isFinishSenario == true);
    }

    public void CancelSerif()
    {
        Debug.Log("NoSerifScenarioType: CancelSerif called.");
    }
}
