/*
 * Passes flag pairs and cancel requests on to a ScenarioReader and exposes its voice state. Each
 * OnReadLine from the reader is raised again as OnSerifFinished for other components. It also
 * toggles the settings canvas and quits the application.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;


public class ScenarioManager : MonoBehaviour
{
    [SerializeField] private ScenarioReader scenarioReader;
    [SerializeField] private GameObject settingsCanvas;

    public Action OnSerifFinished;

    void Start()
    {
        StartCoroutine(StartDelay());
        // OnDestroy removes this subscription, so the reader stops calling this component once it
        // is gone.
        scenarioReader.OnReadLine += ReadLine;
    }

    public void OnDestroy()
    {
        scenarioReader.OnReadLine -= ReadLine;
    }

    public void SendLabelNum((int, int) num)
    {
        scenarioReader.CallSetFlags(num);
    }

    public void CanselSerif()
    {
        scenarioReader.CancelSerif();
    }

    /// <summary>
    /// 設定画面を出す
    /// </summary>
    public void OpenSettings()
    {
        settingsCanvas.SetActive(!settingsCanvas.activeSelf);
    }

    public void EndGame()
    {
        Application.Quit();

    }

    IEnumerator StartDelay()
    {
        yield return new WaitForSeconds(0.1f);
    }

    public void ReadLine()
    {
        OnSerifFinished?.Invoke();
    }

    public bool IsVoiceSpeeking
    {
        get => scenarioReader.IsVoiceSpeeking;
    }
}
