using System.IO;
using Host;
using KanKikuchi.AudioManager;
using UnityEngine.UI;
using Venom.Transitions;
using Xunit;

namespace Game.Tests
{
    /// <summary>Job 18: the end roll, then the LaterEnding story and the title; and SoundCanceler over its music.</summary>
    public class EndRollTests
    {
        [Fact]
        public void EndRollScrollsToItsEndThenTheLaterEndingStoryLeadsToTitle()
        {
            using var game = new TestGame();
            game.Run("scene EndRoll\nwait 50\npress Settings\nwait 0.6");
            Assert.InRange(TestGame.Find("Credits").GetComponent<ScrollRect>().verticalNormalizedPosition, 0.05f, 0.95f);
            Assert.Contains("Tutorial", BGMManager.Instance.GetCurrentAudioNames());
            Assert.False((bool)Build.Get(GameManager.instance, "isOpenSettings"));

            game.Run("wait 52");
            Assert.Equal("Loading", game.Scene);
            Assert.Equal(TransitionType.LaterEnding, SceneController.Instance.TransitionType);
            Assert.True(File.Exists(Path.Combine(game.SaveFolder, "savegamedata.save")));

            game.Run("wait 20");
            Assert.Contains("[sound VOICE] LE_5", game.Output);
            Assert.Equal("Title", game.Scene);
        }

        [Fact]
        public void OnlyALongEnoughHoldSkipsTheEndRoll()
        {
            using var game = new TestGame();
            game.Run("scene EndRoll\nwait 2\nhold EndRollSkip 1\nwait 2");
            Assert.Equal("EndRoll", game.Scene);

            var skipText = TestGame.Find("SkipTextPre").GetComponent<TMPro.TextMeshProUGUI>();
            game.Run("hold EndRollSkip 1.6\nwait 2");
            Assert.Equal("Loading", game.Scene);

            // Once the end roll is left, its music timer and language handler are gone: the next
            // stage's music keeps playing past the end roll's 98.5 s, and a language change leaves
            // the end roll's labels alone.
            game.Run("wait 20\nscene Tutorial\nwait 1.6\nland Platform1\ntouch BGMZone1\nwait 80");
            Assert.Contains("Tutorial", BGMManager.Instance.GetCurrentAudioNames());
            game.Run("press Settings\nwait 0.6\nselect English");
            Assert.Equal("", skipText.text);
        }

        [Fact]
        public void SoundCancelFadesMusicAndEffectsOut()
        {
            using var game = new TestGame();
            game.Run("scene EndRoll\nwait 2");
            SEManager.Instance.Play("SE/Object/Clear", isLoop: true);
            new SoundCanceler().SoundCancel();
            game.Run("wait 0.05");
            Assert.InRange(BGMManager.Instance.GetComponent<UnityEngine.AudioSource>().volume, 0.01f, 0.99f);
            game.Run("wait 0.1");
            Assert.False(BGMManager.Instance.IsPlaying() || SEManager.Instance.IsPlaying());
        }
    }
}
