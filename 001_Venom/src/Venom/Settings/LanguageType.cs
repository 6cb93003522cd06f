/*
 * Lists four languages with fixed integer values from zero to three.
 */
using UnityEngine;

namespace Venom.Settings
{
    public enum LanguageType
    {
        Japanese = 0,
        English = 1,
        Chinese_Simplified = 2,
        Chinese_Traditional = 3,
    }
}
