using KanKikuchi.AudioManager;
using TMPro;
using Xunit;

namespace Game.Tests
{
    /// <summary>Job 14: the story screen's skips, with the OneSkip composite and the skip-all progress bar.</summary>
    public class LoadingTests
    {
        [Fact]
        public void OneSkipShowsTheLineAndStopsItsVoiceThenAdvancesButNotWithAlt()
        {
            using var game = new TestGame();
            game.Run("scene Loading\nwait 0.6");
            var text = TestGame.Find("TextLine").GetComponent<TextMeshProUGUI>();

            // Alt+Enter is the window-mode key: DisallowIfModifierPressed reads 0 while Alt is held.
            game.Run("press kb/alt\npress OneSkip\nrelease OneSkip\nrelease kb/alt");
            Assert.True(VOICEManager.Instance.IsPlaying());
            Assert.True(text.maxVisibleCharacters < text.text.Length);

            game.Run("press OneSkip\nrelease OneSkip");
            Assert.False(VOICEManager.Instance.IsPlaying());
            Assert.True(text.maxVisibleCharacters >= text.text.Length);

            game.Run("wait 0.4\npress OneSkip\nrelease OneSkip\nwait 0.4");
            Assert.Equal(new TransitionLines().StartTutorialLines[0][1], text.text);
        }

        [Fact]
        public void SkipAllNeedsALongEnoughHoldAndItsBarDrainsOnRelease()
        {
            using var game = new TestGame();
            game.Run("scene Loading\nwait 0.6\nhold AllSkip 1");
            var bar = TestGame.Find("SkipNavigator").GetComponent<ProgressBar>();
            Assert.True(bar.IsNeedDecrease);

            // Two 1 s holds would fill the 1.5 s bar, but it drains in between.
            game.Run("wait 1\nhold AllSkip 1\nwait 1");
            Assert.False(((SceneController)SceneController.Instance).IsStillComplete);

            game.Run("hold AllSkip 1.6\nwait 2");
            Assert.True(((SceneController)SceneController.Instance).IsStillComplete);
            Assert.False(VOICEManager.Instance.IsPlaying());
        }
    }
}
