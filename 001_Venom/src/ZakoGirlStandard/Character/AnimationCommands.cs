/*
 * Provides a single scenario command, "Setanime", that passes an animation state to the
 * character's animation controller. The controller comes from a serializable Settings object
 * supplied at construction.
 */
using System;
using System.Threading;
using Cysharp.Threading.Tasks;
using ScenarioFlow;

namespace ZakoGirlStandard.Character {
    /// <summary>
    /// アニメーターコントローラーを操作するための Command 定義クラス
    /// </summary>
    public class AnimationCommands : IReflectable {
        // キャラクターアニメーターコントローラー
        private readonly ZakoGirlAnimationController zakoGirlAnimationController;

        public AnimationCommands(Settings settings) {
            zakoGirlAnimationController = settings.ZakoGirlAnimationController;
        }

        /// <summary>
        /// Animatorにアニメーション再生の指示をする
        /// </summary>
        /// <param name="state">再生するアニメーションステート</param>
        /// <param name="cancellationToken">キャンセルトークン</param>
        [CommandMethod("Setanime")]
        public void SetControllerState(ZakoGirlAnimationController.State state, CancellationToken cancellationToken) {
            // The state is handed straight to React, and the command completes synchronously
            // without waiting for the animation to play.
            zakoGirlAnimationController.React(state);
        }

        /// <summary>
        /// Serializable so its controller reference can be assigned in the Unity inspector.
        /// </summary>
        [Serializable]
        public class Settings {
            public ZakoGirlAnimationController ZakoGirlAnimationController;
        }
    }
}
