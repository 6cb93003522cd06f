// Stand-in for the Limitless Glitch add-on's first glitch effect: a volume override whose
// parameters are data (no post-processing runs).
using UnityEngine.Rendering;

public sealed class LimitlessGlitch1 : VolumeComponent
{
    public FloatParameter bMultiplier = new FloatParameter(0f);
}
