/// <summary>
/// Marker of the four save classes. LoadManager's binder allows every type of this assembly.
/// </summary>
public interface ISaveData
{
}
