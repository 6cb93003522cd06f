/*
 * Two-state switch in which On is 0 and therefore the default.
 */
namespace Venom.Settings
{
    public enum DisplayLine
    {
        On,
        Off
    }
}
