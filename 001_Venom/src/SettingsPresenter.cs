using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Venom.Assets.Venom.Scripts;

/// <summary>
/// Lives with the settings panel and drives its eight rows: initializes them, links their
/// navigation, and keeps each row pointed at its neighbours' highlighted choice.
/// </summary>
public class SettingsPresenter : MonoBehaviour
{
    public static SettingsPresenter Instance { get; private set; }

    [Header("設定の各行（ISettingsCategory）")]
    [SerializeField]
    private MonoBehaviour[] settingsCategories;

    private IEnumerable<ISettingsCategory> Categories => settingsCategories.OfType<ISettingsCategory>();

    /// <summary>
    /// Each row's highlighted selectable; rows with none are left out.
    /// </summary>
    public IEnumerable<VenomSelectable> SelectedSelectables =>
        Categories.Select(category => category.GetSelectedSelectable()).Where(selectable => selectable != null);

    private void Awake()
    {
        if (Instance != null && Instance != this)
        {
            return;
        }
        Instance = this;
    }

    private void Start()
    {
        if (Instance == this)
        {
            Initialize();
        }
    }

    /// <summary>
    /// Navigation is set only after every row is initialized, because it reads the other rows'
    /// highlighted choices.
    /// </summary>
    public void Initialize()
    {
        foreach (var category in Categories)
        {
            category.Initialize();
        }
        foreach (var category in Categories)
        {
            category.SetNavigation();
        }
    }

    /// <summary>
    /// Points the buttons of targetCategory down or up at the given selectable; a null leaves
    /// that direction as it is.
    /// </summary>
    public void UpdateNavigation(Selectable selectOnDown, Selectable selectOnUp, SettingsCategoryType targetCategory)
    {
        var category = Categories.FirstOrDefault(x => x.CategoryType == targetCategory);
        if (category == null)
        {
            return;
        }
        foreach (var button in category.GetButtonDictionary())
        {
            var navigation = button.targetSelectable.navigation;
            if (selectOnDown != null)
            {
                navigation.selectOnDown = selectOnDown;
            }
            if (selectOnUp != null)
            {
                navigation.selectOnUp = selectOnUp;
            }
            button.targetSelectable.navigation = navigation;
        }
    }
}
