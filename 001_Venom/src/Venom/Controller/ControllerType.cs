/*
 * Input device kinds: keyboard, four named gamepad families and a generic gamepad.
 */
namespace Venom.Controller
{
    public enum ControllerType
    {
        Keyboard,
        Xbox,
        DualShock4,
        DualSense,
        Switch,
        GenericGamepad
    }
}
