// Stage scenes (Tutorial, Stage1, Stage2, New_Hard): one builder, with the inspector values that
// differ per stage in StageSpec. It places the stage and in-game managers, the player and its parts,
// numbered platforms, the camera, the gauge and the text box, the scenario reader with its assets,
// one of each gimmick, cheat mode (UFO, rail, destinations, panel), and the goal cannon or (Stage2,
// New_Hard) the ending warp and gates. Coordinates are a made-up layout; the host reports contacts by name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cinemachine;
using DG.Tweening;
using Febucci.UI.Core;
using Lean.Gui;
using MoreMountains.Feedbacks;
using ScenarioFlow.Scripts;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Venom.BGM;
using Venom.Stages;
using Venom.Transitions;
using ZakoGirlStandard.Character;
using ZakoGirlStandard.Line;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>What the inspector sets differently in each stage scene.</summary>
        sealed class StageSpec
        {
            /// <summary>
            /// Now is the scene's own stage, Pre is the one before it and Next the one after it.
            /// Specs that leave Next and NextTransition unset keep their default zero values.
            /// </summary>
            public StageName Now, Pre, Next;
            public TransitionType NextTransition;
            /// <summary>
            /// Goal picks between the goal cannon (true) and the ending warp with its gates
            /// (false). Hard is passed on as the hard-mode flag to the stage manager and the
            /// scenario writer.
            /// </summary>
            public bool Hard, Goal;
            /// <summary>
            /// The two tracks feed the two music starter zones and the two BGMFlagNum entries in
            /// BuildMusicZones.
            /// </summary>
            public BGMName FirstTrack, SecondTrack;
        }

        /// <summary>
        /// Tutorial names itself as its previous stage, and it clears to Stage1 with the
        /// ClearTutorial transition.
        /// </summary>
        static readonly StageSpec Tutorial = new StageSpec
        {
            Now = StageName.Tutorial, Pre = StageName.Tutorial, Next = StageName.Stage1, NextTransition = TransitionType.ClearTutorial,
            Goal = true, FirstTrack = BGMName.Tutorial, SecondTrack = BGMName.Stage1_1,
        };

        static readonly StageSpec Stage1 = new StageSpec
        {
            Now = StageName.Stage1, Pre = StageName.Tutorial, Next = StageName.Stage2, NextTransition = TransitionType.ClearStage1,
            Goal = true, FirstTrack = BGMName.Stage1_1, SecondTrack = BGMName.Stage1_2,
        };

        /// <summary>
        /// Stage2 has no goal, so BuildStage gives it the ending warp, the gates and an
        /// EndingManager instead of a GoalHandler.
        /// </summary>
        static readonly StageSpec Stage2 = new StageSpec
        {
            Now = StageName.Stage2, Pre = StageName.Stage1, FirstTrack = BGMName.Stage2_1, SecondTrack = BGMName.Stage2_2,
        };

        /// <summary>
        /// Hard mode lists itself as its previous stage and, like Stage2, has no goal, so it also
        /// gets the ending. It reuses the Stage1_1 and Stage2_2 tracks.
        /// </summary>
        static readonly StageSpec NewHard = new StageSpec
        {
            Now = StageName.New_Hard, Pre = StageName.New_Hard, Hard = true, FirstTrack = BGMName.Stage1_1, SecondTrack = BGMName.Stage2_2,
        };

        /// <summary>The pieces of a stage the other parts refer to, for builders that add to it.</summary>
        sealed class StageParts
        {
            /// <summary>
            /// BuildStage fills these fields one builder at a time. A builder that reads a field
            /// (TextLine, Character, VirtualCamera, DarkArea) must run after the builder that sets
            /// it.
            /// </summary>
            public StageSpec Spec;
            public GameObject Canvas, Player;
            public PlayerManager PlayerManager;
            public WaterGageView Gauge;
            public ScenarioManager Scenario;
            public TextMeshProUGUI TextLine;
            public ZakoGirlAnimationController Character;
            public CinemachineVirtualCamera VirtualCamera;
            public LightDarkener DarkArea;
        }

        /// <summary>
        /// The call order follows what each step reads. The text box sets TextLine and Character
        /// before the scenario uses them. BuildPlayer sets Player and VirtualCamera before
        /// FlagManager, ChangeCamera, the ending and the goal use them. BuildGimmicks sets DarkArea
        /// before BuildCheatMode reads it.
        /// </summary>
        static void BuildStage(StageSpec spec)
        {
            var s = new StageParts { Spec = spec, Canvas = Build.Go("StageCanvas", ui: true) };
            Build.Add<Canvas>(s.Canvas);
            s.Gauge = BuildGauge(s.Canvas.transform);
            BuildTextBox(s);
            s.Scenario = BuildScenario(s);
            // Returns the FlagManager object, which already carries the timestamp and area-timer
            // managers, and gives back the four platform checkers through platforms.
            var flags = BuildPlatforms(out var platforms);
            BuildPlayer(s);
            // FlagManager is added only after BuildPlayer, because it needs the player's
            // AbsoluteLineManager. The step arrays have one slot per platform: four platforms give
            // counts {0,0,0,0} and max steps {3,3,3,3}.
            Build.Add<FlagManager>(flags, ("absoluteLineManager", s.Player.GetComponent<AbsoluteLineManager>()),
                ("areaTimerManager", flags.GetComponent<AreaTimerManager>()), ("timeStampManager", flags.GetComponent<TimeStampManager>()),
                ("neutralSerifsObject", Build.Asset<NeutralSerifsObject>("NeutralSerifs",
                    ("neutralSerifMaxNum", 6), ("hardNeutralSerifMaxNum", 6), ("switchNeutralSerifMaxNum", 6))),
                ("inFlags", platforms), ("platformStepCounts", new int[platforms.Length]), ("platformMaxSteps", platforms.Select(p => 3).ToArray()));

            // The main camera sits at z -10 in front of the 2D plane, at the player's start height
            // of 2.
            var cameraObject = Build.Go("MainCamera", new Vector3(0f, 2f, -10f));
            Build.Add<Camera>(cameraObject);
            Build.Add<CinemachineBrain>(cameraObject);
            // ChangeCamera needs the virtual camera created in BuildPlayer.
            var changeCamera = Build.Add<ChangeCamera>(cameraObject, ("virtualCamera", s.VirtualCamera));
            var tvQuake = Build.Add<TVCameraQuake>(cameraObject);
            var quake = Build.Add<CameraQuake>(cameraObject);
            // This must come before BuildCheatMode, which hands s.DarkArea to the
            // CheatModeManager.
            s.DarkArea = BuildGimmicks();
            var cheatMode = BuildCheatMode(s);
            // The five actions are bound on the player: movement, jump and the cheat button go to
            // player components, and entering and leaving cheat mode go to the manager.
            Build.Add<PlayerInputEvents>(s.Player).On("Move", s.Player.GetComponent<PlayerMover>().onMove)
                .On("Jump", s.Player.GetComponent<PlayerJumper>().OnJump).On("Cheat", s.Player.GetComponent<CheatPlayerController>().OnCheatButton)
                .On("EnterCheat", cheatMode.InputEnterCheat).On("QuitCheat", cheatMode.InputQuitCheat);
            // On goal stages these stay null and are passed on as null to InGameManager and
            // StageManager.
            EndingManager ending = null;
            EndingWarp warp = null;
            if (!spec.Goal) ending = BuildEnding(s, cameraObject, out warp);

            var inGame = Build.Add<InGameManager>(Build.Go("InGameManager"),
                ("waterGageView", s.Gauge), ("playerManager", s.PlayerManager), ("player", s.Player), ("flagManager", flags.GetComponent<FlagManager>()),
                ("deathSerifManager", Build.Asset<DeathSerifManager>("DeathSerifs", ("maxDeathLabelNum", 5), ("maxRespawnLabelNum", 5))),
                ("cheatModeManager", cheatMode), ("spawnScript", s.Player.GetComponent<SpawnScript>()), ("endingWarp", warp),
                ("bgmSwitcer", BuildMusicZones(spec)), ("cameraQuake", quake), ("tvCameraQuake", tvQuake), ("changeCamera", changeCamera),
                ("scenarioManager", s.Scenario), ("playersDebugModeScript", s.Player.GetComponent<PlayersDebugModeScript>()));

            // A 1000-wide, 10-tall trigger at y -500 catches falls. Its FailedHandler is the only
            // entry in failedHandlers.
            var fallOut = Zone("FallOut", new Vector3(0f, -500f, 0f), size: new Vector2(1000f, 10f));
            // The super-falling banner starts inactive. Each language gets four sprites, and its
            // Animator is handed to StageManager.
            var superFalling = Build.Go("SuperFalling", s.Canvas.transform, ui: true, active: false);
            Build.Add<SuperFallingTextChanger>(superFalling, ("image", Build.Add<Image>(superFalling)),
                ("japTextSprites", Sprites("SuperFalling_ja", 4)), ("engTextSprites", Sprites("SuperFalling_en", 4)),
                ("kantaiTextSprites", Sprites("SuperFalling_zhs", 4)), ("hantaiTextSprites", Sprites("SuperFalling_zht", 4)));
            var stage = Build.Go("StageManager");
            // goalHandler is built only when spec.Goal is set. telopBox is the RectTransform of
            // TextLine's parent, the TextBox. The FadeScreen toggle starts on, which Describe
            // reports as a black screen.
            Build.Add<StageManager>(stage,
                ("inGameManager", inGame), ("endingManager", ending),
                ("goalHandler", spec.Goal ? BuildGoal(s) : null), ("failedHandlers", new[] { Build.Add<FailedHandler>(fallOut) }),
                ("preStageName", spec.Pre), ("nowStageName", spec.Now), ("nextStageName", spec.Next), ("nextTransition", spec.NextTransition),
                ("isHardMode", spec.Hard), ("telopBox", s.TextLine.transform.parent.GetComponent<RectTransform>()),
                ("zakoGirlIcon", s.Character.gameObject), ("textLine", s.TextLine),
                ("fadeScreen", Build.Add<LeanToggle>(Build.Go("FadeScreen", s.Canvas.transform, ui: true), ("on", true))),
                ("blackTransitionMaterial", new Material { name = "BlackTransition" }),
                ("settingFade", Build.Add<LeanToggle>(Build.Go("SettingFade", s.Canvas.transform, ui: true))),
                ("superfallingAnimator", Build.Add<Animator>(superFalling)));
            Build.Add<TimerScript>(stage);
        }

        /// <summary>Placeholder sprites named NAME_0001, NAME_0002...</summary>
        static Sprite[] Sprites(string name, int count) =>
            Enumerable.Range(1, count).Select(i => Resources.Load<Sprite>($"{name}_{i:0000}")).ToArray();

        /// <summary>
        /// The callback adds a ParticleSystem to the prefab object. With burst, emission gets one
        /// Burst slot set to the struct's default values.
        /// </summary>
        static ParticleSystem Particles(string name, bool burst = false) =>
            Build.Prefab(name, go =>
            {
                var particles = go.AddComponent<ParticleSystem>();
                if (burst) particles.emission.SetBursts(new ParticleSystem.Burst[1]);
            }).GetComponent<ParticleSystem>();

        /// <summary>
        /// Makes a trigger BoxCollider2D at position, 10 by 10 unless size is given, with an
        /// optional tag.
        /// </summary>
        static GameObject Zone(string name, Vector3 position, string tag = null, Vector2? size = null)
        {
            var go = Build.Go(name, position, tag: tag);
            Build.Add<BoxCollider2D>(go, ("isTrigger", true), ("size", size ?? new Vector2(10f, 10f)));
            return go;
        }

        /// <summary>
        /// A UI object with an Image, active unless active is false.
        /// </summary>
        static GameObject ImageObject(string name, Transform parent, bool active = true)
        {
            var go = Build.Go(name, parent, ui: true, active: active);
            Build.Add<Image>(go);
            return go;
        }

        /// <summary>
        /// Builds the gauge under the canvas: five water drops with shine children, a back with an
        /// inner layer, the water rect, two feedback players, an inactive X mark and two frames.
        /// All of them go to the WaterGageView.
        /// </summary>
        static WaterGageView BuildGauge(Transform canvas)
        {
            var root = Build.Go("WaterGage", canvas, ui: true);
            // Range(1, 5) gives WaterDrop1 to WaterDrop5, and their RectTransforms are kept in
            // that order.
            var drops = Enumerable.Range(1, 5).Select(i =>
            {
                var drop = ImageObject($"WaterDrop{i}", root.transform);
                ImageObject($"WaterDrop{i}Shine", drop.transform);
                return drop.GetComponent<RectTransform>();
            }).ToArray();
            var back = ImageObject("GaugeBack", root.transform);
            ImageObject("GaugeBackInner", back.transform);
            return Build.Add<WaterGageView>(root, ("water", Build.Go("GaugeWater", root.transform, ui: true).GetComponent<RectTransform>()),
                ("shakeFeedback", Build.Add<MMF_Player>(Build.Go("GaugeShake", root.transform))),
                ("floatFeedback", Build.Add<MMF_Player>(Build.Go("GaugeFloat", root.transform))),
                ("waterDropsRect", drops), ("xMark", ImageObject("GaugeXMark", root.transform, active: false)), ("back", back),
                ("frame", ImageObject("GaugeFrame", root.transform)), ("rectFrame", ImageObject("GaugeRectFrame", root.transform)));
        }

        /// <summary>
        /// Sets s.TextLine and s.Character, which BuildScenario, BuildStage's StageManager and the
        /// ending code read later. The text box is the parent StageManager uses as telopBox.
        /// </summary>
        static void BuildTextBox(StageParts s)
        {
            var box = Build.Go("TextBox", s.Canvas.transform, ui: true);
            s.TextLine = Text("TextLine", box.transform);
            Build.Add<TypewriterCore>(s.TextLine.gameObject);
            var icon = Build.Go("ZakoGirlIcon", s.Canvas.transform, ui: true);
            // Makes one sprite array per name in the State enum, each loaded as four sprites named
            // after that state.
            var sprites = Enum.GetNames(typeof(ZakoGirlAnimationController.State))
                .Select(state => new ZakoGirlAnimationController.SpriteClass { sprites = Sprites(state, 4) }).ToArray();
            s.Character = Build.Add<ZakoGirlAnimationController>(icon, ("image", Build.Add<SpriteRenderer>(icon)), ("spriteArrays", sprites));
        }

        /// <summary>The shipped script fills the four language slots.</summary>
        static ScenarioManager BuildScenario(StageParts s)
        {
            // Reads scenario/scenario.txt next to the running program. File.ReadAllText throws if
            // the file is missing, which stops the stage build.
            var script = Build.Asset<ScenarioScript>("scenario");
            script.text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "scenario", "scenario.txt"));
            var go = Build.Go("Scenario");
            // The same script asset fills all four slots. The write settings take the stage's text
            // line, typewriter, character, stage name and hard flag.
            var reader = Build.Add<ScenarioReader>(go,
                ("WriteCommandsSettings", new WriteCommands.Settings
                {
                    TextLine = s.TextLine, TextDuration = 0.5f, TextEase = Ease.Linear, ZakoGirlAnimationController = s.Character,
                    TypewriterCore = s.TextLine.GetComponent<TypewriterCore>(), StageName = s.Spec.Now, isHardMode = s.Spec.Hard,
                }),
                ("AnimationCommandsSettings", new AnimationCommands.Settings { ZakoGirlAnimationController = s.Character }),
                ("scenarioScripts", new[] { script, script, script, script }));
            // The scenario settings canvas is a child of the Scenario object and starts inactive.
            return Build.Add<ScenarioManager>(go, ("scenarioReader", reader), ("settingsCanvas", Build.Go("ScenarioSettingsCanvas", go.transform, active: false)));
        }

        /// <summary>
        /// Platform1..4 (EventNum 1..4; Platform3 is the checkpoint, tagged RespawnPoint) in the flag
        /// manager's object, with an area timer and the revisit stamps of Platform2 and Platform3.
        /// </summary>
        static GameObject BuildPlatforms(out ColliderChecker[] platforms)
        {
            // Holds the four platform checkers, index n - 1 for Platform n.
            platforms = new ColliderChecker[4];
            for (int n = 1; n <= 4; n++)
            {
                // Each platform steps 20 right and 5 up from the one before: Platform1 at (0, -1),
                // Platform2 at (20, 4), Platform3 at (40, 9) and Platform4 at (60, 14).
                var platform = Build.Go($"Platform{n}", new Vector3(20f * (n - 1), 5f * (n - 1) - 1f, 0f), tag: n == 3 ? "RespawnPoint" : null);
                Build.Add<BoxCollider2D>(platform, ("size", new Vector2(10f, 1f)));
                // eventNum equals the platform's 1-based number, so it matches its name.
                Build.Add<EventNum>(platform, ("eventNum", n));
                platforms[n - 1] = Build.Add<ColliderChecker>(platform);
            }
            var flags = Build.Go("FlagManager");
            // The three arrays line up by index. Index 0 is a dummy checker (threshold 0, one
            // label), while indexes 1 and 2 are Platform2 and Platform3 (threshold 30, four labels
            // each).
            Build.Add<TimeStampManager>(flags, ("checkPlatforms", new[] { Build.Add<ColliderChecker>(Build.Go("StampDummy")), platforms[1], platforms[2] }),
                ("timeStamps", new float[3]), ("diffThretionedValues", new[] { 0f, 30f, 30f }), ("maxLabelNums", new[] { 1, 4, 4 }));
            // Index 0 is again a dummy. Index 1 is a 10-by-10 zone at (20, 10) with areaTimerMax
            // 10, matched by maxLabelNums entry 4.
            Build.Add<AreaTimerManager>(flags, ("areaTimerCols", new[]
            {
                Build.Add<AreaTimerCollision>(Build.Go("AreaTimerDummy")),
                Build.Add<AreaTimerCollision>(Zone("AreaTimer1", new Vector3(20f, 10f, 0f)), ("areaTimerMax", 10f)),
            }), ("maxLabelNums", new[] { 1, 4 }));
            // Returned so that BuildStage can add FlagManager here once the player exists.
            return flags;
        }

        /// <summary>The player root and its parts; Move and Jump reach it through PlayerInput events.</summary>
        static void BuildPlayer(StageParts s)
        {
            // StartSpawn sits at (0, 2), the same point as the first music zone. GoalSpawn is at
            // (100, 25), five above the goal and warp zones.
            var start = Build.Go("StartSpawn", new Vector3(0f, 2f, 0f));
            var goalSpawn = Build.Go("GoalSpawn", new Vector3(100f, 25f, 0f));
            // The player starts at StartSpawn, and it is stored in s.Player before any part is
            // added.
            var player = s.Player = Build.Go("Player", start.transform.position, tag: "Player");
            // Placed on its side, so its jump (along its left) goes up.
            player.transform.rotation = Quaternion.Euler(0f, 0f, -90f);
            var body = Build.Add<Rigidbody2D>(player);
            Build.Add<CircleCollider2D>(player);
            var sprite = Build.Add<SpriteRenderer>(player);

            // Three particle prefabs; only the landing splash gets a burst.
            var splash = Build.Add<PlayerSplashSpawner>(player, ("splashParticlePrefab", Particles("Splash")),
                ("landingShibukiPrefab", Particles("LandingShibuki")), ("landingSplashPrefab", Particles("LandingSplash", burst: true)));
            // The cooldown sprite is a child of the player with its renderer disabled.
            var cooldown = Build.Add<SpriteRenderer>(Build.Go("JumpCooldown", player.transform), ("enabled", false));
            // The jumper uses the shared Controls asset, the gauge view, the splash spawner and
            // the disabled cooldown sprite. minInputDuration is 300.
            var jumper = Build.Add<PlayerJumper>(player, ("spriteRenderer", sprite), ("waterGageView", s.Gauge), ("playerSplashSpawner", splash),
                ("cooldownEffectPrefab", Particles("JumpCooldownEffect")), ("cooldownSpriteRenderer", cooldown),
                ("inputActionAsset", Controls.Asset), ("minInputDuration", 300));
            var mover = Build.Add<PlayerMover>(player);
            var recoverScreen = ImageObject("WaterRecoverScreen", s.Canvas.transform);
            // The recover effect is a separate object. Its screen effect is the WaterRecoverScreen
            // image on the canvas, with three sprites.
            var recover = Build.Add<WaterRecoverSpawner>(player,
                ("waterRecoverAnimator", Build.Add<Animator>(Build.Go("WaterRecoverEffect"))),
                ("waterRecoverScreenFX", Build.Add<ScreenFX>(recoverScreen, ("sprites", Sprites("WaterRecover", 3)))));
            var gauge = Build.Add<PlayerWaterGage>(player, ("waterRecoverSpawner", recover), ("waterGageView", s.Gauge));
            var getObjectNumber = Build.Add<GetObjectNumber>(player);
            // The spawner knows both spawn points, with sceneBackNum 4.
            var spawn = Build.Add<SpawnScript>(player, ("startSpawnPoint", start), ("goalSpawnPoint", goalSpawn),
                ("sceneBackNum", 4), ("getObjectNumber", getObjectNumber));
            // The target line view is a child of the player and has five arrows, TargetArrow1 to
            // TargetArrow5.
            var lineView = Build.Go("TargetLineView", player.transform);
            Build.Add<TargetLineView>(lineView, ("player", player),
                ("lineElements", Enumerable.Range(1, 5).Select(i => Build.Go($"TargetArrow{i}", lineView.transform)).ToArray()),
                ("fullyDisplayedMMF", Build.Add<MMF_Player>(lineView)));
            // The cheat hold bar sits on the stage canvas, not on the player.
            var cheat = Build.Add<CheatPlayerController>(player,
                ("progressBar", Build.Add<ProgressBar>(Build.Go("CheatProgressBar", s.Canvas.transform, ui: true))));
            // The X mark is a separate top-level object, inactive with its renderer off. Describe
            // reports it from its activeSelf flag.
            var xMark = Build.Add<SpriteRenderer>(Build.Go("WaterLostXMark", active: false), ("enabled", false));
            // Collects every player part built above and keeps it in s.PlayerManager.
            // InGameManager uses it, and so does Describe through GetComponent.
            s.PlayerManager = Build.Add<PlayerManager>(player, ("playerJumper", jumper), ("playerMover", mover), ("spawnScript", spawn),
                ("playerWaterGage", gauge), ("playerFaller", Build.Add<PlayerFaller>(player)),
                ("playerSoundMaker", Build.Add<PlayerSoundMaker>(player, ("duckSounds", new[] { "SE/Duck/duck_1", "SE/Duck/duck_2" }))),
                ("playerLineTrampoline", Build.Add<PlayerTrampolineBouncer>(player)),
                ("playerAnimater", Build.Add<PlayerAnimater>(player, ("sprites", Sprites("Duck", 5)), ("spriteRenderer", sprite))),
                ("explosionSpawner", Build.Add<ExplosionSpawner>(player, ("explosionParticlePrefab", Particles("Explosion")))),
                ("playerSplashSpawner", splash), ("cheatPlayerController", cheat),
                ("targetLine", Build.Add<TargetLine>(player, ("targetLineView", lineView.GetComponent<TargetLineView>()), ("playerRigidbody", body))),
                ("waterLostXMark", xMark), ("rb", body));
            // There is one absolute area, a zone tagged Area at (40, 15). The touched-state array
            // has one slot per area.
            Build.Add<AbsoluteLineManager>(player, ("absoluteAreas", new[] { Zone("AbsoluteArea1", new Vector3(40f, 15f, 0f), tag: "Area") }),
                ("absoluteLineTouchedState", new bool[1]));
            AddPlayerDebugTools(player, s.Canvas.transform);

            // The virtual camera follows the player. It is stored for ChangeCamera, for the
            // confiner EndingWarp adds to it, and for GoalHandler.
            var virtualCamera = Build.Go("VirtualCamera");
            s.VirtualCamera = Build.Add<CinemachineVirtualCamera>(virtualCamera, ("Follow", player.transform));
        }

        /// <summary>Starter zones for the stage's two tracks, a stopper zone, and the switcher that listens to them.</summary>
        static BGMSwitcer BuildMusicZones(StageSpec spec)
        {
            // The first starter sits at the player's start point, and the second at (40, 12), the
            // same place as the SaveZone.
            var first = Build.Add<BGMStarter>(Zone("BGMZone1", new Vector3(0f, 2f, 0f)), ("bgmName", spec.FirstTrack));
            var second = Build.Add<BGMStarter>(Zone("BGMZone2", new Vector3(40f, 12f, 0f)), ("bgmName", spec.SecondTrack));
            // A single stopper zone sits at (90, 20), before the goal and warp zones at x 100.
            var stopper = Build.Add<BGMStopper>(Zone("BGMStopZone", new Vector3(90f, 20f, 0f)));
            // The switcher lists both starters and the stopper. Its flag table pairs maxFlagNum 3
            // with the first track and 100 with the second.
            return Build.Add<BGMSwitcer>(Build.Go("BGMSwitcer"), ("bGMStarters", new[] { first, second }), ("bGMStoppers", new[] { stopper }),
                ("bGMFlagNums", new List<BGMFlagNum>
                {
                    new BGMFlagNum { maxFlagNum = 3, bgmName = spec.FirstTrack },
                    new BGMFlagNum { maxFlagNum = 100, bgmName = spec.SecondTrack },
                }));
        }

        /// <summary>
        /// Cheat mode: the UFO prefab (lights, collider, PlayerSeat), its rail rising from the start
        /// to Destination2 past Destination1, the panel with its texts and start button, and the
        /// hold prompt the player's cheat controller shows after a landing (hidden in hard mode).
        /// </summary>
        static CheatModeManager BuildCheatMode(StageParts s)
        {
            // The UFO prefab has two inactive lights, a 6-by-2 trigger, and a PlayerSeat 2 units
            // below its centre.
            var ufo = Build.Prefab("UFO", go =>
            {
                Build.Add<UFOLightController>(go, ("whiteLight", Build.Go("WhiteLight", go.transform, active: false)),
                    ("yellowLight", Build.Go("YellowLight", go.transform, active: false)));
                Build.Add<BoxCollider2D>(go, ("isTrigger", true), ("size", new Vector2(6f, 2f)));
                Build.Add<UFOCollider>(go);
                Build.Go("PlayerSeat", new Vector3(0f, -2f, 0f), go.transform);
            });
            // The rail has five waypoints, each 20 right and 10 up from the last, from (0, 20) to
            // (80, 60).
            var rail = Build.Add<DOTweenPath>(Build.Go("UFORail"));
            rail.wps = new List<Vector3> { new Vector3(0f, 20f, 0f), new Vector3(20f, 30f, 0f), new Vector3(40f, 40f, 0f), new Vector3(60f, 50f, 0f), new Vector3(80f, 60f, 0f) };
            // Each tuple is (number, position, max). Destination1 at (40, 40) is the rail's third
            // waypoint with max 3, and Destination2 at (80, 60) is its last waypoint with max 4.
            var destinations = new[] { (1, new Vector3(40f, 40f, 0f), 3), (2, new Vector3(80f, 60f, 0f), 4) }
                .Select(d => Build.Add<DestinationUFO>(Zone($"Destination{d.Item1}", d.Item2, tag: "UFODestination"), ("destinationMaxNum", d.Item3))).ToArray();

            var panel = Build.Go("CheatPanel", s.Canvas.transform, ui: true);
            // Player() returns a new LeanPlayer per call, so enter and exit do not share one.
            var animator = Build.Add<CheatPanelAnimator>(panel, ("enterTransitions", Player()), ("exitTransitions", Player()));
            Build.Add<CheatPanelTranslation>(panel, ("headerText", Text("CheatHeader", panel.transform)), ("descriptionText", Text("CheatDescription", panel.transform)),
                ("backButtonText_Pre", Text("CheatBackPre", panel.transform)), ("backButtonText_Post", Text("CheatBackPost", panel.transform)),
                ("confirmButtonText_Pre", Text("CheatConfirmPre", panel.transform)), ("confirmButtonText_Post", Text("CheatConfirmPost", panel.transform)));
            // CheatNav stays active and holds the input-nav and activator components. Its
            // CheatNavigator child holds the prompt and starts inactive.
            var nav = Build.Go("CheatNav", s.Canvas.transform, ui: true);
            var navigator = Build.Go("CheatNavigator", nav.transform, ui: true, active: false);
            ButtonPrompt(navigator.transform, "CheatPrompt", "C", "Triangle", "Y", "X");
            Build.Add<CheatInputNav>(nav);
            Build.Add<CheatNavigatorActivator>(nav, ("cheatNavigatorUI", navigator));

            // The manager gets the dark area set by BuildGimmicks, the UFO with its rail and
            // destinations, and the panel animator as its UI.
            var manager = Build.Add<CheatModeManager>(Build.Go("CheatModeManager"), ("lightDarkener", s.DarkArea),
                ("cheatSerifManager", Build.Asset<CheatSerifManager>("CheatSerifs", ("firstButtonSerifMaxNum", 3), ("secondButtonSerifMaxNum", 5),
                    ("PickUpSerifMaxNum", 5), ("CarrySerifMaxNum", 5), ("CancelSerifMaxNum", 5), ("ReleaseSerifMaxNum", 5))),
                ("ufo", ufo), ("UFORail", rail), ("destinationUFOs", destinations), ("cheatModeUI", animator));
            // The start button is made after the manager because its click calls
            // manager.CheatModeManage. The lambda captures that manager.
            Build.Set(manager, "CheatStartButton", Button("CheatStart", panel.transform, () => manager.CheatModeManage()));
            return manager;
        }

        /// <summary>
        /// Ending stages: the warp zone (where Tutorial and Stage1 have the goal) into the ending
        /// area, and the ending manager with its line counts and the gates ED01..ED08 as children.
        /// </summary>
        static EndingManager BuildEnding(StageParts s, GameObject mainCamera, out EndingWarp warp)
        {
            // The goal animator and the EndingArea warp target both sit at (0, 300).
            var goal = Build.Add<Animator>(Build.Go("EndingGoal", new Vector3(0f, 300f, 0f)));
            // The warp zone takes the goal cannon's spot at (100, 20). Its confiner is added onto
            // the virtual camera's object, and endingAnimWaitMs is 3000.
            warp = Build.Add<EndingWarp>(Zone("EndingWarp", new Vector3(100f, 20f, 0f)),
                ("_warpTarget", Build.Go("EndingArea", new Vector3(0f, 300f, 0f)).transform),
                ("confiner", Build.Add<CinemachineConfiner>(s.VirtualCamera.gameObject)), ("mainCamera", mainCamera),
                ("fadeTogePannel", Build.Go("FadeTogePanel", s.Canvas.transform, ui: true).transform),
                ("bgChangeToggle", Build.Add<LeanToggle>(Build.Go("EndingBackground"))), ("endingAnimWaitMs", 3000), ("goalAnimator", goal));
            var endingObject = Build.Go("EndingManager");
            // The ending line manager uses two line counts: 2 for part 1 and 3 for part 2.
            var lines = Build.Add<EndingSerifManager>(endingObject, ("part1maxSerifNum", 2), ("part2maxSerifNum", 3));
            // Gates sit 10 apart at y 310, from x -35 for ED01 to x 35 for ED08. Gate n uses
            // TransitionType.ED01 + (n - 1), for example ED01 + 2 for n = 3. SetParent with true
            // keeps those world positions under EndingManager.
            for (int n = 1; n <= 8; n++)
                Build.Add<EnterEndingGate>(Zone($"ED0{n}", new Vector3(-45f + 10f * n, 310f, 0f)), ("_transitionType", TransitionType.ED01 + (n - 1)))
                    .transform.SetParent(endingObject.transform, true);
            // The ending manager shares the goal animator with the warp.
            return Build.Add<EndingManager>(endingObject, ("endingSerifManager", lines), ("goalAnimator", goal));
        }

        /// <summary>Water, save, no-death, balloon, trampoline, moving block, land climber and dark area; returns the dark area.</summary>
        static LightDarkener BuildGimmicks()
        {
            // These three zones are plain tagged triggers with no script of their own.
            Zone("Water", new Vector3(-30f, -5f, 0f), tag: "Water");
            Zone("SaveZone", new Vector3(40f, 12f, 0f), tag: "SaveZone");
            Zone("NoDeathZone", new Vector3(-60f, 0f, 0f), tag: "NoDeathZone");
            Build.Add<LandClimber>(Zone("LandClimber", new Vector3(-22f, -2f, 0f)));

            // The object keeps the "Ballon" tag, and its pop particles are a child system.
            var balloon = Build.Go("Balloon", new Vector3(10f, 10f, 0f), tag: "Ballon");
            Build.Add<SpriteRenderer>(balloon);
            Build.Add<CircleCollider2D>(balloon);
            Build.Add<BallonScript>(balloon, ("particle", Build.Add<ParticleSystem>(Build.Go("BalloonPop", balloon.transform))));

            // A springy line: its top collider is a child the player touches before the line's own trigger.
            var trampoline = Build.Go("Trampoline", new Vector3(0f, -2f, 0f));
            Build.Add<LineRenderer>(trampoline);
            // The line's own trigger is 6 by 1. The TrampolineTop child is a thinner 6-by-0.2
            // trigger, passed as topCollider.
            Build.Add<BoxCollider2D>(trampoline, ("isTrigger", true), ("size", new Vector2(6f, 1f)));
            var top = Build.Add<BoxCollider2D>(Build.Go("TrampolineTop", trampoline.transform), ("isTrigger", true), ("size", new Vector2(6f, 0.2f)));
            Build.Add<LineTrampoline>(trampoline, ("topCollider", top));

            // The block's trigger starts it and attaches the rider; the player stands on its solid top.
            var block = Zone("MovingBlock", new Vector3(120f, 0f, 0f), size: new Vector2(6f, 3f));
            // This top collider has no isTrigger set, unlike the 6-by-3 trigger of the block
            // itself.
            Build.Add<BoxCollider2D>(Build.Go("MovingBlockTop", block.transform), ("size", new Vector2(6f, 1f)));
            // Point A is the block's own start (120, 0), and point B is 20 units to its right.
            Build.Add<MovingBlock>(block, ("points", new[] { Build.Go("MovingBlockPointA", new Vector3(120f, 0f, 0f)).transform,
                Build.Go("MovingBlockPointB", new Vector3(140f, 0f, 0f)).transform }));

            var lights = Build.Go("DarkAreaLights");
            // Each feedback array holds one MMF_Player under the lights object, and the switcher
            // is passed on as the dark area's lightToggle.
            var lightSwitch = Build.Add<LightSwitcher>(lights, ("lightOnFeedbacks", new[] { Build.Add<MMF_Player>(Build.Go("LightsOff", lights.transform)) }),
                ("lightOffFeedbacks", new[] { Build.Add<MMF_Player>(Build.Go("LightsOn", lights.transform)) }));
            // The dark area is a zone at (60, 20). It is returned to BuildStage, which stores it
            // in s.DarkArea for cheat mode.
            return Build.Add<LightDarkener>(Zone("DarkArea", new Vector3(60f, 20f, 0f)), ("lightToggle", lightSwitch));
        }

        /// <summary>The goal cannon: its Fire clip calls GoalHandler.Fire (an animation event) after the Fire trigger.</summary>
        static GoalHandler BuildGoal(StageParts s)
        {
            // The goal zone sits at (100, 20), the spot Stage2 and New_Hard use for the ending
            // warp, five below GoalSpawn.
            var goal = Zone("Goal", new Vector3(100f, 20f, 0f));
            Build.Add<Animator>(goal);
            Build.Add<AnimationEvents>(goal).On("Fire", 1.5f, "Fire");
            // GoalHandler aims the virtual camera at GoalFocus, seats the player at its own
            // PlayerSeat child, and plays the CannonFire particles.
            return Build.Add<GoalHandler>(goal, ("mainCamera", s.VirtualCamera), ("focusPoint", Build.Go("GoalFocus", goal.transform).transform),
                ("playerSeat", Build.Go("PlayerSeat", goal.transform).transform), ("fireEffect", Build.Add<ParticleSystem>(Build.Go("CannonFire", goal.transform))));
        }
    }
}
