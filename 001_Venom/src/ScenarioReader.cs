/*
 * Builds a ScenarioFlow reading pipeline in Start. An EventNotifier feeds a task executor, a book
 * reader runs on that executor, and a publisher turns the current language's script into a book
 * using write, animation and decoder commands. The reader then runs in the background until
 * cancelled or until the object is destroyed. CallSetFlags opens a label and raises the notifier
 * flags, so it needs Start to have run first. A language change cancels the reader and rebuilds
 * the whole pipeline, and each finished text line is reported through OnReadLine.
 */
using Cysharp.Threading.Tasks;
using Febucci.UI.Core;
using UnityEngine;
using ZakoGirlStandard.Decoder;
using ScenarioFlow.Tasks;
using System;
using System.Threading;
using ZakoGirlStandard.Line;
using ScenarioFlow.Scripts;
using ZakoGirlStandard.Notifier;
using ZakoGirlStandard.Character;
using ScenarioFlow;
using Venom.Settings;

public class ScenarioReader : MonoBehaviour
{
    [SerializeField] WriteCommands.Settings WriteCommandsSettings;
    [SerializeField] AnimationCommands.Settings AnimationCommandsSettings;
    /// <summary>
    /// Indexed by language: 0 Japanese, 1 English, 2 Simplified Chinese, 3 Traditional Chinese. It
    /// must hold at least four scripts.
    /// </summary>
    [SerializeField] ScenarioScript[] scenarioScripts;
    [SerializeField] ScenarioScript scenarioScript;
    ScenarioScript neutralSerifScript;
    EventNotifier eventNotifier;
    WriteCommands writeCommands;
    ScenarioBook scenarioBook;
    ILabelOpener labelOpener;
    ScenarioBookPublisher scenarioBookPublisher;
    IScenarioBookReader scenarioBookReaderInterfece;
    CancellationTokenSource readingCts;
    public Action OnReadLine;
    private void OnEnable()
    {
        // This needs SettingsChanger.Instance to exist when the object is enabled. It is paired
        // with the removal in OnDisable.
        SettingsChanger.Instance.OnLanguageChanged += UpdateLanguage;
    }
    void Start()
    {
        eventNotifier = new EventNotifier();
        var taskExecutor = new ScenarioTaskExecutor(eventNotifier, eventNotifier);
        // Binding the executor to the destroy token ends its tasks together with this object.
        taskExecutor.AddTo(gameObject.GetCancellationTokenOnDestroy());
        var scenarioBookReader = new ScenarioBookReader(taskExecutor);
        labelOpener = scenarioBookReader;
        scenarioBookPublisher = new ScenarioBookPublisher(new IReflectable[]
        {
            writeCommands = new WriteCommands(WriteCommandsSettings, OnFinishReadingText),
            new AnimationCommands(AnimationCommandsSettings),
            new PrimitiveDecoder(),
            new AsyncDecoder(taskExecutor)
        });
        switch (GameManager.instance.Language)
        {
            case LanguageType.Japanese:
                scenarioScript = scenarioScripts[0];
                break;
            case LanguageType.English:
                scenarioScript = scenarioScripts[1];
                break;
            case LanguageType.Chinese_Simplified:
                scenarioScript = scenarioScripts[2];
                break;
            case LanguageType.Chinese_Traditional:
                scenarioScript = scenarioScripts[3];
                break;
            // For an unlisted language, only an error is logged and the script assigned in the
            // Inspector is published.
            default:
                Debug.LogError("シナリオスクリプトが見つかりません");
                break;
        }
        scenarioBook = scenarioBookPublisher.Publish(scenarioScript);
        scenarioBookReaderInterfece = scenarioBookReader;
        // The linked source lets UpdateLanguage cancel just this read, while destroying the object
        // still cancels it too.
        readingCts = CancellationTokenSource.CreateLinkedTokenSource(this.GetCancellationTokenOnDestroy());
        scenarioBookReaderInterfece.ReadAsync(scenarioBook, readingCts.Token).Forget();
    }
    /// <summary>
    /// The label name joins the pair with a hyphen, so (2, 5) opens "2-5". LabelNum is assigned
    /// before the label is opened.
    /// </summary>
    public void CallSetFlags((int index1, int index2) num)
    {
        writeCommands.LabelNum = num;
        Debug.Log($"SetFlags: {num.index1}-{num.index2}");
        Debug.Log($"ScenarioScript: {scenarioScript}");
        labelOpener.OpenLabel($"{num.index1}-{num.index2}");
        eventNotifier.SetFlags(true);
    }
    public void CancelSerif()
    {
        // This sets the flag on whichever WriteCommands is current, which after a language change
        // is the rebuilt one.
        writeCommands.IsSkipping = true;
    }
    public void OnFinishReadingText()
    {
        // Nothing happens when no listener is attached.
        OnReadLine?.Invoke();
    }

    /// <summary>
    /// Reading this before Start throws, since writeCommands is null until then.
    /// </summary>
    public bool IsVoiceSpeeking => writeCommands.IsVoiceSpeeking;
    void UpdateLanguage(LanguageType language)
    {
        // Builds a new notifier, executor, reader and publisher, so labelOpener, eventNotifier and
        // writeCommands all refer to the new pipeline for later CallSetFlags calls. The previous
        // reader stops; a line it is showing still ends and reports it.
        readingCts?.Cancel();
        readingCts = CancellationTokenSource.CreateLinkedTokenSource(this.GetCancellationTokenOnDestroy());
        eventNotifier = new EventNotifier();
        var taskExecutor = new ScenarioTaskExecutor(eventNotifier, eventNotifier);
        taskExecutor.AddTo(gameObject.GetCancellationTokenOnDestroy());
        var scenarioBookReader = new ScenarioBookReader(taskExecutor);
        labelOpener = scenarioBookReader;
        scenarioBookPublisher = new ScenarioBookPublisher(new IReflectable[]
        {
            writeCommands = new WriteCommands(WriteCommandsSettings, OnFinishReadingText),
            new AnimationCommands(AnimationCommandsSettings),
            new PrimitiveDecoder(),
            new AsyncDecoder(taskExecutor)
        });
        // The language comes from the event argument rather than from GameManager's current value.
        switch (language)
        {
            case LanguageType.Japanese:
                scenarioScript = scenarioScripts[0];
                break;
            case LanguageType.English:
                scenarioScript = scenarioScripts[1];
                break;
            case LanguageType.Chinese_Simplified:
                scenarioScript = scenarioScripts[2];
                break;
            case LanguageType.Chinese_Traditional:
                scenarioScript = scenarioScripts[3];
                break;
            default:
                Debug.LogError("シナリオスクリプトが見つかりません");
                break;
        }
        scenarioBook = scenarioBookPublisher.Publish(scenarioScript);
        ((IScenarioBookReader)scenarioBookReader).ReadAsync(scenarioBook, readingCts.Token).Forget();
    }

    private void OnDisable()
    {
        // Removing the handler keeps SettingsChanger from calling a disabled or destroyed reader.
        SettingsChanger.Instance.OnLanguageChanged -= UpdateLanguage;
    }
}
