namespace Venom.Transitions
{
    /// <summary>
    /// None is last, so default(TransitionType) is Title, not None.
    /// </summary>
    public enum TransitionType
    {
        Title,
        StartNormal,
        StartHard,
        TutorialClear,
        ED01,
        ED02,
        ED03,
        ED04,
        ED05,
        ED06,
        ED07,
        ED08,
        ED09,
        PostClear01,
        PostClear02,
        LaterClear,
        None
    }
}
