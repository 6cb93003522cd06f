/// <summary>
/// Supplies the ITransitionVoices members as fixed tables of string keys, with one get-only
/// property per transition. Each property is a jagged array whose inner arrays form ordered groups.
/// Within a property, the keys share a prefix and count up without gaps across the groups; for
/// example, ED02_1 to ED02_11 is split into groups of 4, 4 and 3. The number of groups varies:
/// TutorialClearVoices and Ending08Voices have one, Ending02Voices and Ending05Voices have three,
/// Ending07Voices has four, and the rest have two. The property initializers build each array once
/// per instance, and every getter returns that same array, so a caller that writes into it changes
/// what later reads see.
/// </summary>
public class TransitionVoices : ITransitionVoices
{
    public string[][] StartTutorialVoices { get; } = {
        new[]{ "ST_1", "ST_2", "ST_3", "ST_4", "ST_5", "ST_6" },
        new[]{ "ST_7", "ST_8", "ST_9" }
    };
    public string[][] TutorialClearVoices { get; } = {
        new[]{ "TC_1", "TC_2", "TC_3", "TC_4", "TC_5", "TC_6" }
    };
    public string[][] Stage1ClearVoices { get; } = {
        new[]{ "S1C_1", "S1C_2" },
        new[]{ "S1C_3", "S1C_4", "S1C_5", "S1C_6", "S1C_7" }
    };
    public string[][] Ending01Voices { get; } = {
        new[]{ "ED01_1", "ED01_2", "ED01_3", "ED01_4", "ED01_5", "ED01_6",
            "ED01_7", "ED01_8", "ED01_9", "ED01_10", "ED01_11" },
        new[]{ "ED01_12", "ED01_13", "ED01_14" }
    };
    public string[][] Ending02Voices { get; } = {
        new[]{ "ED02_1", "ED02_2", "ED02_3", "ED02_4" },
        new[]{ "ED02_5", "ED02_6", "ED02_7", "ED02_8" },
        new[]{ "ED02_9", "ED02_10", "ED02_11" }
    };
    public string[][] Ending03Voices { get; } = {
        new[]{ "ED03_1", "ED03_2", "ED03_3", "ED03_4", "ED03_5", "ED03_6",
            "ED03_7", "ED03_8", "ED03_9", "ED03_10", "ED03_11", "ED03_12" },
        new[]{ "ED03_13", "ED03_14", "ED03_15" }
    };
    public string[][] Ending04Voices { get; } = {
        new[]{ "ED04_1", "ED04_2", "ED04_3", "ED04_4", "ED04_5", "ED04_6",
            "ED04_7", "ED04_8" },
        new[]{ "ED04_9", "ED04_10", "ED04_11" }
    };
    public string[][] Ending05Voices { get; } = {
        new[]{ "ED05_1", "ED05_2", "ED05_3", "ED05_4", "ED05_5" },
        new[]{ "ED05_6", "ED05_7", "ED05_8", "ED05_9" },
        new[]{ "ED05_10", "ED05_11", "ED05_12" }
    };
    public string[][] Ending06Voices { get; } = {
        new[]{ "ED06_1", "ED06_2", "ED06_3", "ED06_4", "ED06_5", "ED06_6",
            "ED06_7" },
        new[]{ "ED06_8", "ED06_9", "ED06_10" }
    };
    public string[][] Ending07Voices { get; } = {
        new[]{ "ED07_1", "ED07_2", "ED07_3", "ED07_4" },
        new[]{ "ED07_5", "ED07_6", "ED07_7", "ED07_8" },
        new[]{ "ED07_9", "ED07_10" },
        new[]{ "ED07_11", "ED07_12", "ED07_13" }
    };
    public string[][] Ending08Voices { get; } = {
        new[]{ "ED08_1", "ED08_2", "ED08_3", "ED08_4",
            "ED08_5", "ED08_6", "ED08_7", "ED08_8" }
    };
    public string[][] LaterEndingVoices { get; } = {
        new[]{ "LE_1", "LE_2" },
        new[]{ "LE_3", "LE_4", "LE_5" }
    };
    public string[][] StartHardVoices { get; } = {
        new[]{ "SH_1", "SH_2", "SH_3" },
        new[]{ "SH_4", "SH_5", "SH_6", "SH_7" }
    };
}
