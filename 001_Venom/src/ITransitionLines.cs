/// <summary>
/// Supplies dialogue text as jagged string arrays for the tutorial start and clear, the stage 1
/// clear, eight endings, the ending after all are seen and the hard start, thirteen properties in
/// all.
/// </summary>
public interface ITransitionLines
{
    // チュートリアル開始の会話
    string[][] StartTutorialLines { get; }

    // チュートリアルクリア後の会話
    string[][] TutorialClearLines { get; }

    // ステージ1クリア後の会話
    string[][] Stage1ClearLines { get; }

    // EDA
    string[][] Ending01Lines { get; }

    // EDB
    string[][] Ending02Lines { get; }

    // EDC
    string[][] Ending03Lines { get; }

    // EDD
    string[][] Ending04Lines { get; }

    // EDE
    string[][] Ending05Lines { get; }

    // EDF
    string[][] Ending06Lines { get; }

    // EDG
    string[][] Ending07Lines { get; }

    // EDH
    string[][] Ending08Lines { get; }

    // 全て閲覧完了後のEND
    string[][] LaterEndingLines { get; }

    // ハード開始の会話
    string[][] StartHardLines { get; }
}
