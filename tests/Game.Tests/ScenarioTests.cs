/*
 * Sends label pairs straight to the Tutorial's ScenarioManager and checks the shown text, voice,
 * icon and fade, and the OnSerifFinished count; an unknown label must only log an error.
 */
using System.Linq;
using KanKikuchi.AudioManager;
using TMPro;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Issue 5 (job 11's core): a label sent to the stage's scenario manager is shown, voiced and animated.</summary>
    public class ScenarioTests
    {
        [Fact]
        public void ALabelIsTypedVoicedAnimatedAndFinishedAndAnUnknownOneOnlyLogsAnError()
        {
            using var game = new TestGame();
            game.Run("scene Tutorial\nwait 1.6");
            var scenario = Object.FindAnyObjectByType<ScenarioManager>();
            var line = TestGame.Find("TextLine").GetComponent<TextMeshProUGUI>();
            // Counting OnSerifFinished lets the test check it fires once for a shown line and not
            // at all for an unknown one.
            int finished = 0;
            scenario.OnSerifFinished += () => finished++;

            // The pair (3, 2) becomes the text [3-2] and the voice T_3_2.
            scenario.SendLabelNum((3, 2));
            game.Run("wait 0.5");
            Assert.Equal("[3-2]", line.text);
            Assert.Equal(1f, line.alpha);
            Assert.Contains(VOICEManager.Instance.GetComponents<AudioSource>(), s => s.isPlaying && s.clip.name == "VOICE/Tutorial/T_3_2");
            Assert.StartsWith("Default_", TestGame.Find("ZakoGirlIcon").GetComponent<SpriteRenderer>().sprite.name);
            Assert.Equal(0, finished);
            // Within 3.5 s of sending, the line finishes once and fades to alpha 0.
            game.Run("wait 3");
            Assert.Equal(1, finished);
            Assert.Equal(0f, line.alpha);

            // Only log entries after this count are searched, so an earlier mention of the label
            // cannot pass the check.
            int logged = game.Log.Count;
            // 77-1 has no entry: an error naming it is logged, no voice plays and the finish count
            // stays 1.
            scenario.SendLabelNum((77, 1));
            game.Run("wait 4");
            Assert.Contains(game.Log.Skip(logged), l => l.Contains("'77-1'"));
            Assert.Equal(1, finished);
            Assert.Equal(0f, line.alpha);
            Assert.False(VOICEManager.Instance.IsPlaying());
        }
    }
}
