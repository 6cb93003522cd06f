// Stand-in for the AIE2D after-image add-on's snapshot type: the sprite and transform of a
// SpriteRenderer taken when it is made.
using UnityEngine;

namespace AIE2D
{
    public class AfterImageEffect2DInfo
    {
        readonly Sprite sprite;

        public AfterImageEffect2DInfo(SpriteRenderer spriteRenderer)
        {
            sprite = spriteRenderer.sprite;
            Position = spriteRenderer.transform.position;
            LocalScale = spriteRenderer.transform.localScale;
            Rotation = spriteRenderer.transform.rotation.eulerAngles;
        }

        public Vector3 Position { get; }
        public Vector3 LocalScale { get; }

        /// <summary>Euler angles in degrees.</summary>
        public Vector3 Rotation { get; }

        public void ApplySprite(SpriteRenderer target) => target.sprite = sprite;
    }
}
