/*
 * Contract for scene changes aimed at either a StageName or a SceneName. Each target kind has a
 * transition overload and a load overload. It also exposes the current TransitionType, a settable
 * title-return callback, and hooks for still completion and returning to title.
 */
using System;
using Venom.Stages;
using Venom.Transitions;

public interface ISceneTransitionManager
{
    TransitionType TransitionType { get; }
    Action OnReturnToTitle { get; set; }
    void StartSceneTransition(StageName targetSceneName, TransitionType transitionType);
    void StartSceneTransition(SceneName targetSceneName, TransitionType transitionType);
    void StartLoadScene(StageName targetSceneName);
    void StartLoadScene(SceneName targetSceneName);
    void OnStillComplete();
    /// <summary>
    /// EventScene中にシーン遷移シーケンスを終了させてタイトルに帰る際に使うメソッド
    /// </summary>
    void ReturnToTitle();
}
