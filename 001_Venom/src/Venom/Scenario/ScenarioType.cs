/*
 * Five scenario states, numbered 0 to 4 in the listed order.
 */
namespace Venom.Scenario
{
    public enum ScenarioType
    {
        Playing,
        Dying,
        Cheating,
        Ending,
        NoSerif
    }
}
