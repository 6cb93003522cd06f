/*
 * Runs the still-image sequence shown during a scene transition and then tells the scene
 * controller it has finished. Start picks the line set for the current language, then
 * SetTextandImage chooses the image group, phrases and voice names for the controller's
 * TransitionType. If CheckClearData finds the matching clear flag in the save, one image is shown
 * for a few seconds. Otherwise each image fades in, its lines are typed and voiced, and it fades
 * out. Input callbacks only set isButtonPressed and isSkippingAll, which the awaiting loops poll,
 * so a tap advances one line and a completed hold ends the sequence early.
 */
using UnityEngine;
using ScenarioFlow;
using TMPro;
using Cysharp.Threading.Tasks;
using KanKikuchi.AudioManager;
using Febucci.UI.Core;
using UnityEngine.InputSystem;

public class LoadingStillManager : MonoBehaviour
{   
    /// <summary>シーンチェンジ補助クラスのインスタンス</summary>
    private ISceneTransitionManager sceneController;

    /// <summary>フェード処理の実装クラスを格納する</summary>
    private IFadeEffect fadeEffect;


    /// <summary>絵画の配列をいれる</summary>
    private CanvasGroup[] images; 

    /// <summary>フェードの時間</summary>
    [SerializeField] private float fadeDuration;

    /// <summary>テロップテキスト</summary>
    [SerializeField] private TextMeshProUGUI textLine;

    /// <summary>テロップボックス</summary>
    [SerializeField] private RectTransform telopBoxRectTransform;

    /// <summary>テロップボックスのY軸の位置</summary>
    [SerializeField] private float defaultTelopBoxAnchoredPositionY;


    /// <summary>タイピングライターのインスタンス</summary>
    [SerializeField] TypewriterCore typewriter;

    // 下記からTransitionTypeの数だけインスペクタに追加

    /// <summary>チュートリアルへ(表示してたやつ)を格納する</summary>
    [SerializeField] private CanvasGroup[] startTutorialImages;

    /// <summary>チュートリアルクリア時（表示してたやつ）を格納する</summary>
    [SerializeField] private CanvasGroup[] tutorialClearImages;

    /// <summary>Stage1クリア時（ステージ2へ）（表示してたやつ）を格納する</summary>
    [SerializeField] private CanvasGroup[] stage1ClearImages;
    
    /// <summary>Ending1（表示してたやつ）を格納する</summary>
    [SerializeField] private CanvasGroup[] ending01Images;

    /// <summary>Ending2（表示してたやつ）を格納する</summary>
    [SerializeField] private CanvasGroup[] ending02Images;

    /// <summary>Ending3（表示してたやつ）を格納する</summary>
    [SerializeField] private CanvasGroup[] ending03Images;

    /// <summary>Ending4（表示してたやつ）を格納する</summary>
    [SerializeField] private CanvasGroup[] ending04Images;

    /// <summary>Ending5（表示してたやつ）を格納する</summary>
    [SerializeField] private CanvasGroup[] ending05Images; 

    /// <summary>Ending6（表示してたやつ）を格納する</summary>
    [SerializeField] private CanvasGroup[] ending06Images; 

    /// <summary>Ending7（表示してたやつ）を格納する</summary>
    [SerializeField] private CanvasGroup[] ending07Images; 

    /// <summary>Ending8（表示してたやつ）を格納する</summary>
    [SerializeField] private CanvasGroup[] ending08Images;

    /// <summary>ラスター時（表示してたやつ）を格納する</summary>
    [SerializeField] private CanvasGroup[] LaterEndingImages;

    /// <summary>ハードスタート(を一周クリアした後)（表示してたやつ）を格納する</summary>
    [SerializeField] private CanvasGroup[] StartHardImages;

    /// <summary>
    /// Completing the hold on skipAllProgressBar raises onCompleteProgress, which Start wires to
    /// AllSkip; the navigator objects only show the hold hint.
    /// </summary>
    [Header("全スキップ関連")]
    [SerializeField] private SkipNavigatorActivator skipNavActivator;
    [SerializeField] ProgressBar skipAllProgressBar;
    [SerializeField] private TextMeshProUGUI skipNavText_Pre;
    [SerializeField] private TextMeshProUGUI skipNavText_Post;

    [Header("navigator関連")]
    [SerializeField] int skipAllNavShowMs = 1000;

    /// <summary>defaultのボックス位置から外れないか(全スキップのナビを出すかどうか）判定用。進行中はtrue</summary>
    bool isSkippingAllProgressing;

    /// <summary>
    /// Assigned in SetLinesAndVoices only for the four listed languages; SetTextandImage reads its
    /// arrays by transition type.
    /// </summary>
    ITransitionLines lines;
    ITransitionVoices voices;
    /// <summary>テキストの配列をいれる</summary>
    string[][] presetPhrases; 

    /// <summary>画像毎のセリフボイスの配列</summary>
    string[][] presetVoices; 

    /// <summary>ボタンが押されたらtrueになる予定</summary>
    bool isButtonPressed = false;

    /// <summary>全スキップがされたら</summary>
    bool isSkippingAll = false;

    /// <summary>
    /// Filled in CheckClearData from LoadManager.Instance and used once to read the in-game save.
    /// </summary>
    ILoadInGameData loadInGameData;

    /// <summary>
    /// The same two handlers are removed in OnDisable, so subscriptions do not pile up when the
    /// object is re-enabled; SettingsChanger.Instance must already exist.
    /// </summary>
    void OnEnable()
    {
        SettingsChanger.Instance.OnDisplayLineChanged += UpdateDisplayLine;
        SettingsChanger.Instance.OnLanguageChanged += UpdateLanguageUI;
    }

    /// <summary>
    /// Order matters: sceneController must be set before SetTextandImage and CheckClearData read
    /// its TransitionType, and lines must be set before SetTextandImage reads from it.
    /// </summary>
    void Start()
    {
        sceneController = SceneController.Instance;        
        // fadeDuration comes from the inspector, so it must be set before Start runs; every FadeIn
        // and FadeOut below uses it.
        fadeEffect = new NaturalFadeEffect(fadeDuration);

        SetLinesAndVoices();

        skipNavActivator.SetSkipNavigatorActive(false);
        // Applies the current settings once at start; later changes arrive through the events
        // subscribed in OnEnable.
        UpdateDisplayLine(GameManager.instance.DisplayLine);
        UpdateLanguageUI(GameManager.instance.Language);

        textLine.font = FontSetterManager.Instance.GetFontAssetFromCurrentLanguage();
        // Cleared so the label shows nothing until the first line is typed.
        textLine.text = "";

        bool hasClear = CheckClearData();
        // Forget runs the sequence without awaiting it, so Start returns at once and the sequence
        // continues over the following frames.
        StartLoadingScreenSequence(hasClear).Forget();

        skipAllProgressBar.onCompleteProgress += AllSkip;
    }

    /// <summary>
    /// Only the text varies by language; a single TransitionVoices instance supplies the voice
    /// names for every language.
    /// </summary>
    private void SetLinesAndVoices()
    {
        switch(GameManager.instance.Language)
        {
            case Venom.Settings.LanguageType.Japanese:
                lines = new TransitionLines();
                break;
            case Venom.Settings.LanguageType.English:
                lines = new TransitionEnglishLines();
                break;
            case Venom.Settings.LanguageType.Chinese_Simplified:
                lines = new TransitionChineseSimplifiedLines();
                break;
            case Venom.Settings.LanguageType.Chinese_Traditional:
                lines = new TransitionChineseTraditionalLines();
                break;
        }

        voices = new TransitionVoices();
    }

    /// <summary>
    /// ロードシーンの流れ
    /// </summary>
    async UniTask StartLoadingScreenSequence(bool hasClear = false)
    {
        // Must run before either branch, because both read images and the typed branch also reads
        // presetPhrases and presetVoices.
        SetTextandImage(); // TransitionTypeに合わせて画像とテキストを設定する

        if (hasClear) await HasClearedSequence();
        else await HasNotClearedSequence();

        // Reached after either branch finishes, including the early return when a full skip stops
        // the typed sequence.
        sceneController.OnStillComplete();
    }

    private async UniTask HasClearedSequence()
    {
        // No lines are typed in this branch, so the telop box is hidden for its whole run.
        telopBoxRectTransform.gameObject.SetActive(false); // テキストボックス非表示

        // 3000 ms, so this branch lasts about fade-in plus 3 s plus fade-out; isSkippingAll is not
        // checked here, so a full skip does not shorten it.
        int waitImageDuration = 3000;

        // Only images[0] is used here; any further images in the chosen group are not shown.
        await fadeEffect.FadeIn(images[0]); // 木と難民
        await UniTask.Delay(waitImageDuration); // 木と難民を数秒表示する
        await fadeEffect.FadeOut(images[0]); // 消す
    }

    private async UniTask HasNotClearedSequence()
    {
        // 画像の配列の順序に合わせて文字を送っていく
        for (int i = 0; i < images.Length; i++)
        {
            // 全スキップされていたら追加動作せずイメージの途中でもシーンを進める
            if(isSkippingAll)
            {
                // Hides any partly typed line so the scene can move on without text left on
                // screen.
                textLine.alpha = 0;
                return;
            }    

            // Each step is awaited, so images run strictly one after another and image i always
            // pairs with presetPhrases[i] and presetVoices[i].
            await fadeEffect.FadeIn(images[i]); // 次の絵をフェードイン
            await LoadingWriteLines(i); // テキストを書いていく
            await fadeEffect.FadeOut(images[i]); // 絵をフェードアウト
        }
    }

    /// <summary>
    /// TransitionTypeに応じたロード画像とセリフ、セリフ音声を登録する
    /// </summary>
    private void SetTextandImage()
    {
        // Each case assigns all three arrays together so their first index stays aligned per
        // image.
        switch (sceneController.TransitionType)
        {
            case Venom.Transitions.TransitionType.Tutorial:
                {
                    images = startTutorialImages;
                    presetPhrases = lines.StartTutorialLines;
                    presetVoices = voices.StartTutorialVoices;
                    break;
                }
            case Venom.Transitions.TransitionType.ClearTutorial:
                {
                    images = tutorialClearImages;
                    presetPhrases = lines.TutorialClearLines;
                    presetVoices = voices.TutorialClearVoices;
                    break;
                }
            case Venom.Transitions.TransitionType.ClearStage1:
                {
                    images = stage1ClearImages;
                    presetPhrases = lines.Stage1ClearLines;
                    presetVoices = voices.Stage1ClearVoices;
                    break;
                }


            #region エンディング
            case Venom.Transitions.TransitionType.ED01:
                {
                    images = ending01Images;
                    presetPhrases = lines.Ending01Lines;
                    presetVoices = voices.Ending01Voices;
                    break;
                }
            case Venom.Transitions.TransitionType.ED02:
                {
                    images = ending02Images;
                    presetPhrases = lines.Ending02Lines;
                    presetVoices = voices.Ending02Voices;
                    break;
                }
            case Venom.Transitions.TransitionType.ED03:
                {
                    images = ending03Images;
                    presetPhrases = lines.Ending03Lines;
                    presetVoices = voices.Ending03Voices;
                    break;
                }
            case Venom.Transitions.TransitionType.ED04:
                {
                    images = ending04Images;
                    presetPhrases = lines.Ending04Lines;
                    presetVoices = voices.Ending04Voices;
                    break;
                }
            case Venom.Transitions.TransitionType.ED05:
                {
                    images = ending05Images;
                    presetPhrases = lines.Ending05Lines;
                    presetVoices = voices.Ending05Voices;
                    break;
                }
            case Venom.Transitions.TransitionType.ED06:
                {
                    images = ending06Images;
                    presetPhrases = lines.Ending06Lines;
                    presetVoices = voices.Ending06Voices;
                    break;
                }
            case Venom.Transitions.TransitionType.ED07:
                {
                    images = ending07Images;
                    presetPhrases = lines.Ending07Lines;
                    presetVoices = voices.Ending07Voices;
                    break;
                }
            case Venom.Transitions.TransitionType.ED08:
                {
                    images = ending08Images;
                    presetPhrases = lines.Ending08Lines;
                    presetVoices = voices.Ending08Voices;
                    break;
                }
            case Venom.Transitions.TransitionType.LaterEnding:
                {
                    images = LaterEndingImages;
                    presetPhrases = lines.LaterEndingLines;
                    presetVoices = voices.LaterEndingVoices;
                    break;
                }
            #endregion


            case Venom.Transitions.TransitionType.StartHard:
                {
                    images = StartHardImages;
                    presetPhrases = lines.StartHardLines;
                    presetVoices = voices.StartHardVoices;

                    break;
                }
            // Leaves images, presetPhrases and presetVoices unassigned for this type.
            case Venom.Transitions.TransitionType.ReturnTitle: break; // ReturnTitleはロード画面を経由しないので

            //TransitionTypeの総数だけ作ること
            default:
                // Logs the unknown type and leaves the three arrays unassigned.
                Debug.LogError($"TransitionTypeが存在しません:{sceneController.TransitionType}");
                break;
        }
    }

    //テキストを左から書いていくコルーチン関数
    async private UniTask LoadingWriteLines(int readCount)
    {
        // presetPhrases stays null when SetTextandImage matched no case, and this guard then skips
        // writing lines.
        if (presetPhrases == null) return;

        //中身の配列をひとつずつ処理していく
        for (int i = 0; i < presetPhrases[readCount].Length; i++)
        {
            //全スキップされていたら次の行を表示しない
            if(isSkippingAll) return;

            // The previous line ended with alpha 0, so visibility is restored before typing the
            // next one.
            textLine.alpha = 1f;

            //セリフを一文字ずつ表示する
            typewriter.ShowText(presetPhrases[readCount][i]);
            // Cleared right after typing starts so a press made before this line does not finish
            // it immediately.
            isButtonPressed = false;

            //セリフの非同期ボイスを開始
            if (presetVoices != null) VOICEManager.Instance.Play(presetVoices[readCount][i]);

            //1文字ずつ表示中、クリックされたらキャラクターが全部表示されたとみなす
            //キャラ表示まで待つ
            await WaitCharacterForwarding();

            //全スキップされていたら以下の動作をせず続く処理を止める
            if(isSkippingAll) return;

            // A press that ended the typing is consumed here so it does not also end the waiting
            // step that follows.
            isButtonPressed = false;
            // Shows the rest of the line at once when the typing wait ended early because of a
            // press.
            typewriter.SkipTypewriter();
            // During these 300 ms presses are ignored, because the flag is cleared again right
            // after, so one tap cannot both finish the typing and move to the next line.
            await UniTask.Delay(300);//文字表示完了後ボタン入力を無視する時間

            //全スキップ・セリフ送り解除の判定時に文字送りをクリアしてしまわないようここでリセット
            isButtonPressed = false;

            //全て表示されるまで表示する
            //ボイス再生終了まで待つ
            //キャラ表示まで待つ
            await WaitAllTextShown();

            // Consumed so the press that ended this line does not carry over into the next line's
            // typing wait.
            isButtonPressed = false;

            // The line is hidden and a 300 ms gap follows before the next one is typed.
            textLine.alpha = 0f;
            //次の一行が表示されるまですこし間を空ける
            await UniTask.Delay(300);
        }

        //セリフを読み終わった後終わっていないボイスがあれば止める
        VOICEManager.Instance.Stop();
    }

    //1文字ずつ表示中、クリックされたらキャラクターが全部表示されたとみなす
    async private UniTask WaitCharacterForwarding()
    {
        // WhenAll with a completed task resolves when the WaitUntil does: as soon as the
        // typewriter stops showing text or a press sets isButtonPressed.
        await UniTask.WhenAll(UniTask.CompletedTask,
                              UniTask.WaitUntil(() => !typewriter.isShowingText || isButtonPressed));
    }
    //ボイスが再生終了、キャラクターが全部表示、ボタンが押された
    //のうち最も遅いのが終わるまで待つ
    async private UniTask WaitAllTextShown()
    {
        //ボタンが押されない場合に最低限待つ時間
        int waitMs = 1000;

        // Continues only when the voice has ended and either a press happened or 1000 ms passed;
        // for example, a voice ending at 2500 ms with no press waits 2500 ms, while one ending at
        // 400 ms still waits 1000 ms.
        await UniTask.WhenAll(UniTask.CompletedTask,
                              WaitUntilVOICEPlayingAsync(),
                              UniTask.WhenAny(UniTask.WaitUntil(() => isButtonPressed),
                                              UniTask.Delay(waitMs)));
    }

    /// <summary>
    /// アニメーションのセリフ読み上げのループ再生中、ボイス再生終了まで待つ
    /// </summary>
    async private UniTask WaitUntilVOICEPlayingAsync()
    {
        // The token cancels the wait if this object is destroyed, so the poll does not keep
        // running after the scene is unloaded.
        var token = this.GetCancellationTokenOnDestroy();
        // A missing VOICEManager counts as finished, so the wait cannot hang when that manager
        // does not exist.
        await UniTask.WaitUntil(() => VOICEManager.Instance == null || !VOICEManager.Instance.IsPlaying(), cancellationToken: token);
    }

    /// <summary>
    /// Input callback for a single tap; it acts only in the performed phase.
    /// </summary>
    public void OnOneSkip(InputAction.CallbackContext context)
    {
        if (context.performed)
        {
            // Setting the flag and stopping the voice together lets both conditions in
            // WaitAllTextShown complete, so a tap moves on at once.
            isButtonPressed = true;
            VOICEManager.Instance.Stop();
        }
    }
    /// <summary>
    /// async void, so callers do not wait for it; showing is immediate, while hiding waits for both
    /// skipAllNavShowMs and the progress bar to stop decreasing.
    /// </summary>
    async private void SetSkipNavActive(bool isActive)
    { 
        // 1. 表示に切り替え
        if ( isActive)
        {
            // このメソッドの動作中フラグをON
            isSkippingAllProgressing = true;

            // Showing the hint and setting isSkippingAllProgressing happen together and without
            // delay.
            skipNavActivator.SetSkipNavigatorActive(true);

            return;
        }

        // 2. 非表示に切り替え
        // 2-1. 少し待ってからfalse
        isSkippingAllProgressing = false;
        // Both conditions must hold before hiding; with the default 1000 ms, a release while the
        // bar is still decreasing waits until whichever of the two finishes later.
        await UniTask.WhenAll( UniTask.Delay(skipAllNavShowMs),
                               UniTask.WaitUntil(() => !skipAllProgressBar.IsNeedDecrease));
        // A show call made during the wait sets the flag back to true, so this pending hide is
        // dropped; for example, release at 0 ms and press again at 500 ms leaves the hint visible.
        if (isSkippingAllProgressing) return;

        // 2-2. falseに
        isSkippingAllProgressing = false;
        // Reached only when no new press came in during the wait.
        skipNavActivator.SetSkipNavigatorActive(false);
    }

    /// <summary>
    /// Any button shows the skip hint while held and starts the delayed hide on release.
    /// </summary>
    public void OnAnyButton(InputAction.CallbackContext context)
    {
        if (context.started)
        {
            SetSkipNavActive(true);
        }
        else if (context.canceled)
        {
            SetSkipNavActive(false);
        }
    }

    /// <summary>
    /// Holding starts filling the progress bar and releasing stops it; only a bar that reaches its
    /// end calls AllSkip.
    /// </summary>
    public void OnAllSkip(InputAction.CallbackContext context)
    {
        if (context.started)
        {
            SetSkipNavActive(true);
            skipAllProgressBar.StartProgress();
            Debug.Log("長押し開始");
        }
        else if (context.canceled)
        {
            // The bar is stopped before the hide is scheduled, because the hide waits on the bar
            // no longer decreasing.
            skipAllProgressBar.StopProgress();
            SetSkipNavActive(false);
        }
    }

    /// <summary>
    /// The guard makes repeat completions of the bar do nothing after the first.
    /// </summary>
    private void AllSkip()
    {
        //KeyDownで入力を一度受けとったかをチェック
        //Trueだったとき、処理をここでブロック
        if (isSkippingAll) return;

        Debug.Log("全スキップ発動");

        // Only sets the flag; the loops in HasNotClearedSequence and LoadingWriteLines check it
        // and return early.
        isSkippingAll = true;

        // Stopping the voice lets a pending WaitUntilVOICEPlayingAsync finish so the loops can
        // reach their skip checks.
        VOICEManager.Instance.Stop();
    }

    /// <summary>
    /// With DisplayLine.On the box goes to the inspector Y position; any other value places it at Y
    /// -800. X is always 0.
    /// </summary>
    private void UpdateDisplayLine(Venom.Settings.DisplayLine displayLine)
    {
        if (displayLine == Venom.Settings.DisplayLine.On) telopBoxRectTransform.anchoredPosition = new Vector2(0, defaultTelopBoxAnchoredPositionY);
        else telopBoxRectTransform.anchoredPosition = new Vector2(0, -800);
    }

    /// <summary>
    /// Removes the handlers added in OnEnable; SettingsChanger.Instance must still exist at this
    /// point.
    /// </summary>
    void OnDisable()
    {
        SettingsChanger.Instance.OnDisplayLineChanged -= UpdateDisplayLine;
        SettingsChanger.Instance.OnLanguageChanged -= UpdateLanguageUI;
    }


    /// <summary>
    /// 現在のシーン遷移タイプに対応するクリア、ハードのフラグが立っているかを返す
    /// </summary>
    private bool CheckClearData()
    {
        // A null save or hard mode returns false, so those runs always get the typed sequence.
        loadInGameData = LoadManager.Instance;
        InGameSaveData data = loadInGameData.LoadInGameData();

        if(data == null) return false;

        // ハードモードならロード画面はデフォルトのまま
        if (data.isHardMode) return false;

        // Only ClearTutorial and ClearStage1 can return true. SaveManager.CreateInGameSaveData
        // sets hasClear_0_Once when saving from Stage1 and hasClear_1_Once when saving from
        // Stage2, and clears both when saving from Tutorial.
        switch (sceneController.TransitionType)
        {
            case Venom.Transitions.TransitionType.ClearTutorial:
                if (data.hasClear_0_Once) return true; break;

            case Venom.Transitions.TransitionType.ClearStage1:
                if (data.hasClear_1_Once) return true; break;
        }

        return false;
    }

    /// <summary>
    /// Sets the two text parts of the hold hint for each supported language; for Japanese the
    /// leading part is empty and the whole phrase is in the trailing part.
    /// </summary>
    private void UpdateLanguageUI(Venom.Settings.LanguageType _language)
    {
        switch(_language)
        {
            case Venom.Settings.LanguageType.Japanese:
                skipNavText_Pre.text = ""; 
                skipNavText_Post.text = "長押しでスキップ"; 
                break;
            case Venom.Settings.LanguageType.English:
                skipNavText_Pre.text = "Hold"; 
                skipNavText_Post.text = "to skip"; 
                break;
            case Venom.Settings.LanguageType.Chinese_Simplified:
                skipNavText_Pre.text = "长按"; 
                skipNavText_Post.text = "键跳过"; 
                break;
            case Venom.Settings.LanguageType.Chinese_Traditional:
                skipNavText_Pre.text = "長按"; 
                skipNavText_Post.text = "鍵跳過"; 
                break;
        }
    }
}
