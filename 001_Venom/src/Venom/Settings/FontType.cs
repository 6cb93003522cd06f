/*
 * Enumerates the two selectable fonts, numbered explicitly from zero.
 */
using UnityEngine;

namespace Venom.Settings
{
    public enum FontType
    {
        RanobePop = 0,
        YouSheYuFeiTeJianKangTi = 1,
    }
}
