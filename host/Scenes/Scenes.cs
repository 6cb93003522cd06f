// The scene list (Unity's Build Settings) and small helpers shared by the scene builders.
using Lean.Gui;
using Lean.Transition;
using TMPro;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        public static void Register()
        {
            Engine.RegisterScene("Title", BuildTitle);
            Engine.RegisterScene("Debug", BuildDebug);
            Engine.RegisterScene("TGSEnding", BuildTGSEnding);
        }

        static TextMeshProUGUI Text(string name, Transform parent, string text = "")
        {
            var tmp = Build.Add<TextMeshProUGUI>(Build.Go(name, parent, ui: true));
            tmp.text = text;
            return tmp;
        }

        static LeanButton Button(string name, Transform parent, System.Action onClick = null)
        {
            var button = Build.Add<LeanButton>(Build.Go(name, parent, ui: true));
            if (onClick != null) button.OnClick.AddListener(() => onClick());
            return button;
        }

        static LeanPlayer Player() => new LeanPlayer();

        /// <summary>One line about the player for `show`.</summary>
        public static string Describe(GameObject player)
        {
            var body = player.GetComponent<Rigidbody2D>();
            var manager = player.GetComponent<PlayerManager>();
            string text = $"position {player.transform.position}, velocity {body?.linearVelocity}, active {player.activeInHierarchy}";
            if (manager != null)
                text += $", gauge {manager.PlayerWaterGage.WaterGageValue:0.###}, landed {manager.IsLand}, dead {manager.IsDeath}";
            return text;
        }
    }
}
