/*
 * Three tests on the settings panel. One moves each control and checks GameManager, the three
 * audio managers' volumes, the two change events, the language label and the screen mode. One
 * saves settings and finds them again in a second run on the same folder. One loads the settings
 * file when it is missing and when it is corrupt.
 */
using System.Collections.Generic;
using System.IO;
using Host;
using KanKikuchi.AudioManager;
using UnityEngine;
using UnityEngine.EventSystems;
using Venom.Settings;
using Xunit;

namespace Game.Tests
{
    /// <summary>Job 6: each setting takes effect at once; job 7: settings are saved and restored across runs.</summary>
    public class SettingsTests
    {
        [Fact]
        public void EachSettingTakesEffectAtOnce()
        {
            using var game = new TestGame();
            // Events are collected in firing order, so the later check also proves that each fired
            // exactly once and in this order.
            var events = new List<object>();
            SettingsChanger.Instance.OnLineFreqChanged += f => events.Add(f);
            SettingsChanger.Instance.OnCharaSizeChanged += s => events.Add(s);
            // Slider steps are tenths: SESlider 4 is 0.4, BGMSlider 3 is 0.3 and VoiceSlider 5 is
            // 0.5.
            game.Run(@"press Settings
                       wait 0.6
                       slide SESlider 4
                       slide BGMSlider 3
                       slide VoiceSlider 5
                       select LinesOff
                       select FreqHigh
                       select CharaSmall
                       select English
                       select Window");
            var gm = GameManager.instance;
            Assert.Equal((0.4f, 0.3f, 0.5f), (gm.seVolume, gm.bgmVolume, gm.voiceVolume));
            // Build.Get reads each audio manager's baseVolume field by name, so the check shows
            // the panel reached the players and not only GameManager.
            Assert.Equal((0.4f, 0.3f, 0.5f), ((float)Build.Get(SEManager.Instance, "baseVolume"),
                (float)Build.Get(BGMManager.Instance, "baseVolume"), (float)Build.Get(VOICEManager.Instance, "baseVolume")));
            Assert.Equal(new object[] { LineFreq.High, CharaSize.Small }, events);
            // With English chosen, the label named language reads Language.
            Assert.Equal("Language", TestGame.Find("language").GetComponent<TMPro.TextMeshProUGUI>().text);
            Assert.False(Screen.fullScreen);

            // Down from the language row goes to the screen-size row's highlighted button.
            game.Run("select English\nnav down");
            // Down from English must land on Window, the button chosen in the screen-size row.
            Assert.Equal("Window", EventSystem.current.currentSelectedGameObject.name);

            // With lines off, the story screen keeps its telop box out of sight.
            game.Run("press Settings\nwait 0.6\nscene Loading\nwait 0.1");
            // Since LinesOff was chosen, the telop box stays at y -800.
            Assert.Equal(-800f, TestGame.Find("TelopBox").GetComponent<RectTransform>().anchoredPosition.y);
        }

        [Fact]
        public void SettingsChangedInThePanelAreBackAfterARestart()
        {
            string folder;
            using (var game = new TestGame())
            {
                folder = game.SaveFolder;
                // The second Settings press closes the panel; after the wait that follows it,
                // savesettingsdata.save must exist.
                game.Run(@"press Settings
                           wait 1
                           slide SESlider 3
                           select English
                           select Window
                           press Settings
                           wait 1");
                Assert.True(File.Exists(Path.Combine(folder, "savesettingsdata.save")));
            }
            // A fresh run on the same folder must apply the SE volume, language and window mode at
            // start, before any input.
            using (var game = new TestGame(folder))
            {
                Assert.Equal(0.3f, GameManager.instance.seVolume, 3);
                Assert.Equal(LanguageType.English, GameManager.instance.Language);
                Assert.Equal(ScreenSize.Window, GameManager.instance.ScreenSize);
                Assert.False(UnityEngine.Screen.fullScreen);
                Assert.Equal("Language", TestGame.Find("language").GetComponent<TMPro.TextMeshProUGUI>().text);
            }
        }

        [Fact]
        public void MissingSettingsFileLoadsNullAndACorruptOneLoadsDefaults()
        {
            using var game = new TestGame();
            // The new folder holds no settings file, so the load gives null and not defaults.
            LoadManager.Instance.LoadAllSaveData();
            Assert.Null(LoadManager.Instance.LoadSettingsData());

            // Text that is not a save still gives an object, with SEVolumeRate 0.
            File.WriteAllText(Path.Combine(game.SaveFolder, "savesettingsdata.save"), "not a save");
            LoadManager.Instance.LoadAllSaveData();
            var loaded = LoadManager.Instance.LoadSettingsData();
            Assert.NotNull(loaded);
            Assert.Equal(0f, loaded.SEVolumeRate);
        }
    }
}
