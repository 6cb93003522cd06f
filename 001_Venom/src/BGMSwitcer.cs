/*
 * Routes trigger events to the shared BGMManager. Start subscribes PlayBGM to every starter and
 * StopBGM to every stopper, so the zone the player enters decides the track. PlayBGM cross-fades
 * to a named track. RestartBGM picks a track from a flag count. The first scene unload stops the
 * music.
 */
using System.Collections.Generic;
using UnityEngine;
using KanKikuchi.AudioManager;
using System;
using UnityEngine.SceneManagement;

public class BGMSwitcer : MonoBehaviour
{
    [SerializeField]
    private BGMStarter[] bGMStarters;
    [SerializeField]
    private BGMStopper[] bGMStoppers;
    [SerializeField]
    private List<BGMFlagNum> bGMFlagNums;

    /// <summary>
    /// PlayBGM indexes this map, so every BGMName except None needs an entry here.
    /// </summary>
    private Dictionary<Venom.BGM.BGMName, string> bgmDictionary = new()
    {
        { Venom.BGM.BGMName.Tutorial,"Tutorial"},
        {Venom.BGM.BGMName.Stage1_1,"Stage1_1"},
        {Venom.BGM.BGMName.Stage1_2,"Stage1_2"},
        {Venom.BGM.BGMName.Stage2_1,"Stage2_1"},
        {Venom.BGM.BGMName.Stage2_2,"Stage2_2"}
    };

    private float _fadeOutDuration = 1.0f;
    private float _fadeInDuration = 1.0f;

    void Start()
    {
        // sceneUnloaded is a static event, so this subscription outlives the scene until
        // OnUnloadedScene removes it.
        SceneManager.sceneUnloaded += OnUnloadedScene;

        foreach (var item in bGMStarters)
        {
            item.onBGMStart += PlayBGM;
        }

        foreach (var item in bGMStoppers)
        {
            item.onBGMStop += StopBGM;
        }
    }

    private void PlayBGM(Venom.BGM.BGMName bgmName)
    {
        if (bgmName == Venom.BGM.BGMName.None)
        {
            return;
        }

        // Returns early if the track is already playing, so walking back into the same zone does
        // not restart it.
        if (BGMManager.Instance.GetCurrentAudioNames().Contains(bgmDictionary[bgmName]))
        {
            return;
        }

        BGMSwitcher.FadeOutAndFadeIn(bgmDictionary[bgmName], _fadeOutDuration, _fadeInDuration, 0.25f);
    }

    /// <summary>
    /// BGMを停止する
    /// </summary>
    public void StopBGM()
    {
        // A zero or negative fade duration stops the music at once instead of fading.
        if (_fadeOutDuration > 0)
        {
            Debug.Log("Fading out BGM");
            BGMManager.Instance.FadeOut(_fadeOutDuration);
        }
        else
        {
            Debug.Log("Stopping BGM");
            BGMManager.Instance.Stop();
        }
    }

    void OnUnloadedScene(Scene scene)
    {
        // Unsubscribes first, so only the first unload after Start stops the music.
        SceneManager.sceneUnloaded -= OnUnloadedScene;
        StopBGM();
    }

    public void RestartBGM(int flagNum)
    {
        foreach (BGMFlagNum flag in bGMFlagNums)
        {
            // The first entry whose maxFlagNum exceeds flagNum wins, so the list should rise by
            // maxFlagNum. For example, entries 3 and 6 with flagNum 4 play the second. If no entry
            // matches, nothing plays.
            if (flag.maxFlagNum > flagNum)
            {
                Debug.Log($"Restarting BGM: {flag.bgmName}");
                PlayBGM(flag.bgmName);
                return;
            }
        }
    }
}
