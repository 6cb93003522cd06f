/*
 * Applies settings-menu choices and keeps the menu labels in the chosen language, as a singleton
 * that persists across scenes. Each Update method first writes the chosen value to
 * GameManager.instance and then raises a matching event so other components can react.
 * UpdateScreenSize also switches Screen.fullScreen, and UpdateLanguage resets fonts before its
 * event fires. The component listens to its own OnLanguageChanged to rewrite its labels.
 * Line-frequency ranges are copied from Inspector ints into tuples in Awake, and every event
 * listener is cleared in OnDisable.
 */
using TMPro;
using UnityEngine;
using Venom.Settings;

public class SettingsChanger : MonoBehaviour
{
    // キャラサイズ
    [SerializeField]
    private TextMeshProUGUI charaSize;
    [SerializeField]
    private TextMeshProUGUI big;
    [SerializeField]
    private TextMeshProUGUI middle;
    [SerializeField]
    private TextMeshProUGUI small;
    [SerializeField]
    public float BigValue;
    [SerializeField]
    public float MiddleValue;
    [SerializeField]
    public float SmallValue;
    public event System.Action<CharaSize> OnCharaSizeChanged;
    /// <summary>
    /// The size is stored on GameManager before OnCharaSizeChanged fires, so listeners that read
    /// GameManager already see the new value; with no listeners, the null-conditional call does
    /// nothing.
    /// </summary>
    public void UpdateCharaSize(CharaSize _charaSize)
    {
        GameManager.instance.CharaSize = _charaSize;
        OnCharaSizeChanged?.Invoke(_charaSize);
    }
    // セリフの表示状況
    [SerializeField]
    private TextMeshProUGUI se;
    [SerializeField]
    private TextMeshProUGUI bgm;
    [SerializeField]
    private TextMeshProUGUI voice;
    [SerializeField]
    private TextMeshProUGUI serifDisplay;
    [SerializeField]
    private TextMeshProUGUI serifOn;
    [SerializeField]
    private TextMeshProUGUI serifOff;
    public event System.Action<DisplayLine> OnDisplayLineChanged;
    /// <summary>
    /// Same order as the other setters: GameManager.instance.DisplayLine is set first, and then
    /// OnDisplayLineChanged carries the new value.
    /// </summary>
    public void UpdateDisplayLine(DisplayLine _displayLine)
    {
        GameManager.instance.DisplayLine = _displayLine;
        OnDisplayLineChanged?.Invoke(_displayLine);
    }
    // 言語
    [SerializeField]
    private TextMeshProUGUI language;
    [SerializeField]
    private TextMeshProUGUI japanese;
    [SerializeField]
    private TextMeshProUGUI english;
    [SerializeField]
    private TextMeshProUGUI simplifiedChinese;
    [SerializeField]
    private TextMeshProUGUI traditionalChinese;
    public event System.Action<LanguageType> OnLanguageChanged;
    /// <summary>
    /// Hooks the label refresh to this class's own event; if UpdateLanguage is called before Start
    /// has run, the setting and fonts change but the labels keep their old text.
    /// </summary>
    private void Start()
    {
        OnLanguageChanged += UpdateLanguageText;
    }
    /// <summary>
    /// The steps run in a fixed order: the language is stored on GameManager, fonts in the active
    /// scene are reset through FontSetterManager, and only then are listeners such as
    /// UpdateLanguageText told to rewrite text.
    /// </summary>
    public void UpdateLanguage(LanguageType _language)
    {
        GameManager.instance.Language = _language;
        FontSetterManager.Instance.SetFontTMP_InActiveScene();
        OnLanguageChanged?.Invoke(_language);
    }
    /// <summary>
    /// Writes fixed strings for the chosen language into each label it sets; a LanguageType with no
    /// case here leaves all of those labels as they were.
    /// </summary>
    private void UpdateLanguageText(LanguageType _language)
    {
        switch (_language)
        {
            case LanguageType.Japanese:
                voice.text = "ボイス";
                serifDisplay.text = "セリフ表示";
                serifOn.text = "あり";
                serifOff.text = "なし";
                lineFreq.text = "セリフ頻度";
                freqLow.text = "少なめ";
                freqMedium.text = "ふつう";
                freqHigh.text = "多め";
                charaSize.text = "キャラサイズ";
                big.text = "大";
                middle.text = "中";
                small.text = "小";
                language.text = "言語";
                screenSize.text = "画面サイズ";
                fullScreen.text = "フルスクリーン";
                window.text = "ウィンドウ";
                // The navigation hints are split into pre and post parts so each language can put
                // its words before or after what sits between them. Japanese fills only the post
                // part, English only the pre part, and both Chinese cases use both parts.
                preRotateNav.text = "";
                postRotateNav.text = "で回転";
                preJumpNav.text = "";
                postJumpNav.text = "でジャンプ";
                preCheatNav.text = "";
                postCheatNav.text = "長押しでおたすけUFO便よびだし";
                closeButtonText.text = "閉じる";
                backToTitleButtonText.text = "タイトルに戻る";
                quitAppButtonText.text = "ゲームをおわる";
                break;
            case LanguageType.English:
                voice.text = "Voice";
                serifDisplay.text = "Character Lines";
                serifOn.text = "On";
                serifOff.text = "Off";
                lineFreq.text = "Character Lines Frequency";
                freqLow.text = "Low";
                freqMedium.text = "Medium";
                freqHigh.text = "High";
                charaSize.text = "Character Size";
                big.text = "Big";
                middle.text = "Middle";
                small.text = "Small";
                language.text = "Language";
                screenSize.text = "Screen Size";
                fullScreen.text = "Full Screen";
                window.text = "Windowed";
                preRotateNav.text = "Rotate with";
                postRotateNav.text = "";
                preJumpNav.text = "Jump with";
                postJumpNav.text = "";
                preCheatNav.text = "Hold";
                postCheatNav.text = "to summon Helper UFO";
                closeButtonText.text = "Close";
                backToTitleButtonText.text = "Return to Title";
                quitAppButtonText.text = "Quit Game";
                break;
            case LanguageType.Chinese_Simplified:
                voice.text = "语音";
                serifDisplay.text = "显示台词";
                serifOn.text = "有";
                serifOff.text = "无";
                lineFreq.text = "台词频率";
                freqLow.text = "偶尔";
                freqMedium.text = "正常";
                freqHigh.text = "频繁";
                charaSize.text = "角色大小";
                big.text = "大";
                middle.text = "中";
                small.text = "小";
                language.text = "语言";
                screenSize.text = "画面尺寸";
                fullScreen.text = "全屏模式";
                window.text = "窗口模式";
                preRotateNav.text = "使用";
                postRotateNav.text = "键旋转";
                preJumpNav.text = "使用";
                postJumpNav.text = "键跳跃";
                preCheatNav.text = "长按";
                postCheatNav.text = "键召唤救援UFO";
                closeButtonText.text = "关闭";
                backToTitleButtonText.text = "返回标题画面";
                quitAppButtonText.text = "结束游戏";
                break;
            case LanguageType.Chinese_Traditional:
                voice.text = "語音";
                serifDisplay.text = "文字顯示";
                serifOn.text = "有";
                serifOff.text = "無";
                lineFreq.text = "文字頻率";
                freqLow.text = "低";
                freqMedium.text = "中";
                freqHigh.text = "高";
                charaSize.text = "角色大小";
                big.text = "大";
                middle.text = "中";
                small.text = "小";
                language.text = "語言";
                screenSize.text = "畫面尺寸";
                fullScreen.text = "全螢幕";
                window.text = "視窗模式";
                preRotateNav.text = "按";
                postRotateNav.text = "鍵旋轉";
                preJumpNav.text = "按";
                postJumpNav.text = "鍵跳躍";
                preCheatNav.text = "長按";
                postCheatNav.text = "鍵召喚救援UFO運送服務";
                closeButtonText.text = "關閉";
                backToTitleButtonText.text = "返回標題畫面";
                quitAppButtonText.text = "結束遊戲";
                break;
        }
    }
    // セリフ頻度
    [SerializeField]
    private TextMeshProUGUI lineFreq;
    [SerializeField]
    private TextMeshProUGUI freqLow;
    [SerializeField]
    private TextMeshProUGUI freqMedium;
    [SerializeField]
    private TextMeshProUGUI freqHigh;
    /// <summary>
    /// These are read-only Min/Max pairs built in Awake from the serialized ints below; for
    /// example, LowMinValue 3 and LowMaxValue 6 give LowValues (3, 6).
    /// </summary>
    public (int Min, int Max) HighValues { get; private set; }
    public (int Min, int Max) MediumValues { get; private set; }
    public (int Min, int Max) LowValues { get; private set; }

    [SerializeField]
    private int HighMinValue;

    [SerializeField]
    private int HighMaxValue;

    [SerializeField]
    private int MediumMinValue;

    [SerializeField]
    private int MediumMaxValue;

    [SerializeField]
    private int LowMinValue;

    [SerializeField]
    private int LowMaxValue;

    public event System.Action<LineFreq> OnLineFreqChanged;
    /// <summary>
    /// GameManager.instance.LineFreq is set first, then OnLineFreqChanged fires with the same
    /// value.
    /// </summary>
    public void UpdateLineFreq(LineFreq _lineFreq)
    {
        GameManager.instance.LineFreq = _lineFreq;
        OnLineFreqChanged?.Invoke(_lineFreq);
    }
    // 画面解像度
    [SerializeField]
    private TextMeshProUGUI screenSize;
    [SerializeField]
    private TextMeshProUGUI fullScreen;
    [SerializeField]
    private TextMeshProUGUI window;
    public event System.Action<ScreenSize> OnScreenSizeChanged;
    /// <summary>
    /// Any value other than ScreenSize.FullScreen turns fullscreen off; only Screen.fullScreen is
    /// touched here, and the resolution is left unchanged.
    /// </summary>
    public void UpdateScreenSize(ScreenSize _screenSize)
    {
        GameManager.instance.ScreenSize = _screenSize;
        if (_screenSize == ScreenSize.FullScreen)
        {
            Screen.fullScreen = true;
        }
        else
        {
            Screen.fullScreen = false;
        }
        OnScreenSizeChanged?.Invoke(_screenSize);
    }
    //操作法
    [SerializeField]
    private TextMeshProUGUI preRotateNav;
    [SerializeField]
    private TextMeshProUGUI postRotateNav;
    [SerializeField]
    private TextMeshProUGUI preJumpNav;
    [SerializeField]
    private TextMeshProUGUI postJumpNav;
    [SerializeField]
    private TextMeshProUGUI preCheatNav;
    [SerializeField]
    private TextMeshProUGUI postCheatNav;
    //共通項目
    [SerializeField]
    private TextMeshProUGUI closeButtonText;
    [SerializeField]
    private TextMeshProUGUI backToTitleButtonText;
    [SerializeField]
    private TextMeshProUGUI quitAppButtonText;
    //シングルトン
    public static SettingsChanger Instance { get; private set; }
    /// <summary>
    /// A second instance destroys its whole GameObject and returns before touching Instance or the
    /// tuples, so the first instance and its Inspector values stay in use.
    /// </summary>
    private void Awake()
    {
        //インスタンスが複数生成された時用
        if (Instance != null && Instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        //このオブジェクトをシングルトンのインスタンスとして登録
        Instance = this;
        // The object survives scene loads, so Instance keeps pointing at a live object after a
        // scene switch.
        DontDestroyOnLoad(this.gameObject);
        // The tuples are filled in Awake rather than Start, so objects that read them in their own
        // Start already see the Inspector values.
        LowValues = (LowMinValue, LowMaxValue);
        MediumValues = (MediumMinValue, MediumMaxValue);
        HighValues = (HighMinValue, HighMaxValue);
    }
    /// <summary>
    /// Removes every subscriber from all five events, including UpdateLanguageText added in Start,
    /// so nothing is called through these events after the object is disabled.
    /// </summary>
    private void OnDisable()
    {
        OnDisplayLineChanged = null;
        OnLineFreqChanged = null;
        OnCharaSizeChanged = null;
        OnLanguageChanged = null;
        OnScreenSizeChanged = null;
    }
}
