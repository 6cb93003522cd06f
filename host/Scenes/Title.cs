// Title scene: the persistent objects (each keeps itself across scenes), the settings panel with
// its eight rows, the title menu, the new-game and credits panels.
using Cysharp.Threading.Tasks;
using KanKikuchi.AudioManager;
using Lean.Gui;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Venom.Assets.Venom.Scripts;

namespace Host
{
    public static partial class Scenes
    {
        static readonly string[] SettingsLabels =
        {
            "charaSize", "big", "middle", "small", "se", "bgm", "voice", "serifDisplay", "serifOn", "serifOff",
            "language", "japanese", "english", "simplifiedChinese", "traditionalChinese", "lineFreq", "freqLow",
            "freqMedium", "freqHigh", "screenSize", "fullScreen", "window", "preRotateNav", "postRotateNav",
            "preJumpNav", "postJumpNav", "preCheatNav", "postCheatNav", "closeButtonText", "backToTitleButtonText",
            "quitAppButtonText",
        };

        /// <summary>
        /// The order matters: the settings panel has to exist before GameManager is added, because
        /// GameManager is given components found inside it. The title menu comes last.
        /// </summary>
        public static void BuildTitle()
        {
            Build.Add<SaveManager>(Build.Go("SaveManager"));
            Build.Add<LoadManager>(Build.Go("LoadManager"));
            Build.Add<SteamManager>(Build.Go("SteamManager"));
            Build.Add<BGMManager>(Build.Go("BGMManager"));
            Build.Add<SEManager>(Build.Go("SEManager"));
            Build.Add<VOICEManager>(Build.Go("VOICEManager"));
            // Both font assets are loaded here and passed to FontSetterManager under its two font
            // fields.
            var ranobePop = Build.Asset<TMP_FontAsset>("RanobePop");
            var chineseFont = Build.Asset<TMP_FontAsset>("YouSheYuFeiTeJianKangTi");
            Build.Add<FontSetterManager>(Build.Go("FontSetterManager"), ("ranobePopFont", ranobePop), ("youSheYuFeiTeJianKangTiFont", chineseFont));
            Build.Add<InputDeviceDetector>(Build.Go("InputDeviceDetector"));

            // The callback fills the prefab with a RectTransform, a UI child named Wipe and a
            // SceneTransitionAnimator that moves that child's RectTransform over 0.5 seconds. The
            // prefab is only handed to SceneController on the next line and is not placed in the
            // scene here.
            var wipe = Build.Prefab("SceneTransition", go =>
            {
                go.AddComponent<RectTransform>();
                var target = Build.Go("Wipe", go.transform, ui: true);
                Build.Add<SceneTransitionAnimator>(go, ("target", target.GetComponent<RectTransform>()), ("duration", 0.5f));
            });
            Build.Add<SceneController>(Build.Go("SceneController"), ("sceneTransitionEffectPrefab", wipe));

            var settings = BuildSettingsPanel();

            Build.Add<GameManager>(Build.Go("GameManager"),
                ("settingsPannelAnimator", settings.GetComponentInChildren<SettingsPannelAnimator>()),
                ("settingsNavigatorActivator", settings.GetComponent<SettingsNavigatorActivator>()));
            Build.Add<AchievementManager>(Build.Go("AchievementManager"));

            BuildTitleMenu();
        }

        /// <summary>SettingsChanger keeps its object across scenes, so the panel, the EventSystem and the settings button live under it.</summary>
        static GameObject BuildSettingsPanel()
        {
            var root = Build.Go("Settings", ui: true);
            Build.Add<EventSystem>(Build.Go("EventSystem", root.transform));
            var labels = Build.Go("Labels", root.transform, ui: true);
            // Character sizes are 1.2, 1 and 0.7. The three line-frequency ranges join end to end,
            // with High at 5000–10000, Medium at 10000–20000 and Low at 20000–30000, so Low has
            // the largest values.
            var changer = Build.Add<SettingsChanger>(root,
                ("BigValue", 1.2f), ("MiddleValue", 1f), ("SmallValue", 0.7f),
                ("LowMinValue", 20000), ("LowMaxValue", 30000), ("MediumMinValue", 10000), ("MediumMaxValue", 20000),
                ("HighMinValue", 5000), ("HighMaxValue", 10000));
            foreach (var label in SettingsLabels) Build.Set(changer, label, Text(label, labels.transform));

            var panel = Build.Go("SettingsPanel", root.transform, ui: true);
            Build.Add<SettingsPannelAnimator>(panel, ("enterTransitions", Player()), ("exitTransitions", Player()));
            // The navigator starts inactive, and the SettingsNavigatorActivator on the root is
            // given it to switch on.
            var navigator = Build.Go("SettingsNavigator", root.transform, ui: true, active: false);
            Build.Add<SettingsNavigatorActivator>(root, ("settingsNavigatorUI", navigator));
            Build.Add<InputSettingsButton>(root, ("inputActionAsset", Controls.Reference("Settings")), ("settingsButtonAction", Controls.Reference("SettingsPad")));

            // This order (three sliders, then five button rows) is the order of the
            // settingsCategories array that SettingsPresenter receives.
            var rows = new MonoBehaviour[]
            {
                SliderRow<SECategory>(panel, "SE", SettingsCategoryType.SE, "seSlider", "seNumber"),
                SliderRow<BGMCategory>(panel, "BGM", SettingsCategoryType.BGM, "bgmSlider", "bgmNumber"),
                SliderRow<VoiceCategory>(panel, "Voice", SettingsCategoryType.Voice, "voiceSlider", "voiceNumber"),
                ButtonRow<DisplayLineCategory>(panel, SettingsCategoryType.DisplayLine, ("onButton", "LinesOn"), ("offButton", "LinesOff")),
                ButtonRow<LineFreqCategory>(panel, SettingsCategoryType.LineFreq, ("lowButton", "FreqLow"), ("mediumButton", "FreqMedium"), ("highButton", "FreqHigh")),
                ButtonRow<CharaSizeCategory>(panel, SettingsCategoryType.CharaSize, ("bigButton", "CharaBig"), ("middleButton", "CharaMiddle"), ("smallButton", "CharaSmall")),
                ButtonRow<LanguageCategory>(panel, SettingsCategoryType.Language, ("japaneseButton", "Japanese"), ("englishButton", "English"),
                    ("chineseSimplifiedButton", "ChineseSimplified"), ("chineseTraditionalButton", "ChineseTraditional")),
                ButtonRow<ScreenSizeCategory>(panel, SettingsCategoryType.ScreenSize, ("fullScreenButton", "FullScreen"), ("windowButton", "Window")),
            };
            Build.Add<SettingsPresenter>(panel, ("settingsCategories", rows));

            // The lambdas look up GameManager.instance and SceneController.Instance when clicked,
            // not when built. That matters because GameManager is only created after this method
            // returns.
            Button("CloseSettings", panel.transform, () => GameManager.instance.SettingsButtonPressed());
            Button("ReturnToTitle", panel.transform, () => SceneController.Instance.ReturnToTitle());
            Button("QuitGame", panel.transform, Application.Quit);
            return root;
        }

        static VenomSelectable Selectable<T>(string name, Transform parent) where T : Selectable
        {
            var go = Build.Go(name, parent, ui: true);
            Build.Add<T>(go);
            Build.Add<SettingsSelectableAnimation>(go);
            return Build.Add<VenomSelectable>(go);
        }

        /// <summary>
        /// Object names come from the name argument: "SE" gives a row SERow holding SESlider and
        /// SENumber. The row component gets the slider's VenomSelectable, the number text and the
        /// category type under the given field names.
        /// </summary>
        static MonoBehaviour SliderRow<T>(GameObject panel, string name, SettingsCategoryType type, string sliderField, string numberField) where T : MonoBehaviour
        {
            var row = Build.Go(name + "Row", panel.transform, ui: true);
            var slider = Selectable<Slider>(name + "Slider", row.transform);
            return Build.Add<T>(row, (sliderField, slider), (numberField, Text(name + "Number", row.transform)), ("categoryType", type));
        }

        /// <summary>Buttons of one row, with left/right navigation between them as the inspector sets it.</summary>
        static MonoBehaviour ButtonRow<T>(GameObject panel, SettingsCategoryType type, params (string field, string name)[] buttons) where T : MonoBehaviour
        {
            // The row is named from the enum value, so SettingsCategoryType.LineFreq gives an
            // object named LineFreqRow.
            var row = Build.Go(type + "Row", panel.transform, ui: true);
            var fields = new (string, object)[buttons.Length + 1];
            var selectables = new Selectable[buttons.Length];
            for (int i = 0; i < buttons.Length; i++)
            {
                // Each button is a plain Selectable, not a Button. The row component receives the
                // VenomSelectable under the field name paired with it.
                var button = Selectable<Selectable>(buttons[i].name, row.transform);
                selectables[i] = button.GetComponent<Selectable>();
                fields[i] = (buttons[i].field, button);
            }
            // This links neighbours left and right without wrapping. For Low, Medium and High, Low
            // has no left and goes right to Medium, while High has no right. Up and down keep
            // whatever the copied navigation held.
            for (int i = 0; i < selectables.Length; i++)
            {
                // Navigation is a struct, so it is copied, changed and assigned back. Changing the
                // copy alone would have no effect.
                var navigation = selectables[i].navigation;
                navigation.selectOnLeft = i > 0 ? selectables[i - 1] : null;
                navigation.selectOnRight = i < selectables.Length - 1 ? selectables[i + 1] : null;
                selectables[i].navigation = navigation;
            }
            fields[buttons.Length] = ("categoryType", type);
            return Build.Add<T>(row, fields);
        }

        static void BuildTitleMenu()
        {
            var menu = Build.Go("TitleMenu", ui: true);

            var newGamePanel = Build.Go("NewGamePanel", menu.transform, ui: true);
            var start = Button("NewGameStart", newGamePanel.transform, () => GameManager.instance.StartNewGame());
            // The exit button gets no click action here; it is passed to NewGamePanelManager as
            // ExitButton.
            var exit = Button("NewGameExit", newGamePanel.transform);
            var newGame = Build.Add<NewGamePanelManager>(newGamePanel, ("ExitButton", exit), ("initialButton", start),
                ("enterTransitions", Player()), ("exitTransitions", Player()));

            var creditsPanel = Build.Go("CreditsPanel", menu.transform, ui: true);
            // The credits panel reuses SettingsPannelAnimator for its enter and exit transitions.
            var creditsAnimator = Build.Add<SettingsPannelAnimator>(creditsPanel, ("enterTransitions", Player()), ("exitTransitions", Player()));
            var credits = Build.Add<CreditsPanelManager>(creditsPanel, ("creditsPannelAnimator", creditsAnimator), ("EscButtonAction", Controls.Reference("Esc")));

            // Both calls return UniTasks that Forget starts without awaiting, so the click handler
            // returns at once. The start button is passed both as initialButton and to
            // FadeInAsync.
            Button("NewGame", menu.transform, () => newGame.FadeInAsync(start).Forget());
            Button("Continue", menu.transform, () => GameManager.instance.ContinueGame());
            Button("HardMode", menu.transform, () => GameManager.instance.StartHardMode());
            Button("Credits", menu.transform, () => credits.OpenCreditsPanel().Forget());
            Button("Quit", menu.transform, Application.Quit);

            var nav = Build.Go("NavTexts", menu.transform, ui: true);
            // This text is kept in a variable because, besides going to UiNavTranslator, it also
            // gets a LocalizableFontSetter with an English font offset of 4.
            var settingsNavPost = Text("SettingsNavPost", nav.transform);
            Build.Add<UiNavTranslator>(nav, ("settingsNavText_Pre", Text("SettingsNavPre", nav.transform)), ("settingsNavText_Post", settingsNavPost),
                ("cheatNavText_Pre", Text("CheatNavPre", nav.transform)), ("cheatNavText_Post", Text("CheatNavPost", nav.transform)));
            Build.Add<LocalizableFontSetter>(settingsNavPost.gameObject, ("englishFontAddOffset", 4));
            ButtonPrompt(nav.transform, "SettingsPrompt", "Esc", "Options", "Menu", "+");
            var hard = Build.Go("HardNotify", menu.transform, ui: true);
            Build.Add<HardNotifyPanelTranslator>(hard, ("hardNotifyTitleText", Text("HardNotifyTitle", hard.transform)),
                ("hardNotifyDescriptionText", Text("HardNotifyDescription", hard.transform)));
        }
    }
}
