namespace Venom.Stages
{
    public enum StageName
    {
        Title,
        Tutorial,
        Stage1,
        Stage2,
    }

    /// <summary>
    /// The debug entries come first, so the default SceneName is DebugTowit_scene, not Title_scene.
    /// </summary>
    public enum SceneName
    {
        DebugTowit_scene,
        DebugHM_scene,
        DebugTK_scene,
        DebugRH_scene,
        DebugKY_scene,
        DebugSK_scene,
        Title_scene,
        TutorialForNewTutorial_scene,
        Tutorial_2ndTower_scene,
        Tutorial_3rdTower_scene,
        TutorialClear_scene,
        Tower_scene,
        Stage1_scene,
        Stage2_scene,
        Ending_scene,
    }

    /// <summary>
    /// Members come in From/To pairs, one pair per stage.
    /// </summary>
    public enum StageNameForFade
    {
        TutorialFrom,
        TutorialTo,
        Stage1From,
        Stage1To,
        Stage2From,
        Stage2To
    }
}
