/*
 * Four cumulative counters, numbered 0 to 3, which SyncStat takes as its key.
 */
namespace Venom.Achievement
{
    public enum SteamStatID
    {
        STAT_TOTAL_JUMP_COUNTER,
        STAT_TOTAL_RECOVER_COUNTER,
        STAT_TOTAL_TRAMPOLINE_COUNTER,
        STAT_TOTAL_DIALOGUE_COUNT,
    }
}
