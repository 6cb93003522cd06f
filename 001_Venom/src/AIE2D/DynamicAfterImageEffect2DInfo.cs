/*
 * Stores a sprite snapshot together with the time it was taken, read from either the scaled or the
 * unscaled clock. AdjustTransform takes two such snapshots and blends them onto a renderer. Each
 * snapshot is weighted by its own age at the moment of the call. The same snapshot also supplies
 * the sprite shown.
 */
using UnityEngine;

namespace AIE2D
{
    /// <summary>
    /// 残像エフェクト用データを格納したクラス
    /// </summary>
    public class DynamicAfterImageEffect2DInfo : AfterImageEffect2DInfo
    {
        /// <summary>
        /// Compared against the clock in AdjustTransform, so callers must pass the same
        /// ignoreTimeScale to both calls; otherwise the age mixes Time.time with Time.unscaledTime.
        /// </summary>
        private float _generationTime;
        public float GenerationTime => _generationTime;

        public DynamicAfterImageEffect2DInfo(SpriteRenderer spriteRenderer, bool ignoreTimeScale) : base(spriteRenderer)
        {
            _generationTime = ignoreTimeScale ? Time.unscaledTime : Time.time;
        }

        public static void AdjustTransform(SpriteRenderer spriteRenderer, DynamicAfterImageEffect2DInfo beforeInfo, DynamicAfterImageEffect2DInfo aftereInfo, bool ignoreTimeScale)
        {
            var currentTime = ignoreTimeScale ? Time.unscaledTime : Time.time;
            var time1 = currentTime - beforeInfo.GenerationTime;
            var time2 = currentTime - aftereInfo.GenerationTime;
            var timeTotal = time1 + time2;

            // If both snapshots were taken at the current time, the sum is zero. The renderer is
            // hidden instead of dividing by zero, and its transform is left unchanged.
            if (timeTotal <= 0f)
            {
                spriteRenderer.enabled = false;
                return;
            }

            // Example: at time 10, snapshots taken at 9.8 and 9.9 have ages 0.2 and 0.1, so
            // weight1 is 0.667 and weight2 is 0.333.
            var weight1 = time1 / timeTotal;
            var weight2 = time2 / timeTotal;

            // The older snapshot supplies the sprite; on a tie the second one wins.
            if (weight1 > weight2)
            {
                beforeInfo.ApplySprite(spriteRenderer);
            }
            else
            {
                aftereInfo.ApplySprite(spriteRenderer);
            }

            spriteRenderer.transform.position = beforeInfo.Position * weight1 + aftereInfo.Position * weight2;
            spriteRenderer.transform.localScale = beforeInfo.LocalScale * weight1 + aftereInfo.LocalScale * weight2;
            // Euler angles are blended per component before conversion, so the result follows the
            // raw angle numbers.
            spriteRenderer.transform.rotation
                = Quaternion.Euler(beforeInfo.Rotation * weight1 + aftereInfo.Rotation * weight2);
        }
    }
}
