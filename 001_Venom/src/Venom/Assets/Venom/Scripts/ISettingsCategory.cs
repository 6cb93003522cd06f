/*
 * Contract for one settings category. It reports its type and builds its selectables, returning
 * them as an array along with the current selection. It also sets up navigation between them.
 */
using UnityEngine;

namespace Venom.Assets.Venom.Scripts
{
    public interface ISettingsCategory
    {
        // このメソッドでカテゴリ型を定義する
        SettingsCategoryType CategoryType { get; }

        // このメソッドでボタン配列を定義する
        void Initialize();

        VenomSelectable[] GetButtonDictionary();

        VenomSelectable GetSelectedSelectable();

        void SetNavigation();
    }

    public enum SettingsCategoryType
    {
        SE,          // SEの音量調節
        BGM,         // BGMの音量調節
        Voice,      // ボイスの音量調節
        DisplayLine,
        LineFreq,
        CharaSize,
        Language,
        ScreenSize,
        /// <summary>
        /// Pinned to 99, apart from the other values, which run from 0 to 7.
        /// </summary>
        None = 99
    }
}
