using UnityEngine;

namespace Venom.Transitions
{
    /// <summary>
    /// Only Tutorial has an explicit value; the rest number on by position, so inserting a member
    /// shifts every later value.
    /// </summary>
    public enum TransitionType
    {
        /// <summary>
        /// チュートリアルの遷移演出。
        /// </summary>
        Tutorial = 0,

        /// <summary>
        /// チュートリアルをクリアした時の演出。
        /// </summary>
        ClearTutorial,

        /// <summary>
        /// ステージ1をクリアした時の演出。
        /// </summary>
        ClearStage1,

        /// <summary>
        /// ステージ1をクリアせずに出た時の演出。
        /// </summary>
        FailedStage1,

        /// <summary>
        /// ステージ2をクリアせずに出た時の演出。
        /// </summary>
        FailedStage2,

        /// <summary>
        /// ED01 through ED08 are consecutive, so an ending index can be added as an offset from
        /// ED01.
        /// </summary>
        ED01,

        ED02,

        ED03,

        ED04,

        ED05,

        ED06,

        ED07,

        ED08,

        /// <summary>
        ///　タイトルに戻る演出。
        /// </summary>
        ReturnTitle,

        LaterEnding,

        /// <summary>
        /// なし
        /// </summary>
        None,

        /// <summary>
        /// 難しい部分の開始時。
        /// </summary>
        StartHard,

        Title,

        StartNormal,

        TutorialClear,

        ED09,

        PostClear01,

        PostClear02,

        LaterClear,
    }
}
