/*
 * Chooses full-screen or windowed display, and FullScreen is the default value.
 */
using UnityEngine;

namespace Venom.Settings
{
    public enum ScreenSize
    {
        FullScreen = 0,
        Window = 1,
    }
}
