// The scene list (Unity's Build Settings) and small helpers shared by the scene builders.
using Lean.Gui;
using Lean.Transition;
using TMPro;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Maps each scene name to its builder. The four stage scenes share BuildStage, and each
        /// lambda passes that stage's StageSpec when the scene is built.
        /// </summary>
        public static void Register()
        {
            Engine.RegisterScene("Title", BuildTitle);
            Engine.RegisterScene("Loading", BuildLoading);
            Engine.RegisterScene("EndRoll", BuildEndRoll);
            Engine.RegisterScene("Debug", BuildDebug);
            Engine.RegisterScene("TGSEnding", BuildTGSEnding);
            Engine.RegisterScene("Tutorial", () => BuildStage(Tutorial));
            Engine.RegisterScene("Stage1", () => BuildStage(Stage1));
            Engine.RegisterScene("Stage2", () => BuildStage(Stage2));
            Engine.RegisterScene("New_Hard", () => BuildStage(NewHard));
        }

        /// <summary>
        /// Puts a TextMeshProUGUI on a new UI object under parent. The text is empty unless one is
        /// given.
        /// </summary>
        static TextMeshProUGUI Text(string name, Transform parent, string text = "")
        {
            var tmp = Build.Add<TextMeshProUGUI>(Build.Go(name, parent, ui: true));
            tmp.text = text;
            return tmp;
        }

        /// <summary>
        /// Adds a click listener only when onClick is given. The lambda wraps the Action so it can
        /// be added to the button's OnClick event.
        /// </summary>
        static LeanButton Button(string name, Transform parent, System.Action onClick = null)
        {
            var button = Build.Add<LeanButton>(Build.Go(name, parent, ui: true));
            if (onClick != null) button.OnClick.AddListener(() => onClick());
            return button;
        }

        /// <summary>
        /// Returns a new LeanPlayer on every call, so callers such as the cheat panel's enter and
        /// exit transitions each get their own instance.
        /// </summary>
        static LeanPlayer Player() => new LeanPlayer();

        /// <summary>A button prompt whose keyboard / PlayStation / Xbox / Switch label follows the device used last.</summary>
        static GameObject ButtonPrompt(Transform parent, string name, string kb, string ps, string xbox, string ns)
        {
            // Creates one text label per device under the prompt, all inactive, and hands the four
            // to ButtonSpriteSelector under its kb, ps, xbox and ns fields.
            var prompt = Build.Go(name, parent, ui: true);
            GameObject Label(string device, string text)
            {
                // A label's object name is the prompt name plus the device. For example,
                // "SkipPrompt" and "Ps" give SkipPromptPs.
                var label = Text(name + device, prompt.transform, text).gameObject;
                label.SetActive(false);
                return label;
            }
            Build.Add<ButtonSpriteSelector>(prompt, ("kb", Label("Kb", kb)), ("ps", Label("Ps", ps)), ("xbox", Label("Xbox", xbox)), ("ns", Label("Ns", ns)));
            return prompt;
        }

        /// <summary>One line about the player for `show`.</summary>
        public static string Describe(GameObject player)
        {
            // Either component may be missing. A missing Rigidbody2D leaves velocity empty through
            // the null-conditional, and a missing PlayerManager skips the block below.
            var body = player.GetComponent<Rigidbody2D>();
            var manager = player.GetComponent<PlayerManager>();
            string text = $"position {player.transform.position}, velocity {body?.linearVelocity}, active {player.activeInHierarchy}";
            if (manager != null)
            {
                // The X mark is read from PlayerManager's waterLostXMark field by name, and shown
                // or hidden is judged from its own activeSelf flag.
                var xMark = (SpriteRenderer)Build.Get(manager, "waterLostXMark");
                text += $", gauge {manager.PlayerWaterGage.WaterGageValue:0.###}, landed {manager.IsLand}, dead {manager.IsDeath}" +
                        $", jumps {player.GetComponent<PlayerJumper>().JumpCounter}, fall {player.GetComponent<PlayerFaller>().FallStates}" +
                        $", X mark {(xMark.gameObject.activeSelf ? "shown" : "hidden")}";
            }
            // Reports the screen only when a StageManager exists. Its fadeScreen toggle being on
            // is printed as black.
            var stage = Object.FindAnyObjectByType<StageManager>();
            if (stage != null) text += $", screen {(((LeanToggle)Build.Get(stage, "fadeScreen")).On ? "black" : "shown")}";
            return text;
        }
    }
}
