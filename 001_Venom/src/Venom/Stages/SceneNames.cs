/*
 * Defines enumerations for stages, scenes and fade endpoints. Members without an explicit number
 * continue counting from the member before them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Venom.Stages
{
    public enum StageName
    {
        Tutorial = 0,
        Stage1 = 1,
        Stage2 = 2,
        New_Hard = 3,
        /// <summary>
        /// Title takes the implicit value 4, one past New_Hard = 3.
        /// </summary>
        Title,
    }

    public enum SceneName
    {
        /// <summary>
        /// Scene for title space.
        /// </summary>
        Title = 0,

        /// <summary>
        /// Scene for end-roll space.
        /// </summary>
        EndRoll = 1,
        /// <summary>
        /// Unnumbered members continue counting from EndRoll = 1, so DebugTowit_scene is 2 and
        /// Ending_scene is 16.
        /// </summary>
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

    public enum StageNameForFade
    {
        /// <summary>
        /// With no explicit values, these members number 0 to 5 in declaration order.
        /// </summary>
        TutorialFrom,
        TutorialTo,
        Stage1From,
        Stage1To,
        Stage2From,
        Stage2To
    }
}
