/// <summary>
/// Two selectable variants: Default is 0 and Hyperspace is 1.
/// </summary>
public enum FisheyeTypeEnum
{
    Default,
    Hyperspace,
}
