/*
 * Achievement keys: stage arrivals, game clear, a fall, cumulative jump, recovery, trampoline and
 * hoot milestones, five jumps, one per ending, and all endings together.
 */
namespace Venom.Achievement
{
    public enum SteamAchievementID
    {
        /// <summary>
        /// Value 0, the default for an unset field of this type.
        /// </summary>
        NONE,
        ARRIVED_STAGE_1,
        ARRIVED_STAGE_2,
        GAME_CLEAR,
        FALLEN_OVER_STAGE,
        TOTAL_JUMP_100,
        TOTAL_JUMP_1000,
        TOTAL_JUMP_10000,
        TOTAL_RECOVER_50,
        TOTAL_RECOVER_500,
        TOTAL_TRAMPOLINE_10,
        TOTAL_TRAMPOLINE_100,
        FIVEJUMP,
        SAW_ENDING_A,
        SAW_ENDING_B,
        SAW_ENDING_C,
        SAW_ENDING_D,
        SAW_ENDING_E,
        SAW_ENDING_F,
        SAW_ENDING_G,
        SAW_ENDING_H,
        SAW_ENDING_ALL,
        TOTAL_HOOTED_100,
        TOTAL_HOOTED_1000,
        TOTAL_HOOTED_10000,
    }
}
