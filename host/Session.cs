// The player's side of a run: boots the game and carries out typed commands (input, physics
// contacts, waiting, showing what is on screen). It holds no game logic.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using KanKikuchi.AudioManager;
using Lean.Gui;
using Lean.Transition;
using MoreMountains.Feedbacks;
using Steamworks;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// Keeps the last reported scene, texts and sounds so that Report prints only what changed
    /// between commands. Boot has to run before Run.
    /// </summary>
    public sealed class Session
    {
        public static Assembly GameAssembly => typeof(GameManager).Assembly;

        readonly TextWriter output;
        readonly Dictionary<TMP_Text, string> shownTexts = new Dictionary<TMP_Text, string>();
        /// <summary>
        /// Starts as null, so the first Report always prints the scene.
        /// </summary>
        string shownScene;
        /// <summary>
        /// Replaced as a whole on each Report rather than edited.
        /// </summary>
        Dictionary<AudioSource, AudioClip> playingSounds = new Dictionary<AudioSource, AudioClip>();

        public Session(TextWriter output) { this.output = output; }

        /// <summary>Starts the player on the Title scene.</summary>
        public void Boot()
        {
            // Engine and controls are reset before the scenes are registered and Title boots. One
            // step then lets the scene start before the first Report prints it.
            Engine.Reset(GameAssembly);
            Controls.Create();
            Scenes.Register();
            Engine.Boot("Title", GameAssembly);
            Engine.Step();
            Report();
        }

        /// <summary>Carries out one command line; false once the run has ended.</summary>
        public bool Run(string line)
        {
            // A null separator splits on any whitespace and empty entries are dropped, so "press
            // jump   pad" gives press, jump and pad.
            var words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            // Blank lines and lines starting with # do nothing and report nothing, but still
            // return the current quit state.
            if (words.Length == 0 || words[0].StartsWith("#")) return !Engine.QuitRequested;
            try
            {
                Execute(words[0].ToLowerInvariant(), words.Skip(1).ToArray());
            }
            catch (Exception e) when (!(e is OutOfMemoryException))
            {
                output.WriteLine($"! {e.Message}");
            }
            Report();
            return !Engine.QuitRequested;
        }

        void Execute(string command, string[] args)
        {
            switch (command)
            {
                case "wait":
                    Wait(Number(args, 0, 1f));
                    break;
                case "press":
                    Press(args, true);
                    break;
                case "release":
                    // With a slash, the word names a raw device control such as kb/alt. Otherwise
                    // it names an action, released on the first device named in the remaining
                    // words (keyboard if none).
                    if (args[0].Contains('/')) Control(args[0]).Release();
                    else Controls.Action(args[0]).Release(Device(args.Skip(1)));
                    Engine.Step();
                    break;
                case "hold":
                    // The hold form is hold ACTION SECONDS [device]. The seconds word is left out
                    // of what Press sees, so "hold jump 0.5 pad" presses jump on pad, waits 0.5 s
                    // and releases on pad. Press does not step because Wait does.
                    Press(args.Take(1).Concat(args.Skip(2)).ToArray(), false);
                    Wait(Number(args, 1, 1f));
                    Controls.Action(args[0]).Release(Device(args.Skip(2)));
                    Engine.Step();
                    break;
                case "key":
                    // The key name is parsed ignoring case. With a second argument the key stays
                    // down for that many seconds, otherwise for one step. A further step after
                    // release lets the release be seen.
                    var key = (KeyCode)Enum.Parse(typeof(KeyCode), args[0], true);
                    UnityEngine.Input.PressKey(key);
                    if (args.Length > 1) Engine.Advance(Number(args, 1, 0f)); else Engine.Step();
                    UnityEngine.Input.ReleaseKey(key);
                    Engine.Step();
                    break;
                case "click":
                    // A control without a LeanButton is only selected, as a pointer click does.
                    var control = Find(args[0]);
                    var button = control.GetComponent<LeanButton>();
                    if (button != null) button.OnClick.Invoke(); else EventSystem.current.SetSelectedGameObject(control);
                    Engine.Step();
                    break;
                case "select":
                    EventSystem.current.SetSelectedGameObject(Find(args[0]));
                    Engine.Step();
                    break;
                case "nav":
                    Navigate(args[0]);
                    break;
                case "slide":
                    // Sets the slider value directly; it falls back to 0 when no number is given.
                    Find(args[0]).GetComponent<Slider>().value = Number(args, 1, 0f);
                    Engine.Step();
                    break;
                case "touch":
                    // Starts a contact with an upward normal between the toucher (the player
                    // unless a second name is given) and the named object's collider.
                    Physics2D.BeginContact(Toucher(args), Find(args[0]).GetComponent<Collider2D>(), Vector2.up);
                    Engine.Step();
                    break;
                case "leave":
                    Physics2D.EndContact(Toucher(args), Find(args[0]).GetComponent<Collider2D>());
                    Engine.Step();
                    break;
                case "land":
                    var body = Player().GetComponent<Rigidbody2D>();
                    var ground = Find(args[0]).GetComponent<Collider2D>();
                    PutOnTop(body, ground);
                    // Keeps horizontal velocity and sets a downward speed before the contact
                    // begins. The default of 5 gives a y velocity of -5.
                    body.linearVelocity = new Vector2(body.linearVelocity.x, -Number(args, 1, 5f));
                    Physics2D.BeginContact(PlayerCollider(), ground, Vector2.up);
                    Engine.Step();
                    break;
                case "scene":
                    SceneManager.LoadScene(args[0]);
                    Engine.Step();
                    break;
                case "show":
                    Show(args.Length > 0 ? args[0] : null);
                    break;
                case "quit":
                    Engine.Shutdown();
                    output.WriteLine("quit");
                    break;
                default:
                    // Unknown commands throw; Run catches this and prints it.
                    throw new ArgumentException($"unknown command '{command}'");
            }
        }

        /// <summary>
        /// Uses the invariant culture, so "0.5" parses the same on every locale. A missing argument
        /// gives the fallback, and a word that is not a number throws.
        /// </summary>
        static float Number(string[] args, int index, float fallback) =>
            args.Length > index ? float.Parse(args[index], CultureInfo.InvariantCulture) : fallback;

        /// <summary>
        /// The first word that matches a key in Controls.Devices (after lowercasing) wins. Words
        /// that match no device, such as numbers, are skipped, and keyboard is the default.
        /// </summary>
        static InputDevice Device(IEnumerable<string> words)
        {
            foreach (var w in words)
                if (Controls.Devices.TryGetValue(w.ToLowerInvariant(), out var device)) return device;
            return Controls.Devices["kb"];
        }

        /// <summary>DEVICE/CONTROL, e.g. kb/alt: a control no action is bound to alone.</summary>
        static InputControl Control(string word)
        {
            // "kb/alt" looks up the alt control on the kb device. Anything after a second slash is
            // ignored.
            var parts = word.Split('/');
            return Device(parts.Take(1))[parts[1]];
        }

        /// <summary>press ACTION [value] [device]: a button, or a stick's x value (Move); press DEVICE/CONTROL: that control.</summary>
        static void Press(string[] args, bool step)
        {
            if (args[0].Contains('/'))
            {
                Control(args[0]).Press();
                if (step) Engine.Step();
                return;
            }
            var action = Controls.Action(args[0]);
            var device = Device(args.Skip(1));
            // The first following word that parses as a number is taken as the x value. "press
            // Move -1 pad" sets (-1, 0) on pad; without a number the action is pressed like a
            // button.
            var value = args.Skip(1).FirstOrDefault(a => float.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out _));
            if (value != null) action.SetValue(new Vector2(float.Parse(value, CultureInfo.InvariantCulture), 0f), device);
            else action.Press(device);
            if (step) Engine.Step();
        }

        static void Navigate(string direction)
        {
            var current = EventSystem.current.currentSelectedGameObject;
            // With nothing selected, no step is run.
            if (current == null) return;
            var navigation = current.GetComponent<Selectable>().navigation;
            Selectable next = direction switch
            {
                "up" => navigation.selectOnUp,
                "down" => navigation.selectOnDown,
                "left" => navigation.selectOnLeft,
                "right" => navigation.selectOnRight,
                _ => throw new ArgumentException("nav up|down|left|right"),
            };
            // When there is no neighbour in that direction, the selection stays and a step still
            // runs.
            if (next != null) EventSystem.current.SetSelectedGameObject(next.gameObject);
            Engine.Step();
        }

        /// <summary>An active object of the running scenes by name.</summary>
        public static GameObject Find(string name) =>
            UnityEngine.Object.FindObjectsByType<Transform>(FindObjectsSortMode.None).Select(t => t.gameObject).FirstOrDefault(g => g.name == name)
            ?? throw new ArgumentException($"no active object '{name}'");

        public static GameObject Player() =>
            GameObject.FindGameObjectsWithTag("Player").FirstOrDefault() ?? throw new ArgumentException("no player in this scene");

        static Collider2D PlayerCollider() => Player().GetComponent<Collider2D>();

        /// <summary>touch/leave OBJECT [OTHER]: the player, or the other object named.</summary>
        static Collider2D Toucher(string[] args) => args.Length > 1 ? Find(args[1]).GetComponent<Collider2D>() : PlayerCollider();

        /// <summary>Where a landing leaves the body: resting on the top of the ground's box (its middle if not a box).</summary>
        static void PutOnTop(Rigidbody2D body, Collider2D ground)
        {
            // For a box of size (2, 1) at scale (3, -2), half is (3, 1); a circle of radius 0.5 at
            // scale 1 then puts the body at center.y + 1.5, with x clamped to center.x ± 3. Abs
            // keeps mirrored scales positive. A ground that is not a box gives half zero, so the
            // body goes to the center x. A body with no circle collider uses a radius of 0.5.
            Vector3 center = ground.transform.position + (Vector3)ground.offset, scale = ground.transform.lossyScale;
            Vector2 half = ground is BoxCollider2D box ? new Vector2(box.size.x * Math.Abs(scale.x), box.size.y * Math.Abs(scale.y)) / 2f : Vector2.zero;
            var circle = body.GetComponent<CircleCollider2D>();
            float radius = circle != null ? circle.radius * Math.Abs(body.transform.lossyScale.y) : 0.5f;
            float x = Mathf.Clamp(body.transform.position.x, center.x - half.x, center.x + half.x);
            body.transform.position = new Vector3(x, center.y + half.y + radius, body.transform.position.z);
        }

        // ---------------------------------------------------------------- output

        /// <summary>Runs frames for that long, reporting as they go the texts fully shown and the sounds started.</summary>
        void Wait(float seconds)
        {
            // Frames are seconds divided by the fixed step, rounded; 1 s at a 0.02 step runs 50
            // frames. Less than half a step runs none, and the loop stops early once quit is
            // requested.
            for (int i = (int)Math.Round(seconds / Engine.FixedStep); i > 0 && !Engine.QuitRequested; i--)
            {
                Engine.Step();
                // Only fully revealed texts are reported while waiting, so text being typed out is
                // not printed part by part.
                Report(wholeTextsOnly: true);
            }
        }

        /// <summary>After each command: the scene if it changed, texts on screen that changed and sounds started.</summary>
        void Report(bool wholeTextsOnly = false)
        {
            string scene = SceneManager.GetActiveScene().name;
            if (scene != shownScene)
            {
                shownScene = scene;
                output.WriteLine($"[scene {scene}]");
            }
            foreach (var text in UnityEngine.Object.FindObjectsByType<TMP_Text>(FindObjectsSortMode.None))
            {
                string visible = Visible(text);
                if (shownTexts.TryGetValue(text, out var last) && last == visible) continue;
                // A text that is only partly revealed is left unrecorded, so it prints once
                // complete. Text "Hello" with 3 characters visible shows "Hel", which differs from
                // the whole, and is skipped.
                if (wholeTextsOnly && visible.Length > 0 && visible != Visible(text, whole: true)) continue;
                // Empty text is recorded but not printed, so a text that hides and then comes back
                // with the same words prints again.
                shownTexts[text] = visible;
                if (visible.Length > 0) output.WriteLine($"[text {text.name}] {visible}");
            }
            // Destroyed Unity objects compare equal to null. ToArray is needed because removing
            // from the dictionary while going through its Keys would throw.
            foreach (var gone in shownTexts.Keys.Where(t => t == null).ToArray()) shownTexts.Remove(gone);
            // A source is printed when it starts playing or changes clip. The label drops
            // "Manager", so BGMManager prints as BGM.
            var playing = UnityEngine.Object.FindObjectsByType<AudioSource>(FindObjectsSortMode.None).Where(a => a.isPlaying && a.clip != null)
                .ToDictionary(a => a, a => a.clip);
            foreach (var (source, clip) in playing)
                if (!playingSounds.TryGetValue(source, out var before) || before != clip)
                    output.WriteLine($"[sound {source.gameObject.name.Replace("Manager", "")}] {clip.name}");
            playingSounds = playing;
        }

        static string Visible(TMP_Text text, bool whole = false)
        {
            // Hidden (alpha at or below zero) or empty text counts as "". Otherwise the text is
            // cut to maxVisibleCharacters unless whole is set, and line breaks are joined, so
            // "A\r\nB" becomes "A / B".
            if (text.alpha <= 0f || string.IsNullOrEmpty(text.text)) return "";
            string s = !whole && text.text.Length > text.maxVisibleCharacters ? text.text.Substring(0, text.maxVisibleCharacters) : text.text;
            return s.Replace("\r", "").Replace("\n", " / ");
        }

        void Show(string name)
        {
            if (name != null)
            {
                ShowObject(Find(name));
                return;
            }
            // A full snapshot whatever has changed, unlike Report.
            output.WriteLine($"scene: {SceneManager.GetActiveScene().name}   time: {Time.time:F2}s");
            var player = GameObject.FindGameObjectsWithTag("Player").FirstOrDefault();
            if (player != null) output.WriteLine("player: " + Scenes.Describe(player));
            var texts = UnityEngine.Object.FindObjectsByType<TMP_Text>(FindObjectsSortMode.None).Where(t => Visible(t).Length > 0);
            output.WriteLine("texts: " + string.Join("; ", texts.Select(t => $"{t.name}={Visible(t)}")));
            output.WriteLine("sound: " + Sound("BGM", BGMManager.Instance) + "  " + Sound("SE", SEManager.Instance) + "  " + Sound("VOICE", VOICEManager.Instance));
            var gm = GameManager.instance;
            if (gm != null)
                output.WriteLine($"settings: language {gm.Language}, lines {gm.DisplayLine}, frequency {gm.LineFreq}, character {gm.CharaSize}, screen {gm.ScreenSize} (fullScreen {Screen.fullScreen}), " +
                                 $"bgm {gm.bgmVolume:0.#}, se {gm.seVolume:0.#}, voice {gm.voiceVolume:0.#}, panel {((bool)Build.Get(gm, "isOpenSettings") ? "open" : "closed")}");
            var selected = EventSystem.current?.currentSelectedGameObject;
            if (selected != null) output.WriteLine("selected: " + selected.name);
            // Save file names are listed in sorted order.
            var saves = Directory.GetFiles(Application.persistentDataPath, "*.save").Select(Path.GetFileName).OrderBy(f => f);
            output.WriteLine("saves: " + string.Join(", ", saves));
            output.WriteLine("steam: " + SteamUserStats.Describe());
        }

        static string Sound(string label, Component manager)
        {
            var playing = manager.GetComponents<AudioSource>().Where(s => s.isPlaying).Select(s => $"{s.clip.name}@{s.volume:0.##}");
            return $"{label} [{string.Join(", ", playing)}]";
        }

        void ShowObject(GameObject go)
        {
            output.WriteLine($"{go.name}: active {go.activeInHierarchy}, position {go.transform.position}, scale {go.transform.localScale}");
            foreach (var c in go.GetComponents<Component>())
            {
                // The first matching case wins. TMP_Text comes before Graphic, because a TMP_Text
                // is also a Graphic and would otherwise print only its alpha.
                string extra = c switch
                {
                    TMP_Text t => $" \"{t.text}\" alpha {t.alpha:0.##} font {t.font?.name}",
                    Graphic g => $" alpha {g.color.a:0.##}",
                    ScrollRect r => $" position {r.verticalNormalizedPosition:0.###}",
                    Camera cam => $" background {cam.backgroundColor}",
                    Slider s => $" value {s.value}",
                    CanvasGroup g => $" alpha {g.alpha:0.##}",
                    LeanToggle l => $" on {l.On}",
                    Animator a => $" triggers [{string.Join(", ", a.Triggers)}]",
                    Rigidbody2D r => $" velocity {r.linearVelocity} {r.bodyType}",
                    SpriteRenderer r => $" sprite {r.sprite?.name} enabled {r.enabled}",
                    MMF_Player p => $" plays x{p.PlayCount}",
                    // Lean transitions only count their plays: "enterTransitions x2".
                    _ => string.Concat(c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .Where(f => f.FieldType == typeof(LeanPlayer)).Select(f => $" {f.Name} x{((LeanPlayer)f.GetValue(c))?.BeginCount}")),
                };
                output.WriteLine($"  {c.GetType().Name}{extra}");
            }
        }
    }
}
