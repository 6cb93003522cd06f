using KanKikuchi.AudioManager;
using TMPro;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Job 11: the character's lines during play, from platforms, an area timer, an absolute area, a revisit and the quiet time.</summary>
    public class CommentaryTests
    {
        [Fact]
        public void PlatformsAreasRevisitsAndQuietTimeEachBringTheirLine()
        {
            using var game = new TestGame();
            // Leaving and landing again restarts the one-second stay.
            game.Run("scene Tutorial\nwait 1.6\nland Platform2\nwait 0.5\nleave Platform2\nland Platform2\nwait 0.6");
            var line = TestGame.Find("TextLine").GetComponent<TextMeshProUGUI>();
            Assert.NotEqual("[2-1]", line.text);
            game.Run("wait 0.9");
            Assert.Equal("[2-1]", line.text);
            Assert.Equal(1f, line.alpha);
            Assert.Contains(VOICEManager.Instance.GetComponents<AudioSource>(), s => s.isPlaying && s.clip.name == "VOICE/Tutorial/T_2_1");
            Assert.StartsWith("Default_", TestGame.Find("ZakoGirlIcon").GetComponent<SpriteRenderer>().sprite.name);
            game.Run("wait 4");
            Assert.Equal(1, Object.FindAnyObjectByType<FlagManager>().TotalDialogueCount);

            // Platform3, then 10 s in the area timer, the absolute area (gone once touched), and
            // Platform2 again more than 30 s after its first visit: its revisit line, then its next step.
            game.Run("leave Platform2\nland Platform3\nwait 5\ntouch AreaTimer1\nwait 11\nleave AreaTimer1\ntouch AbsoluteArea1\nwait 12\n" +
                     "leave Platform3\nland Platform2\nwait 10");
            foreach (var label in new[] { "[3-1]", "[201-", "[100-1]", "[301-", "[2-2]" })
                Assert.Contains("[text TextLine] " + label, game.Output);
            Assert.Throws<System.ArgumentException>(() => TestGame.Find("AbsoluteArea1"));
            Assert.Equal(6, Object.FindAnyObjectByType<FlagManager>().TotalDialogueCount);

            game.Run("wait 35");
            Assert.Contains("[text TextLine] [-1-", game.Output);
        }
    }
}
