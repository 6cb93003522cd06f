/*
 * Contract for a scenario that is set up with a ScenarioManager, torn down, awaited until
 * finished, and offers CancelSerif.
 */
using Cysharp.Threading.Tasks;

public interface IScenarioType
{
	void InitializeScenario(ScenarioManager _scenarioManager);
	void DeinitializeScenario();
	UniTask WaitSenarioFinished();
	void CancelSerif();
}
