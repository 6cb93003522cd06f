using System.IO;
using Venom.Settings;
using Xunit;

namespace Game.Tests
{
    /// <summary>Job 7: settings are saved and restored across runs.</summary>
    public class SettingsSaveTests
    {
        [Fact]
        public void SettingsChangedInThePanelAreBackAfterARestart()
        {
            string folder;
            using (var game = new TestGame())
            {
                folder = game.SaveFolder;
                game.Run(@"press Settings
                           wait 1
                           slide SESlider 3
                           select English
                           select Window
                           press Settings
                           wait 1");
                Assert.True(File.Exists(Path.Combine(folder, "savesettingsdata.save")));
            }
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
            LoadManager.Instance.LoadAllSaveData();
            Assert.Null(LoadManager.Instance.LoadSettingsData());

            File.WriteAllText(Path.Combine(game.SaveFolder, "savesettingsdata.save"), "not a save");
            LoadManager.Instance.LoadAllSaveData();
            var loaded = LoadManager.Instance.LoadSettingsData();
            Assert.NotNull(loaded);
            Assert.Equal(0f, loaded.SEVolumeRate);
        }
    }
}
