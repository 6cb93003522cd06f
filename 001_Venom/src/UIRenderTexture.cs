/*
 * Keeps a RenderTexture sized to the screen, or to size when useScreenSize is off, and sets it as
 * both UICamera's target and UIImage's texture, in edit mode as well as in play. Each Update
 * rebuilds the texture when the wanted resolution differs from its current one.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class UIRenderTexture : MonoBehaviour
{
    [Header("Components")]
    public Camera UICamera;
    public RawImage UIImage;

    [Header("Settings")]
    public Vector2 size = new Vector2(1920, 1080);
    public bool useScreenSize = true;

    /// <summary>
    /// Created on the first Update that has both components assigned, and replaced whenever the
    /// wanted resolution changes.
    /// </summary>
    private RenderTexture newTexture;

    // used to track changes with screen size toggle
    private float width;
    private float height;

    void Update()
    {
        // adapt what you need
        if (UICamera == null || UIImage == null)
        {
            return;
        }
        // create new render texture
        if (newTexture == null)
        {
            newTexture = new RenderTexture(
                useScreenSize ? Screen.width : (int)(size.x),
                useScreenSize ? Screen.height : (int)(size.y),
                24,
                RenderTextureFormat.ARGB32
            );
        }

        width = useScreenSize ? Screen.width : (int)size.x;
        height = useScreenSize ? Screen.height : (int)size.y;

        // compare render texture resolution
        if (newTexture.width != width || newTexture.height != height)
        {
            newTexture.Release();
            newTexture = new RenderTexture(
                useScreenSize ? Screen.width : (int)(size.x),
                useScreenSize ? Screen.height : (int)(size.y),
                24,
                RenderTextureFormat.ARGB32
            );
        }

        UICamera.targetTexture = newTexture;

        UIImage.texture = newTexture;

        if (UICamera.targetTexture != null)
        {
            UICamera.targetTexture.Release();
        }
    }
}
