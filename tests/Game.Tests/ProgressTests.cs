/*
 * Three scenario tests that reach the title's Continue and HardMode buttons and the Steam stats.
 * Continue and the stats tests both use two runs on one save folder: the first plays and saves,
 * the second reads back. Stat and Unlocked read the Steam user stats the game wrote, giving 0 or
 * false when nothing is there.
 */
using System.Linq;
using Host;
using KanKikuchi.AudioManager;
using Steamworks;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Continue (job 3) and hard mode (4) from the title; achievements and stats (20).</summary>
    public class ProgressTests
    {
        /// <summary>
        /// Looked up fresh on each use, so it always finds the player of the current scene.
        /// </summary>
        static PlayerManager Player => TestGame.Find("Player").GetComponent<PlayerManager>();

        /// <summary>
        /// GetStat returning false gives 0, so a stat never written reads as 0.
        /// </summary>
        static int Stat(string name) => SteamUserStats.GetStat(name, out int value) ? value : 0;

        /// <summary>
        /// True only when the call succeeds and the achievement is unlocked.
        /// </summary>
        static bool Unlocked(string name) => SteamUserStats.GetAchievement(name, out bool unlocked) && unlocked;

        [Fact]
        public void ContinueRestoresPositionGaugeMusicAndTheLinesAlreadyHeard()
        {
            string folder;
            using (var game = new TestGame())
            {
                folder = game.SaveFolder;
                // The steps set up what Continue must restore: AbsoluteArea1 touched, the first
                // Platform4 line heard, one jump taken, BGMZone2's track on, and SaveZone writing
                // it all.
                game.Run("scene Stage1\nwait 1.6\ntouch AbsoluteArea1\nwait 5\nland Platform4\nwait 5\nhold Jump 0.05\nland Platform4\n" +
                         "touch BGMZone2\nwait 2.5\ntouch SaveZone");
            }
            using (var game = new TestGame(folder))
            {
                game.Run("click Continue\nwait 3");
                Assert.Equal("Stage1", game.Scene);
                Assert.True(game.Logged("SpawnPlayer at: (55.00, 15.00)"));
                // 0.989 is the gauge after the single jump before saving, as in the stage tests.
                Assert.Equal(0.989f, Player.PlayerWaterGage.WaterGageValue, 3);
                Assert.Equal(new[] { "Stage1_2" }, BGMManager.Instance.GetCurrentAudioNames());

                // Because 4-1 was heard before the save, Platform4 now gives 4-2, and
                // AbsoluteArea1, touched before the save, stays removed.
                game.Run("land Platform4\nwait 5");
                Assert.Contains("[text TextLine] [4-2]", game.Output);
                Assert.DoesNotContain("[4-1]", game.Output);
                Assert.Throws<System.ArgumentException>(() => TestGame.Find("AbsoluteArea1"));
            }
        }

        [Fact]
        public void HardModeTellsItsStoryThenBlocksTheUfoAndSpeaksHardLines()
        {
            using var game = new TestGame();
            // HardMode from the title must start the hard story with voice SH_1 and set
            // HasBigunHardOnce.
            game.Run("click HardMode\nwait 3");
            Assert.Contains("[sound VOICE] SH_1", game.Output);
            Assert.True(GameManager.instance.HasBigunHardOnce);

            // Seeding Unity's random generator makes the random choices from here on repeat on
            // every run, so a single hard line can be asserted.
            Random.InitState(1);
            // The hold after the second landing, which calls the UFO in normal play, here leaves
            // no CheatNav object and cheat mode off.
            game.Run("hold AllSkip 2\nwait 3\nland Platform2\nwait 2.1\nleave Platform2\nland Platform2\nhold Cheat 2\nwait 1");
            Assert.Equal("New_Hard", game.Scene);
            Assert.Throws<System.ArgumentException>(() => TestGame.Find("CheatNav"));
            Assert.False(Object.FindAnyObjectByType<CheatModeManager>().IsCheatMode);
            Assert.Contains("[sound VOICE] VOICE/NewHard/H_2_1", game.Output);

            // Sixty quiet seconds bring the hard mode's quiet line, labelled -2-.
            game.Run("wait 60");
            Assert.Contains("[text TextLine] [-2-", game.Output);
        }

        [Fact]
        public void PlayCountsReachTheStatsAThresholdUnlocksAndTheLocalFileKeepsThem()
        {
            string folder;
            using (var game = new TestGame())
            {
                folder = game.SaveFolder;
                // The script gives three jumps, one water refill, the single dialogue from the 5 s
                // stay on Platform2 and ten trampoline bounces; the tenth bounce reaches
                // TOTAL_TRAMPOLINE_10.
                game.Run("scene Stage1\nwait 1.6\nland Platform2\nwait 5\nleave Platform2\nhold Jump 0.05\nhold Jump 0.05\nhold Jump 0.05\ntouch Water\nwait 1\nleave Water\n" +
                         string.Concat(Enumerable.Repeat("touch TrampolineTop\ntouch Trampoline\nwait 1\nleave Trampoline\nleave TrampolineTop\nwait 1\n", 10)));
                Assert.True(Unlocked("ARRIVED_STAGE_1"));
                Assert.Equal(3, Stat("STAT_TOTAL_JUMP_COUNTER"));
                Assert.Equal(1, Stat("STAT_TOTAL_RECOVER_COUNTER"));
                Assert.Equal(1, Stat("STAT_TOTAL_DIALOGUE_COUNT"));
                Assert.Equal(10, Stat("STAT_TOTAL_TRAMPOLINE_COUNTER"));
                Assert.True(Unlocked("TOTAL_TRAMPOLINE_10"));
            }
            // A second run on the same folder must read the same four counts back from the local
            // achievement file.
            using (new TestGame(folder))
            {
                var saved = LoadManager.Instance.LoadAchievementData();
                Assert.True(saved.hasEnteredStage1);
                Assert.Equal((3, 1, 1, 10), (saved.totalJumpCount, saved.totalWaterRecoverCounts, saved.totalDialogueCount, saved.totalOnTrampolineCounts));
            }
        }
    }
}
