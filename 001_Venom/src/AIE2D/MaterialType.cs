/*
 * Declares a three-value choice, numbered 0 to 2 in order.
 */
namespace AIE2D
{
    public enum MaterialType 
    {
        SameTarget,
        Collective,
        Individual,
    }
}
