/*
 * Three ordered levels, Low through High, with values zero to two.
 */
using UnityEngine;

namespace Venom.Settings
{
    public enum LineFreq
    {
        Low = 0,
        Medium = 1,
        High = 2,
    }
}
