/// <summary>
/// Three selectable modes, numbered 0 to 2 in the listed order.
/// </summary>
public enum BleedMode
{
    NTSCOld3Phase,
    NTSC3Phase,
    NTSC2Phase,
}
