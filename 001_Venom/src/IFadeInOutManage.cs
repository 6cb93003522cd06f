/// <summary>
/// Contract with one call that starts a fade-in, with nothing to await.
/// </summary>
public interface IFadeInOutManage
{
    void StartFadeIn();
}
