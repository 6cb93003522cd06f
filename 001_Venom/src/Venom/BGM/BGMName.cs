/*
 * Track keys for the tutorial and two parts each of stages one and two, with None last.
 */
namespace Venom.BGM
{
    public enum BGMName
    {
        Tutorial,
        Stage1_1,
        Stage1_2,
        Stage2_1,
        Stage2_2,
        None
    }
}
