/*
 * One test spans three TestGame runs that share a save folder. The first takes the Stage2 ending
 * warp, picks gate ED03 and follows its story into the end roll. The second reads what the first
 * saved and picks ED07. The third checks that both endings are kept. Reusing the folder is what
 * lets each later run see the saves of the earlier ones.
 */
using Host;
using Steamworks;
using UnityEngine;
using Venom.Transitions;
using Xunit;

namespace Game.Tests
{
    /// <summary>Job 17: the ending warp, the ending-select lines and a gate, then its story and the end roll.</summary>
    public class EndingTests
    {
        [Fact]
        public void TheWarpLeadsToTheGatesAndGateED03ToItsStoryTheEndRollAndTheSavedEnding()
        {
            string folder;
            using (var game = new TestGame())
            {
                folder = game.SaveFolder;
                // Settings is pressed during the warp and must stay closed; the warp puts the
                // player at (0, 300, 0).
                game.Run("scene Stage2\nwait 1.6\ntouch EndingWarp\npress Settings\nrelease Settings\nwait 4");
                Assert.Equal(new Vector3(0f, 300f, 0f), Session.Player().transform.position);
                Assert.False((bool)Build.Get(GameManager.instance, "isOpenSettings"));

                game.Run("wait 12\nhold Jump 0.1\ntouch ED03\nwait 3");
                for (int n = 1; n <= 3; n++)
                    Assert.Contains($"[text TextLine] [1000-{n}]", game.Output);
                Assert.Equal("Loading", game.Scene);
                Assert.Equal(TransitionType.ED03, SceneController.Instance.TransitionType);
                Assert.Contains("[sound VOICE] ED03_1", game.Output);
                SteamUserStats.GetAchievement("SAW_ENDING_C", out bool unlocked);
                Assert.True(unlocked);

                // Holding AllSkip 2 s skips the whole ED03 story into the end roll.
                game.Run("hold AllSkip 2\nwait 3");
                Assert.Equal("EndRoll", game.Scene);
            }
            // The save from the first run must hold exactly one clear entry and ED03 as the
            // current ending.
            using (var game = new TestGame(folder))
            {
                Assert.True(LoadManager.Instance.LoadGameData().hasSeenEnding3);
                Assert.Single(LoadManager.Instance.LoadGameData().clearSaveList);
                Assert.Equal(TransitionType.ED03, LoadManager.Instance.LoadInGameData().nowEDTransition);

                game.Run("scene Stage2\nwait 1.6\ntouch EndingWarp\nwait 16\nhold Jump 0.1\ntouch ED07\nwait 0.5");
            }
            // Ending 7 is kept with the others across a restart.
            using (var game = new TestGame(folder))
            {
                // Only the saved endings are read here; 0.1 s in Stage2 is enough for
                // EndingManager to load them.
                game.Run("scene Stage2\nwait 0.1");
                var endings = Object.FindAnyObjectByType<EndingManager>();
                Assert.True(endings.HasSeenEnding3 && endings.HasSeenEnding7);
            }
        }
    }
}
