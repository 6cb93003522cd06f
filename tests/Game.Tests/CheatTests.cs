using System.IO;
using Host;
using Lean.Transition;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Job 16: the rescue UFO, called by holding the cheat button after a landing.</summary>
    public class CheatTests
    {
        static bool InGameSaved(TestGame game) => File.Exists(Path.Combine(game.SaveFolder, "saveingamedata.save"));

        [Fact]
        public void AfterALandingTheHeldButtonCallsTheUfoWhichCarriesThePlayerUpToADestination()
        {
            using var game = new TestGame();
            game.Run("scene Tutorial\nwait 1.6\nland Platform1\nwait 2.1\nleave Platform1\nland Platform1");
            Assert.True(TestGame.Find("CheatNavigator").activeSelf);

            game.Run("hold Cheat 2\nwait 3");
            var panel = TestGame.Find("CheatPanel").GetComponent<CheatPanelAnimator>();
            Assert.Equal(1, ((LeanPlayer)Build.Get(panel, "enterTransitions")).BeginCount);
            Assert.Contains("[text TextLine] [904-1]", game.Output);
            Assert.Contains("[sound VOICE] VOICE/Cheat/Start1/US_1_1", game.Output);

            // Backing out and calling again: the second call's line is asked for once.
            game.Run("press QuitCheat\nrelease QuitCheat\nwait 4\nleave Platform1\nland Platform1\nwait 2.1\nleave Platform1\nland Platform1\nhold Cheat 2\nwait 3");
            Assert.Single(game.Log, l => l.StartsWith("SetFlags: 905-"));

            // Enter: the UFO comes down, takes the player into its seat and flies up the rail.
            game.Run("press EnterCheat\nrelease EnterCheat\nwait 1\nleave Platform1\npress Settings\nrelease Settings\ntouch SaveZone\nleave SaveZone\nwait 13");
            var player = Session.Player();
            Assert.Equal("PlayerSeat", player.transform.parent.name);
            Assert.Equal(RigidbodyType2D.Kinematic, player.GetComponent<Rigidbody2D>().bodyType);
            Assert.False((bool)Build.Get(GameManager.instance, "isOpenSettings"));
            Assert.False(InGameSaved(game));
            Assert.Contains("[text TextLine] [901-", game.Output);
            Assert.Contains("[text TextLine] [902-", game.Output);

            // The UFO reaches Destination1; after the carry line it drops the player there, far above where it started.
            game.Run("touch Destination1 UFO(Clone)");
            for (int i = 0; i < 70 && player.transform.parent != null; i++) game.Run("wait 0.1");
            Assert.Null(player.transform.parent);
            Assert.True(player.transform.position.y > 30f);
            Assert.Equal(RigidbodyType2D.Dynamic, player.GetComponent<Rigidbody2D>().bodyType);
            game.Run("wait 2.5\ntouch SaveZone");
            Assert.True(InGameSaved(game));
            Assert.True(Object.FindAnyObjectByType<CheatModeManager>().HasCheated);
            Assert.Contains("[text TextLine] [906-", game.Output);
        }
    }
}
