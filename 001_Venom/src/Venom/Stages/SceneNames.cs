using UnityEngine;
using UnityEngine.SceneManagement;

namespace Venom.Stages
{
    /// <summary>
    /// Values run in play order, with New_Hard after Stage2.
    /// </summary>
    public enum StageName
    {
        Tutorial = 0,
        Stage1 = 1,
        Stage2 = 2,
        New_Hard = 3,
    }

    /// <summary>
    /// Menu scenes are kept apart from the playable stages in StageName.
    /// </summary>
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
    }
}
