/*
 * Three size choices; Big is 0 and therefore the default.
 */
namespace Venom.Settings
{
    public enum CharaSize
    {
        Big,
        Middle,
        Small
    }
}
