/*
 * Two scenario tests on the developers' tools. One unlocks achievements, resets them from the
 * Debug scene with R, checks the font report, moves the player freely and pushes a ball. The other
 * times the legacy ending music to within 0.1 s and skips the demo ending straight to the title.
 */
using System;
using KanKikuchi.AudioManager;
using Venom.Achievement;
using Venom.Stages;
using Venom.Transitions;
using Xunit;

namespace Game.Tests
{
    /// <summary>Jobs 21 and 22: the developers' tools, the demo ending screen and the legacy ending trigger.</summary>
    public class DebugToolsTests
    {
        [Fact]
        public void DebugSceneToolsResetAchievementsMoveFreelyCheckTheFontAndDriveAPrototype()
        {
            using var game = new TestGame();
            // A stage and an ending achievement are unlocked first so the R reset has something to
            // clear; ED01 is expected to count as SAW_ENDING_A.
            AchievementManager.Instance.UnlockStagesAchievement(StageName.Stage1);
            AchievementManager.Instance.UnlockEndingAchievement(TransitionType.ED01);
            Assert.True(AchievementManager.Instance.IsAchievementUnlocked(SteamAchievementID.SAW_ENDING_A));

            game.Run("scene Debug\nkey R");
            foreach (SteamAchievementID id in Enum.GetValues(typeof(SteamAchievementID)))
                Assert.False(AchievementManager.Instance.IsAchievementUnlocked(id));
            // The font check logs the characters its font lacks; the logged text must match this
            // exactly.
            Assert.True(game.Logged("フォントに登録されていない文字: にほんご"));

            var player = TestGame.Find("Player").transform;
            // After B the player must hang still, so the y read after one second stays the same a
            // second later; W held 0.5 s then lifts it 15 units, 30 per second, checked to three
            // decimals.
            game.Run("key B\nwait 1");
            float y = player.position.y;
            game.Run("wait 1");
            Assert.Equal(y, player.position.y);
            game.Run("key W 0.5");
            Assert.Equal(y + 15f, player.position.y, 3);

            var ball = TestGame.Find("ForceBall").transform;
            // The ball stays put without input and must move more than one unit right while D is
            // held 0.5 s.
            float x = ball.position.x;
            game.Run("wait 0.5");
            Assert.Equal(x, ball.position.x);
            game.Run("key D 0.5");
            Assert.True(ball.position.x > x + 1f);

            // The soft body's damping opposes the fall and does not push it sideways.
            Assert.Equal(20f, TestGame.Find("SoftBodyPart0").transform.position.x, 3);
        }

        [Fact]
        public void LegacyTriggerStartsItsMusicAfter11SecondsAndTheDemoEndingSkipsToTitle()
        {
            using var game = new TestGame();
            // 10.9 s and 11.1 s bracket the 11 s delay before MS16, so a delay off by more than
            // 0.1 s fails one of the two checks.
            game.Run("scene Debug\ntouch EndingTrigger\nwait 10.9");
            Assert.DoesNotContain("MS16", BGMManager.Instance.GetCurrentAudioNames());
            game.Run("wait 0.2");
            Assert.Contains("MS16", BGMManager.Instance.GetCurrentAudioNames());

            // EDSkip must load Title with no wait in between.
            game.Run("scene TGSEnding\npress EDSkip");
            Assert.Equal("Title", game.Scene);
        }
    }
}
