/*
 * Implements the achievement service on top of Steamworks.NET's SteamUserStats. Achievement and
 * stat IDs are passed to Steam by their enum member names, so each name must match the name
 * configured for the game on Steam. Every write first calls RequestCurrentStats and, only when
 * that returns true, sets the value and calls StoreStats to push it to the server. The read calls
 * GetAchievement directly.
 */
using Steamworks;
using UnityEngine;
using Venom.Achievement;

public class SteamAchievementService : IAchievementSystemService
{
    #region インターフェイス実装
    /// <summary>
    /// Steam 実績の初期化。
    /// </summary>
    public void InitializeAchievementData()
    {
        if (SteamUserStats.RequestCurrentStats())
        {
            SteamUserStats.StoreStats(); // Steam サーバーに実績データを保存
        }
    }

    /// <summary>
    /// Steam 実績を解除する。
    /// </summary>
    public void UnlockAchievement(SteamAchievementID achievementId)
    {
        if (SteamUserStats.RequestCurrentStats())
        {
            SteamUserStats.SetAchievement(EnumToString(achievementId)); // (実績名) を達成済みにする
            SteamUserStats.StoreStats(); // Steam サーバーに実績データを保存（保存時は必須）

            Debug.Log("Achievement Unlocked: " + EnumToString(achievementId)); // ログを出してデバッグしやすいように。
        }
    }

    /// <summary>
    /// Steam 統計値を更新。
    /// </summary>
    public void SyncStat(SteamStatID statId, int value)
    {
        if (SteamUserStats.RequestCurrentStats())
        {
            SteamUserStats.SetStat(EnumToString(statId), value);
            SteamUserStats.StoreStats();
        }
    }

    /// <summary>
    /// 実績情報の取得。
    /// </summary>
    /// <param name="achievementId"></param>
    /// <returns></returns>
    public bool IsAchievementUnlocked(SteamAchievementID achievementId)
    {
        SteamUserStats.GetAchievement(EnumToString(achievementId), out bool isUnlocked);

        return isUnlocked;
    }
    #endregion

    #region デバッグ処理
    public void ResetAchievement(SteamAchievementID achievementId)
    {
        if (SteamUserStats.RequestCurrentStats())
        {
            SteamUserStats.ClearAchievement(EnumToString(achievementId)); // (実績名) を未達成にする
            SteamUserStats.StoreStats(); // 残すのを忘れないように
        }
    }
    #endregion

    /// <summary>
    /// Enum型を文字列型に変換する処理。
    /// </summary>
    /// <returns></returns>
    private string EnumToString(System.Enum e)
    {
        // Enum.GetName returns the member's name, such as SAW_ENDING_A for that achievement, and
        // null for a value that is not a defined member.
        return System.Enum.GetName(e.GetType(), e);
    }
}
