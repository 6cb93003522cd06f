/*
 * Drives the title screen through TestGame command scripts and checks the results in GameManager
 * state, the active scene, the session's printed output, engine log lines and save files. Private
 * fields are read through Build.Get. Persistence tests keep the first game's save folder, dispose
 * that game, then boot a second TestGame on the same folder.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Host;
using KanKikuchi.AudioManager;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using Venom.Stages;
using Xunit;

namespace Game.Tests
{
    /// <summary>The title screen: boot (job 1), new game (2), continue (3), settings panel (5, 8), credits (19).</summary>
    public class TitleTests
    {
        /// <summary>
        /// Reads GameManager's private isOpenSettings flag through Build.Get.
        /// </summary>
        static bool PanelOpen => (bool)Build.Get(GameManager.instance, "isOpenSettings");

        [Fact]
        public void ProgressAndSettingsSavedBeforeQuittingAreBackAfterABoot()
        {
            string folder;
            using (var game = new TestGame())
            {
                // Kept outside the using block so the second boot can reuse this folder after the
                // first game is disposed.
                folder = game.SaveFolder;
                // Opens the panel and slides BGM to 2, which the second boot expects back as a
                // volume of 0.2.
                game.Run("press Settings\nwait 0.6\nslide BGMSlider 2");
                // Records a clear with 12 dialogues and 345 play time, which come back after the
                // reboot as the single ClearSaveList entry and as TotalPlayTime.
                GameManager.instance.GameClear(false, 12, 345f);
                GameManager.instance.EndRollFinish();
                // Quitting from the open panel saves the settings too.
                game.Run("click QuitGame");
                Assert.True(Engine.QuitRequested);
            }
            using (var game = new TestGame(folder))
            {
                // The last argument is the precision, so the values must match to 3 decimal
                // places.
                Assert.Equal(0.2f, GameManager.instance.bgmVolume, 3);
                Assert.Equal(0.2f, (float)Build.Get(BGMManager.Instance, "baseVolume"), 3);
                Assert.Equal(345f, GameManager.instance.TotalPlayTime);
                Assert.Equal(12, Assert.Single(GameManager.instance.ClearSaveList).dialogueCount);

                game.Run("scene Loading\nwait 0.1");
                // Casting to UnityEngine.Object makes != use Unity's equality operator instead of
                // a plain reference test.
                Assert.True(SaveManager.Instance != null && LoadManager.Instance != null && GameManager.instance != null
                            && SettingsChanger.Instance != null && AchievementManager.Instance != null && (UnityEngine.Object)SceneController.Instance != null);
            }
        }

        [Fact]
        public void NewGameConfirmsThenTellsTheTutorialStoryAndRequestsTheTutorial()
        {
            using var game = new TestGame();
            // Pressing Settings while the new-game confirmation is up must neither move focus off
            // NewGameStart nor open the panel.
            game.Run("click NewGame\nwait 0.6\npress Settings\nwait 0.6");
            Assert.Equal("NewGameStart", EventSystem.current.currentSelectedGameObject.name);
            Assert.False(PanelOpen);

            game.Run("click NewGameStart");
            Assert.True(GameManager.instance.isNewgame);
            Assert.NotEmpty(UnityEngine.Object.FindObjectsByType<SceneTransitionAnimator>(FindObjectsSortMode.None));

            // After 2 seconds the game has reached Loading and played the first tutorial voice,
            // but the scene controller is not yet complete.
            game.Run("wait 2");
            Assert.Equal("Loading", game.Scene);
            Assert.Contains("[sound VOICE] ST_1", game.Output);
            Assert.False(((SceneController)SceneController.Instance).IsStillComplete);

            game.Run("wait 40");
            // Expects the third line of the second StartTutorialLines group to be printed to
            // TextLine.
            Assert.Contains("[text TextLine] " + new TransitionLines().StartTutorialLines[1][2], game.Output);
            Assert.Contains("[sound VOICE] ST_9", game.Output);
            Assert.True(((SceneController)SceneController.Instance).IsStillComplete);
            // Either outcome passes: the Tutorial scene is active, or the engine logged that it
            // could not load it.
            Assert.True(game.Scene == "Tutorial" || game.Logged("Failed to load scene: Tutorial"));
        }

        [Fact]
        public void ContinueLoadsTheSavedStageOnlyWhenThereIsASave()
        {
            string folder;
            using (var game = new TestGame())
            {
                folder = game.SaveFolder;
                game.Run("click Continue\nwait 1");
                // With an empty folder, Continue sets neither flag and logs no load failure.
                Assert.False(GameManager.instance.isContinue || GameManager.instance.isDataLoaded);
                Assert.False(game.Logged("couldn't be loaded"));
            }
#pragma warning disable SYSLIB0011
            using (var file = File.Create(Path.Combine(folder, "saveingamedata.save")))
                new BinaryFormatter().Serialize(file, new InGameSaveData { stageSceneName = StageName.Stage1 });
#pragma warning restore SYSLIB0011
            using (var game = new TestGame(folder))
            {
                game.Run("click Continue");
                Assert.True(GameManager.instance.isContinue && GameManager.instance.isDataLoaded);
                game.Run("wait 1");
                Assert.True(game.Scene == "Stage1" || game.Logged("Scene 'Stage1' couldn't be loaded"));
            }
        }

        [Fact]
        public void SettingsButtonOpensAndClosesThePanelIgnoringMashingAndClosingSaves()
        {
            using var game = new TestGame();
            game.Run("press Settings\nrelease Settings\nwait 0.6");
            Assert.True(PanelOpen);
            Assert.Equal("SESlider", EventSystem.current.currentSelectedGameObject.name);
            Assert.True(TestGame.Find("SettingsNavigator").activeSelf);

            // GlobalPreventMash cancels a press within 0.7 s of the last one let through...
            game.Run("press Settings\nrelease Settings\nwait 0.4");
            Assert.True(PanelOpen);
            // ...and lets the next one through after that.
            game.Run("press Settings\nrelease Settings\nwait 0.6");
            // Timeline: the first press at 0 s opens the panel, the second at 0.6 s is within 0.7
            // s and is dropped, and the third at 1.0 s comes 1.0 s after the last accepted press,
            // so it closes the panel and writes the settings file.
            Assert.False(PanelOpen);
            Assert.True(File.Exists(Path.Combine(game.SaveFolder, "savesettingsdata.save")));
        }

        [Fact]
        public void ReturnToTitleFromThePanelClosesItSavesAndLoadsANewTitle()
        {
            using var game = new TestGame();
            // Captured before returning to title, so the later == null check relies on Unity
            // reporting a destroyed object as equal to null.
            var menu = TestGame.Find("TitleMenu");
            game.Run("press Settings\nwait 0.6\nselect English\nclick ReturnToTitle\nwait 1.5");
            Assert.False(PanelOpen);
            Assert.True(File.Exists(Path.Combine(game.SaveFolder, "savesettingsdata.save")));
            Assert.True(menu == null);
            Assert.Equal("Title", game.Scene);
            // With English selected, the reloaded title's navigation label reads Settings.
            Assert.Equal("Settings", TestGame.Find("SettingsNavPost").GetComponent<TextMeshProUGUI>().text);
        }

        [Fact]
        public void CreditsOpenFromTheTitleBlockSettingsAndCloseOnEsc()
        {
            using var game = new TestGame();
            var credits = TestGame.Find("CreditsPanel").GetComponent<CreditsPanelManager>();
            // Settings is pressed while the credits are showing, and the panel must stay closed.
            game.Run("click Credits\nwait 0.6\npress Settings\nrelease Settings\nwait 0.6");
            Assert.True((bool)Build.Get(credits, "isShowingCreditsPanel"));
            Assert.False(PanelOpen);

            game.Run("press Esc\nrelease Esc\nwait 0.6");
            Assert.False((bool)Build.Get(credits, "isShowingCreditsPanel"));
            game.Run("press Settings\nwait 0.6");
            Assert.True(PanelOpen);
        }
    }
}
