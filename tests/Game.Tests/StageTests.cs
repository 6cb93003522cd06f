/*
 * Scenario tests of play in the Tutorial and Stage1, each driving a TestGame with script commands
 * and reading results from components, the log and save files. The helpers find objects by name,
 * read the water gauge, check whether an audio manager plays a clip by name ending, and read the
 * stage's fade toggle. Tests that span a restart keep the first run's save folder and open a
 * second TestGame on it.
 */
using System.Linq;
using KanKikuchi.AudioManager;
using Lean.Gui;
using UnityEngine;
using Venom.Transitions;
using Xunit;

namespace Game.Tests
{
    /// <summary>Jobs 9, 10, 12, 13 and 15: playing a stage, saving in it, dying, clearing it and falling out of it.</summary>
    public class StageTests
    {
        /// <summary>
        /// Loads the Tutorial and waits 1.6 s so the player has spawned before the next commands.
        /// </summary>
        const string Spawned = "scene Tutorial\nwait 1.6";

        static T Get<T>(string name) => TestGame.Find(name).GetComponent<T>();

        static PlayerManager Player => Get<PlayerManager>("Player");

        static float Gauge => Player.PlayerWaterGage.WaterGageValue;

        /// <summary>
        /// A match on the end of the name ignores any folder prefix in the clip name.
        /// </summary>
        static bool Playing(Component manager, string name) =>
            manager.GetComponents<AudioSource>().Any(s => s.isPlaying && s.clip.name.EndsWith(name));

        /// <summary>
        /// Reads StageManager's fadeScreen toggle by name; On means the screen is faded out.
        /// </summary>
        static bool ScreenBlack => ((LeanToggle)Host.Build.Get(Object.FindAnyObjectByType<StageManager>(), "fadeScreen")).On;

        [Fact]
        public void JumpsSpendWaterAndRiseUntilTheSixthIsRefusedThenWaterRefills()
        {
            using var game = new TestGame();
            // Landing again within 1.5 s of leaving keeps the player landed.
            game.Run(Spawned + "\nland Platform1\nleave Platform1\nwait 0.5\nland Platform1\nwait 1.5");
            // The return came 0.5 s after leaving, inside the 1.5 s allowance, so the player still
            // counts as landed.
            Assert.True(Player.IsLand);

            // The first jump takes the gauge from 1 to 0.989 and must lift the player more than
            // half a unit within 0.2 s.
            game.Run("leave Platform1\nhold Jump 0.05");
            float y = Player.transform.position.y;
            Assert.Equal(0.989f, Gauge, 3);
            game.Run("wait 0.2");
            Assert.True(Player.transform.position.y > y + 0.5f);

            // After six holds the gauge is 0 and the counter is at 5, so the sixth jump was
            // refused, with the X mark shown and No_Water playing.
            game.Run(string.Join("\n", Enumerable.Repeat("hold Jump 0.05", 5)));
            Assert.Equal(0f, Gauge);
            Assert.Equal(5, Get<PlayerJumper>("Player").JumpCounter);
            Assert.True(TestGame.Find("WaterLostXMark").activeSelf);
            Assert.True(Playing(SEManager.Instance, "No_Water"));

            // After a balloon refill, one more jump must neither push the counter past 5 nor log
            // an IndexOutOfRangeException.
            game.Run("touch Balloon\nwait 1\nhold Jump 0.05\nwait 0.1");
            Assert.Equal(5, Get<PlayerJumper>("Player").JumpCounter);
            Assert.False(game.Logged("IndexOutOfRangeException"));

            // Within 0.6 s, water must fill the gauge to 1 and reset the jump counter.
            game.Run("touch Water\nwait 0.6");
            Assert.Equal(1f, Gauge);
            Assert.Equal(0, Get<PlayerJumper>("Player").JumpCounter);

            // B opens the debug screen, whose jump count must show the five jumps made since the
            // refill.
            game.Run(string.Join("\n", Enumerable.Repeat("hold Jump 0.05", 5)) + "\nkey B\nwait 0.1");
            Assert.True(TestGame.Find("DebugScreen").activeSelf);
            Assert.Equal("5", Get<TMPro.TextMeshProUGUI>("jumpNumsText").text);
        }

        [Fact]
        public void MovingBlockCarriesThePlayerBalloonRefillsAndTrampolineLaunches()
        {
            using var game = new TestGame();
            game.Run(Spawned + "\nland MovingBlockTop");
            // Both start x values are kept so the player's move can be compared with the block's.
            float playerX = Player.transform.position.x, blockX = TestGame.Find("MovingBlock").transform.position.x;
            game.Run("touch MovingBlock\nwait 2");
            float carried = Player.transform.position.x - playerX;
            Assert.True(carried > 3f);
            // The player must ride more than 3 units and match the block's move to one decimal.
            Assert.Equal(TestGame.Find("MovingBlock").transform.position.x - blockX, carried, 1);

            game.Run("leave MovingBlock\nleave MovingBlockTop\n" + string.Join("\n", Enumerable.Repeat("hold Jump 0.05", 4)) + "\ntouch Balloon\nwait 1");
            // Four jumps leave 0.653 and the balloon adds 0.3, giving 0.953 to two decimals; then
            // its sprite is hidden and a second touch adds nothing.
            Assert.Equal(0.653f + 0.3f, Gauge, 2);
            Assert.False(Get<SpriteRenderer>("Balloon").enabled);
            float refilled = Gauge;
            game.Run("touch Balloon\nwait 1");
            Assert.Equal(refilled, Gauge);

            // While charging, gravity is off and the charge sound plays; 0.5 s later one use is
            // counted, the player moves up and the jump sound plays.
            game.Run("touch TrampolineTop\ntouch Trampoline");
            var body = Player.GetComponent<Rigidbody2D>();
            Assert.Equal(0f, body.gravityScale);
            Assert.True(Playing(SEManager.Instance, "trumpoline_charge"));
            game.Run("wait 0.5");
            Assert.Equal(1, Player.TotalOnTrampolineCounts);
            Assert.True(body.linearVelocity.y > 0f);
            Assert.True(Playing(SEManager.Instance, "trumpoline_jump"));

            // Released, the line wobbles with its points spread evenly about the trampoline's middle.
            var line = TestGame.Find("Trampoline").GetComponent<LineRenderer>();
            // Index 3 must sit at x 0, and indices 1 and 5 must sit at opposite x.
            Assert.Equal(0f, line.GetPosition(3).x, 3);
            Assert.Equal(-line.GetPosition(1).x, line.GetPosition(5).x, 3);
        }

        [Fact]
        public void ALongFastFallReachesBigFallAndLandingQuakesTheCamera()
        {
            using var game = new TestGame();
            // This test has no landing: 4.5 s after loading, the fall has become a BigFall.
            game.Run("scene Tutorial\nwait 4.5");
            Assert.Equal(PlayerFaller.FallState.BigFall, Get<PlayerFaller>("Player").FallStates);
            var camera = TestGame.Find("MainCamera").transform;
            var rest = camera.position;

            // Landing from a BigFall shakes the camera and plays the explosion sound; a second
            // later the camera is exactly at rest again.
            game.Run("land Platform1\nwait 0.1");
            Assert.NotEqual(rest, camera.position);
            Assert.True(Playing(SEManager.Instance, "explosion"));
            game.Run("wait 1");
            Assert.Equal(rest, camera.position);
        }

        /// <summary>Issue 4 and job 9: a starter zone switches the track, and one already playing is not started again.</summary>
        [Fact]
        public void MusicZonesSwitchTheTrackWithoutRestartingThePlayingOne()
        {
            using var game = new TestGame();
            // A 2.5 s wait after each zone lets its track become the only current one.
            game.Run(Spawned + "\ntouch BGMZone1\nwait 2.5");
            Assert.Equal(new[] { "Tutorial" }, BGMManager.Instance.GetCurrentAudioNames());
            game.Run("leave BGMZone1\ntouch BGMZone2\nwait 2.5");
            Assert.Equal(new[] { "Stage1_1" }, BGMManager.Instance.GetCurrentAudioNames());

            // Single throws unless exactly one BGM source plays; its time and volume are kept to
            // show that entering BGMZone2 again neither restarts nor fades it.
            var source = BGMManager.Instance.GetComponents<AudioSource>().Single(s => s.isPlaying);
            float time = source.time, volume = source.volume;
            game.Run("leave BGMZone2\ntouch BGMZone2\nwait 1");
            Assert.True(source.isPlaying);
            Assert.True(source.time > time + 1f);
            Assert.Equal(volume, source.volume);
        }

        [Fact]
        public void SaveZoneWritesThePositionAndGauge()
        {
            string folder;
            Vector3 position;
            using (var game = new TestGame())
            {
                folder = game.SaveFolder;
                // One jump, then SaveZone, so the saved gauge is 0.989 and the position is
                // compared to two decimals.
                game.Run(Spawned + "\nhold Jump 0.05\ntouch SaveZone");
                position = Player.transform.position;
            }
            using (new TestGame(folder))
            {
                var saved = LoadManager.Instance.LoadInGameData();
                Assert.Equal(Venom.Stages.StageName.Tutorial, saved.stageSceneName);
                Assert.Equal(position.x, saved.x, 2);
                Assert.Equal(position.y, saved.y, 2);
                Assert.Equal(0.989f, saved.waterGageValue, 3);
            }
        }

        [Fact]
        public void LandingWithAnEmptyGaugeDiesAndRespawnsAtTheCheckpoint()
        {
            using var game = new TestGame();
            // The jumps empty the gauge, so landing on Platform3 leads to death within 4.5 s.
            game.Run(Spawned + "\nland Platform3\nleave Platform3\n" + string.Join("\n", Enumerable.Repeat("hold Jump 0.05", 5)) + "\nland Platform3\nwait 4.5");
            Assert.True(Player.IsDeath);
            game.Run("wait 3.5");
            // The screen is black 3.5 s after death; 2 s later the player has respawned at the
            // checkpoint with a full gauge, and the fade is gone 1.2 s after that.
            Assert.True(ScreenBlack);
            game.Run("wait 2");
            Assert.True(game.Logged("SpawnPlayer at: (40.00, 19.00)"));
            Assert.Equal(1f, Gauge);
            Assert.False(Player.IsDeath);
            game.Run("wait 1.2");
            Assert.False(ScreenBlack);

            // A balloon refill that comes during the death check ends it.
            game.Run("leave Platform3\n" + string.Join("\n", Enumerable.Repeat("hold Jump 0.05", 5)) + "\ntouch Balloon\nland Platform3\nwait 0.5");
            // The balloon is touched before the landing, so the gauge is above 0 and no death
            // follows.
            Assert.True(Gauge > 0f);
            Assert.False(Player.IsDeath);
            game.Run("wait 5");
            // Only the first respawn is logged, which shows the second landing brought no death.
            Assert.Single(game.Log, l => l.StartsWith("SpawnPlayer at: (40.00, 19.00)"));
        }

        [Fact]
        public void TheGoalCannonClearsTheTutorialThenTheStoryLeadsToStage1()
        {
            using var game = new TestGame();
            game.Run(Spawned + "\ntouch Goal");
            // Touching Goal puts the player in PlayerSeat and fires the cannon animation; 1.6 s
            // later its particles and sound run.
            Assert.Equal(TestGame.Find("PlayerSeat").transform, Player.transform.parent);
            Assert.Contains("Fire", Get<Animator>("Goal").Triggers);
            game.Run("wait 1.6");
            Assert.True(Get<ParticleSystem>("CannonFire").isPlaying);
            Assert.True(Playing(SEManager.Instance, "cannon"));

            // 5.7 s after the goal, the ClearTutorial transition is on, its animator exists and
            // hasClear_0 is saved.
            game.Run("wait 4.1");
            Assert.Equal(TransitionType.ClearTutorial, SceneController.Instance.TransitionType);
            Assert.NotNull(Object.FindAnyObjectByType<SceneTransitionAnimator>());
            Assert.True(LoadManager.Instance.LoadInGameData().hasClear_0);

            // The all-skip log line must appear and the game must reach Stage1 by way of the
            // Loading scene.
            game.Run("wait 2\nhold AllSkip 2\nwait 3");
            Assert.Contains("[scene Loading]", game.Output);
            Assert.True(game.Logged("全スキップ発動"));
            Assert.Equal("Stage1", game.Scene);
        }

        [Fact]
        public void FallingOutOfStage1ShowsTheCaptionAndReturnsToTheTutorialGoal()
        {
            string folder;
            using (var game = new TestGame())
            {
                folder = game.SaveFolder;
                // The first run clears the Tutorial and leaves that save in the folder for the
                // second run.
                game.Run(Spawned + "\ntouch Goal\nwait 6");
            }
            using (var game = new TestGame(folder))
            {
                game.Run("scene Stage1\nwait 1.6\ntouch FallOut");
                Assert.Contains("Enter", Get<Animator>("SuperFalling").Triggers);
                // The caption shown is the sprite whose name begins SuperFalling_ja.
                Assert.StartsWith("SuperFalling_ja", Get<UnityEngine.UI.Image>("SuperFalling").sprite.name);
                game.Run("wait 6");
                Assert.Equal("Tutorial", game.Scene);
                // 6 s later the Tutorial loads and the player spawns at (100, 25), the tutorial
                // goal.
                Assert.True(game.Logged("SpawnPlayer at: (100.00, 25.00)"));
            }
        }
    }
}
