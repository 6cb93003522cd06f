/*
 * Four small option enums covering resolution mode, vignette shape, warp style and mask channel.
 */
namespace RetroLookPro.Enums
{
    public enum ResolutionMode { ConstantResolution, ConstantPixelSize }
    public enum VignetteShape { circle, roundedCorners }
    public enum WarpMode { SimpleWarp, CubicDistortion }
    public enum maskChannelMode { alphaChannel, redChannel }
}
