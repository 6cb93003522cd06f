// Stand-in for the Sprite and Texture assets, as blank data (only referenced by UI.Image and
// UI.RawImage here; another part of the stand-in may own them).
namespace UnityEngine
{
    public sealed class Sprite : Object { }

    public class Texture : Object { }
}
