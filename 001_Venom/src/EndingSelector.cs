/*
 * Spreads the child objects evenly on a circle of radius rotDistance and spins the parent around
 * Z. The speed pulses between minSpeed and minSpeed plus sinAmount degrees per second. Only the
 * label set for the current language is shown, and it is switched on each language-change event.
 */
using UnityEngine;
using Venom.Settings;

public class EndingSelector : MonoBehaviour
{
    public float sinSpeed   = 30f;   // 基本の回転速度
    public float minSpeed   = 7f;    // 基本の回転速度
    public float rotDistance= 5f;
    public float sinAmount  = 1f;

    private Transform[] childObjects;  // 子オブジェクトの配列
    [SerializeField] GameObject[] LabelObj_jp;
    [SerializeField] GameObject[] LabelObj_en;
    [SerializeField] GameObject[] LabelObj_cn;
    [SerializeField] GameObject[] LabelObj_tw;

    private void OnEnable()
    {
        // SettingsChanger.Instance must exist by OnEnable. The handler is removed again in
        // OnDisable.
        SettingsChanger.Instance.OnLanguageChanged += UpdateLabelLanguage;
    }

    void Start()
    {
        // 子オブジェクトを配列に格納
        childObjects = new Transform[transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
        {
            childObjects[i] = transform.GetChild(i);
        }

        // 初期位置を等間隔に配置
        for (int i = 0; i < childObjects.Length; i++)
        {
            // For example, with four children the angles are 0, 90, 180 and 270. Child 1 is placed
            // at (5, 0, 0) with a Z rotation of -90.
            float angle = i * 360f / childObjects.Length;  // 各オブジェクトの配置角度
            // 円形に並べる（Zは固定）
            childObjects[i].localPosition = new Vector3(Mathf.Sin(angle * Mathf.Deg2Rad) * rotDistance, Mathf.Cos(angle * Mathf.Deg2Rad) * rotDistance, 0);
            childObjects[i].localRotation = Quaternion.Euler(0, 0, -angle);
        }
        // The event fires only on a change, so the current language is applied once here.
        UpdateLabelLanguage(GameManager.instance.Language);
    }

    void Update()
    {
        // 時間に応じて回転速度を変更
        float rotationSpeed = Mathf.Abs(Mathf.Sin(Time.time*sinSpeed)) * sinAmount * Time.deltaTime;
        // The speed is minSpeed + |sin(Time.time*sinSpeed)|*sinAmount degrees per second. With the
        // defaults it stays between 7 and 8, and the pulse repeats every π/30 ≈ 0.105 s.
        rotationSpeed += minSpeed * Time.deltaTime;

        transform.Rotate(0, 0, rotationSpeed);
    }
    void UpdateLabelLanguage(LanguageType language)
    {
        // An unlisted language returns without touching the labels, so the previous set stays
        // visible.
        switch (language)
        {
            case LanguageType.Japanese:
                SetActiveLabels(LabelObj_jp);
                break;
            case LanguageType.English:
                SetActiveLabels(LabelObj_en);
                break;
            case LanguageType.Chinese_Simplified:
                SetActiveLabels(LabelObj_cn);
                break;
            case LanguageType.Chinese_Traditional:
                SetActiveLabels(LabelObj_tw);
                break;
            default:
                return;
        }
    }

    /// <summary>
    /// Hides all four sets and then shows the requested one, so an object listed in several arrays
    /// ends up active if it is in the requested set. All four arrays must be assigned.
    /// </summary>
    void SetActiveLabels(GameObject[] activeLabels)
    {
        foreach (var i in LabelObj_jp)
        {
            i.SetActive(false);
        }
        foreach (var i in LabelObj_en)
        {
            i.SetActive(false);
        }
        foreach (var i in LabelObj_cn)
        {
            i.SetActive(false);
        }
        foreach (var i in LabelObj_tw)
        {
            i.SetActive(false);
        }
        foreach (var i in activeLabels)
        {
            i.SetActive(true);
        }
    }

    private void OnDisable()
    {
        SettingsChanger.Instance.OnLanguageChanged -= UpdateLabelLanguage;
    }
}
