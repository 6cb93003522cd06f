/*
 * Shows sprites by a 1-based number, so jumpNumber 1 shows sprites[0] and a value outside 1 to
 * sprites.Length throws.
 */
using UnityEngine;

public class PlayerAnimater : MonoBehaviour
{
    [SerializeField]
    private Sprite[] sprites;
    [SerializeField]
    private SpriteRenderer spriteRenderer;

    public void ChangePlayerImage(int jumpNumber)
    {
        spriteRenderer.sprite = sprites[jumpNumber - 1];
    }
}
