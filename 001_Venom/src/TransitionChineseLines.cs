/// <summary>
/// Holds the transition dialogue as jagged arrays, where each outer element is one group of lines
/// and each inner array lists that group's lines in order. The get-only properties are filled once
/// per instance. StartTutorialLines has groups of 5 and 3 lines, TutorialClearLines one group of 5,
/// Stage1ClearLines groups of 2 and 5, and Ending01Lines and Ending02Lines single groups of 11 and
/// 9. Ending03Lines through Ending08Lines and LaterEndingLines hold one line each, and
/// StartHardLines holds two single-line groups.
/// </summary>
public class TransitionChineseLines : ITransitionLines {
    public string[][] StartTutorialLines { get; } =
        new string[][] {
            new string[] { "（中国語）", "（中国語）", "（中国語）", "（中国語）", "（中国語）" },
            new string[] { "（中国語）", "（中国語）", "（中国語）" }
        };

    public string[][] TutorialClearLines { get; } =
        new string[][] { new string[] { "（中国語）", "（中国語）", "（中国語）", "（中国語）", "（中国語）" } };

    public string[][] Stage1ClearLines { get; } =
        new string[][] {
            new string[] { "（中国語）", "（中国語）" },
            new string[] { "（中国語）", "（中国語）", "（中国語）", "（中国語）", "（中国語）" }
        };

    public string[][] Ending01Lines { get; } =
        new string[][] {
            new string[] {
                "（中国語）", "（中国語）", "（中国語）", "（中国語）", "（中国語）",
                "（中国語）", "（中国語）", "（中国語）", "（中国語）", "（中国語）",
                "（中国語）"
            }
        };

    public string[][] Ending02Lines { get; } =
        new string[][] {
            new string[] {
                "（中国語）", "（中国語）", "（中国語）", "（中国語）", "（中国語）",
                "（中国語）", "（中国語）", "（中国語）", "（中国語）"
            }
        };
    public string[][] Ending03Lines { get; } =
        new string[][] { new string[] { "TEST（中国語）" } };
    public string[][] Ending04Lines { get; } =
        new string[][] { new string[] { "TEST（中国語）" } };
    public string[][] Ending05Lines { get; } =
        new string[][] { new string[] { "TEST（中国語）" } };
    public string[][] Ending06Lines { get; } =
        new string[][] { new string[] { "TEST（中国語）" } };
    public string[][] Ending07Lines { get; } =
        new string[][] { new string[] { "TEST（中国語）" } };
    public string[][] Ending08Lines { get; } =
        new string[][] { new string[] { "TEST（中国語）" } };
    public string[][] LaterEndingLines { get; } =
        new string[][] { new string[] { "TEST（中国語）" } };

    public string[][] StartHardLines { get; } =
        new string[][] {
            new string[] { "Test (中国語old)" },
            new string[] { "Test (中国語old)" }
        };
}
