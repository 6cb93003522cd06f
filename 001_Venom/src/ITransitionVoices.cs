/// <summary>
/// Supplies voice entries as jagged string arrays for the tutorial start and clear, the stage 1
/// clear, eight endings, the ending after all are seen and the hard start, thirteen properties in
/// all.
/// </summary>
public interface ITransitionVoices
{
    // チュートリアル開始の会話
    string[][] StartTutorialVoices { get; }

    // チュートリアルクリア後の会話
    string[][] TutorialClearVoices { get; }

    // ステージ1クリア後の会話
    string[][] Stage1ClearVoices { get; }

    // EDA
    string[][] Ending01Voices { get; }

    // EDB
    string[][] Ending02Voices { get; }

    // EDC
    string[][] Ending03Voices { get; }

    // EDD
    string[][] Ending04Voices { get; }

    // EDE
    string[][] Ending05Voices { get; }

    // EDF
    string[][] Ending06Voices { get; }

    // EDG
    string[][] Ending07Voices { get; }

    // EDH
    string[][] Ending08Voices { get; }

    // 全て閲覧完了後のEND
    string[][] LaterEndingVoices { get; }

    // ハード開始の会話
    string[][] StartHardVoices { get; }
}
