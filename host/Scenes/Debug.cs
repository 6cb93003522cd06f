// The developers' tools and the stand-alone pieces no other scene holds: the Debug scene (achievement
// reset, free-move player, readouts, font check, event number label, iris transition, the prototype
// controllers, the legacy ending trigger) and the demo ending screen (TGSEnding); plus the debug tools
// the stage player carries.
using System.Collections.Generic;
using System.Linq;
using Seldemex;
using TMPro;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        static readonly string[] DebugReadouts =
        {
            "isLandText", "isAbsorbingWaterText", "isDeathText", "waterGageValueText", "velocityText", "positionText",
            "magnitudeText", "jumpPowerText", "jumpNumsText", "canJumpText", "hasJumpTimeText",
        };

        /// <summary>
        /// The stage player's debug tools: free move (B, then WASD) and the DebugCanvas readouts, which
        /// sit with their component on a debug screen (inactive until B sets PlayerIsInDebugMode) under
        /// the canvas, so they refresh only while the screen is shown.
        /// </summary>
        public static void AddPlayerDebugTools(GameObject player, Transform canvas)
        {
            var screen = AddDebugMode(player, canvas);
            var fields = new List<(string, object)>
            {
                ("PM", player.GetComponent<PlayerManager>()), ("PJ", player.GetComponent<PlayerJumper>()),
                ("PWG", player.GetComponent<PlayerWaterGage>()), ("RB", player.GetComponent<Rigidbody2D>()),
            };
            fields.AddRange(DebugReadouts.Select(name => (name, (object)Text(name, screen.transform))));
            Build.Add<DebugCanvas>(screen, fields.ToArray());
        }

        static GameObject AddDebugMode(GameObject player, Transform canvas)
        {
            var screen = Build.Go("DebugScreen", canvas, ui: true, active: false);
            Build.Add<PlayersDebugModeScript>(player, ("debugScreen", screen));
            return screen;
        }

        public static void BuildDebug()
        {
            var canvas = Build.Go("Canvas", ui: true);
            Build.Add<Canvas>(canvas);

            var player = Build.Go("Player", Vector3.zero, tag: "Player");
            Build.Add<Rigidbody2D>(player);
            Build.Add<CircleCollider2D>(player);
            AddDebugMode(player, canvas.transform);

            Build.Add<DebugAchieveResetter>(Build.Go("AchieveResetter"));
            Build.Add<DebugEventSystemDetector>(Build.Go("EventSystemDetector"));
            Build.Add<TimerDebug>(Build.Go("TimerDebug"), ("texts1", new[] { Text("Timer", canvas.transform).gameObject }));

            var latin = Build.Asset<TMP_FontAsset>("LatinFont");
            latin.SetCharacters(new string(Enumerable.Range(32, 95).Select(c => (char)c).ToArray()));
            Build.Add<MissingCharacterChecker>(Build.Go("MissingCharacterChecker"),
                ("targetFontAsset", latin), ("textAsset", new TextAsset("English にほんご") { name = "CharacterList" }));

            // Resources/TextPrefab: a label with a text child (the placeholder asset is filled once).
            var label = Resources.Load<GameObject>("TextPrefab");
            if (label.transform.childCount == 0)
            {
                Text("Number", label.transform);
                Engine.MakeAsset(label);
            }
            // The editor tool numbers the event objects when the scene is made.
            Build.Add<EventNum>(Build.Go("EventPlatform", new Vector3(4f, 0f, 0f))).UpdateNumber(3);

            var iris = Build.Go("IrisTransition", canvas.transform, ui: true);
            Build.Add<RawImage>(iris, ("material", new Material { name = "MaskTransition" }));
            var loading = Build.Prefab("LoadingScreen", go =>
            {
                var camera = Build.Add<Camera>(Build.Go("LoadingCamera", go.transform));
                var loadingCanvas = Build.Add<Canvas>(Build.Go("LoadingCanvas", go.transform, ui: true));
                Build.Add<LoadingScreen>(go, ("loadingCamera", camera), ("loadingCanvas", loadingCanvas));
            });
            Build.Add<ShimeTransition>(iris, ("loadingPrefab", loading),
                ("holeSizeCurve", AnimationCurve.Linear(0f, 0f, 1f, 1f)), ("holeRotationCurve", AnimationCurve.Linear(0f, 0f, 1f, 1f)));

            // Prototype controllers.
            var duck = Build.Go("RubberDuck", new Vector3(-10f, 0f, 0f));
            Build.Add<SpriteRenderer>(duck);
            for (int i = 0; i < 3; i++)
            {
                var body = Build.Go("DuckBody" + i, new Vector3(-10f + i - 1f, 0f, 0f), duck.transform);
                Build.Add<Rigidbody2D>(body);
                Build.Add<CircleCollider2D>(body);
            }
            Build.Add<RubberLikePlayerController>(duck, ("duckSounds", new[] { "SE/Water/ahiru_swimming" }),
                ("splash", Build.Prefab("Splash", go => { })));

            var ball = Build.Go("ForceBall", new Vector3(10f, 0f, 0f));
            Build.Add<Rigidbody2D>(ball);
            Build.Add<CircleCollider2D>(ball);
            Build.Add<ForceMovement>(ball);

            var softBody = Build.Go("SoftBody", new Vector3(20f, 0f, 0f));
            for (int i = 0; i < 3; i++)
                Build.Add<Rigidbody2D>(Build.Go("SoftBodyPart" + i, new Vector3(20f + i, 0f, 0f), softBody.transform));
            Build.Add<SoftBody2DControl>(softBody);

            Build.Add<rotateCube>(Build.Go("Cube"), ("speed", new Vector3(0f, 0f, 1f)));

            var profile = Build.Asset<VolumeProfile>("GlitchProfile");
            profile.Add<LimitlessGlitch1>();
            Build.Add<EffectsManipulationExample>(Build.Go("GlitchExample"), ("volume", Build.Add<Volume>(Build.Go("Volume"), ("profile", profile))));

            // The legacy ending trigger.
            var ending = Build.Go("EndingTrigger", new Vector3(0f, -5f, 0f));
            Build.Add<BoxCollider2D>(ending, ("isTrigger", true));
            Build.Add<EndingScript>(ending);
        }

        /// <summary>The demo ending screen: its skip action goes back to the title.</summary>
        public static void BuildTGSEnding()
        {
            var screen = Build.Go("EndingScreen", ui: true);
            var manager = Build.Add<TGSEDManager>(screen);
            Build.Add<PlayerInputEvents>(screen).On("EDSkip", manager.OnEDSkip);
        }
    }
}
