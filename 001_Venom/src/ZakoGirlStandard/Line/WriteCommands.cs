/*
 * Provides the scenario commands that show one line of dialogue with a typewriter effect on a
 * TextMeshPro label while playing a matching voice clip. Each command waits until no voice is
 * playing and the typewriter is idle, makes the label opaque, and starts typing and the voice. It
 * then waits for typing to finish (and, in the V and Last variants, for the voice), holds the text
 * for postAnimationDelayMs, and hides it. The clip is chosen from labelNum, which callers set
 * through LabelNum before a write, together with the stage from Settings. The Last variants also
 * fire the finish callback and cancel the character animation.
 */
using System;
using System.Threading;
using Cysharp.Threading.Tasks;
using ScenarioFlow;
using TMPro;
using DG.Tweening;
using KanKikuchi.AudioManager;
using Venom.Stages;
using Febucci.UI.Core;

namespace ZakoGirlStandard.Line {
    public class WriteCommands : IReflectable {
        //----------------メインで書き込みを行うもの----------------
        private readonly TextMeshProUGUI textLine;
        private readonly float textDuration;
        private readonly Ease textEase;
        /// <summary>
        /// This setter is write-only, and only Lastwrite reads the flag. Lastwrite clears it after
        /// its opening wait, so a skip requested before the line starts does not cut that line
        /// short.
        /// </summary>
        public bool IsSkipping { set => isSkipping = value; }
        // 書き込み後の再生されるアニメーションの待ち時間
        private int postAnimationDelayMs = 2000;
        
        private bool isVoiceSpeeking;   //　ボイス割り込み判定用
        private bool isSkipping;    // スキップ判定用
        private AreaTimerManager areaTimerManager;  // タイマー取得用

        // キャラクターアニメーターコントローラー
        private readonly ZakoGirlAnimationController zakoGirlAnimationController;

        private TypewriterCore typewriterCore;

        // ボイス番号
        private (int, int) labelNum;
        /// <summary>
        /// Item1 is either one of the special codes handled at the top of GetVoicePath or a line
        /// number combined with the stage folder. Item2 is appended last in both cases.
        /// </summary>
        public (int, int) LabelNum { set => labelNum = value; }

        private StageName stageName;
        private bool isHardMode; 

        /// <summary>
        /// Only the two Last variants invoke this callback, through OnFinish.
        /// </summary>
        private Action OnFinishReadingText;  // 文字列を書いたことを通知

        public WriteCommands(Settings settings, Action _OnFinishReadingText) {
            textLine = settings.TextLine ?? throw new ArgumentNullException(nameof(settings.TextLine));
            textDuration = settings.TextDuration;
            textEase = settings.TextEase;
            zakoGirlAnimationController = settings.ZakoGirlAnimationController;
            typewriterCore = settings.TypewriterCore;
            OnFinishReadingText = _OnFinishReadingText;
            stageName = settings.StageName;
            isHardMode = settings.isHardMode;
        }

        /// <summary>
        /// Completes once typing ends and the hold delay passes, without waiting for the voice. A
        /// voice that is still playing is absorbed by the opening wait of the next write command.
        /// </summary>
        [CommandMethod("write")]
        public async UniTask WriteLineAsync(string line, CancellationToken cancellationToken) {
            // '\n' を改行コードに変換する
            if (line.Contains(@"\n")) {
                // The scenario text carries a literal backslash followed by n, so "A\nB" becomes
                // two displayed lines.
                line = line.Replace(@"\n", Environment.NewLine);
            }

            
            // ボイスが終わるまで、と文字が送られ終わるまで待つ
            await UniTask.WhenAll(
                 UniTask.WaitUntil(() => !VOICEManager.Instance.IsPlaying(), cancellationToken: cancellationToken),
                 UniTask.WaitUntil(() => !typewriterCore.isShowingText, cancellationToken: cancellationToken)
             );

            // ここから文字進行
            textLine.alpha = 1f;
            // ShowText runs only after both waits, so a new line never replaces one that is still
            // being typed or voiced.
            typewriterCore.ShowText(line);

            // ここから音鳴らす
            PlayVoice(labelNum);

            // 全ての文字を書き終わった時を完了とする
            await UniTask.WhenAll(
                UniTask.CompletedTask,
                UniTask.WaitUntil(() => !typewriterCore.isShowingText, cancellationToken: cancellationToken)
            );

            // 画面上に2秒くらい表示する（アニメーションが終わるまで）
            await UniTask.Delay(postAnimationDelayMs, cancellationToken: cancellationToken);

            // The text is hidden instantly through alpha, unlike erase, which fades it.
            textLine.alpha = 0f;
        }
        
        /// <summary>
        /// This works like write, but the completion wait also covers the voice, and the voice is
        /// stopped before the hold delay starts.
        /// </summary>
        [CommandMethod("Vwrite")]
        public async UniTask VWriteLineAsync(string line, string deleteme, CancellationToken cancellationToken) {
            // '\n' を改行コードに変換する
            if (line.Contains(@"\n")) {
                // The same literal backslash-n conversion as in write.
                line = line.Replace(@"\n", Environment.NewLine);
            }
            
            // ボイスが終わるまで、と文字が送られ終わるまで待つ
            await UniTask.WhenAll(
                 UniTask.WaitUntil(() => !VOICEManager.Instance.IsPlaying(), cancellationToken: cancellationToken),
                 UniTask.WaitUntil(() => !typewriterCore.isShowingText, cancellationToken: cancellationToken)
             );

            // ここから文字進行
            textLine.alpha = 1f;
            typewriterCore.ShowText(line);

            // ここから音鳴らす
            PlayVoice(labelNum);

            // 全ての文字を書き終わった時とボイスが終わった時を完了とする
            await UniTask.WhenAll(
                UniTask.CompletedTask,
                UniTask.WaitUntil(() => !typewriterCore.isShowingText, cancellationToken: cancellationToken),
                WaitUntilVOICEPlayingAsync()
            );

            VOICEManager.Instance.Stop();

            await UniTask.Delay(postAnimationDelayMs, cancellationToken: cancellationToken);

            textLine.alpha = 0f;
        }

        /// <summary>
        /// This works like Vwrite, but a true isSkipping ends either the typing/voice wait or the
        /// hold delay early. Afterwards, the finish callback fires and the animation is cancelled.
        /// </summary>
        [CommandMethod("Lastwrite")]
        public async UniTask LastWriteLineAsync(string line, CancellationToken cancellationToken) {
            // '\n' を改行コードに変換する
            if (line.Contains(@"\n")) {
                line = line.Replace(@"\n", Environment.NewLine);
            }
            
             // ボイスが終わるまで、と文字が送られ終わるまで待つ
            await UniTask.WhenAll(
                 UniTask.WaitUntil(() => !VOICEManager.Instance.IsPlaying(), cancellationToken: cancellationToken),
                 UniTask.WaitUntil(() => !typewriterCore.isShowingText, cancellationToken: cancellationToken)
             );

            // スキップ判定を最初にreset
            isSkipping = false;
            
            // ここから文字進行
            textLine.alpha = 1f;
            // isSkipping was cleared just before this call, so only a skip requested while this
            // line is showing counts.
            typewriterCore.ShowText(line);

            // ここから音鳴らす
            PlayVoice(labelNum);

            // 全ての文字を書き終わった時とボイスが終わった時、スキップされた時を完了とする
            // ここはスキップ判定を行いたいので個別で取る
            await UniTask.WhenAny(
                UniTask.WhenAll(
                    UniTask.CompletedTask,
                    UniTask.WaitUntil(() => !typewriterCore.isShowingText, cancellationToken: cancellationToken),
                    WaitUntilVOICEPlayingAsync()
                    ),
                UniTask.WaitUntil(() => isSkipping, cancellationToken: cancellationToken)
            );

            // アニメーションが終わるの待つ
            await UniTask.WhenAny( 
                 UniTask.Delay(postAnimationDelayMs, cancellationToken: cancellationToken),
                 UniTask.WaitUntil(() => isSkipping, cancellationToken: cancellationToken)
             );

            //スキップ中なら全部の言語を終わらせる
            if (isSkipping)
            {
                 // When skipping, the voice and typewriter may still be running, so both are
                 // halted before the label is hidden and the finish callback fires.
                 VOICEManager.Instance.Stop();
                 typewriterCore.StopShowingText();
            }

           //  定型文
            textLine.alpha = 0f;
            // The callback fires after the text is hidden, and the character animation is
            // cancelled last.
            OnFinish();
            zakoGirlAnimationController.AnimationCancel();
        }
        
        /// <summary>
        /// This behaves like Vwrite, then fires the finish callback and cancels the animation; it
        /// has no skip path. The clip played still comes from labelNum through PlayVoice, not from
        /// the VoicePath argument.
        /// </summary>
        [CommandMethod("VLastwrite")]	//最後にしゃべるためボイスを想定した処理にする
        public async UniTask VLastWriteLineAsync(string line, string VoicePath, CancellationToken cancellationToken) {
            // '\n' を改行コードに変換する
            if (line.Contains(@"\n")) {
                line = line.Replace(@"\n", Environment.NewLine);
            }
            
            // ボイスが終わるまで、と文字が送られ終わるまで待つ
            await UniTask.WhenAll(
                 UniTask.WaitUntil(() => !VOICEManager.Instance.IsPlaying(), cancellationToken: cancellationToken),
                 UniTask.WaitUntil(() => !typewriterCore.isShowingText, cancellationToken: cancellationToken)
             );

            // ここから文字進行
            textLine.alpha = 1f;
            // Typing starts only after the opening waits, just as in the other write commands.
            typewriterCore.ShowText(line);

            // ここから音鳴らす
            PlayVoice(labelNum);

            // 全ての文字を書き終わった時とボイスが終わった時を完了とする
            await UniTask.WhenAll(
                UniTask.CompletedTask,
                UniTask.WaitUntil(() => !typewriterCore.isShowingText, cancellationToken: cancellationToken),
                WaitUntilVOICEPlayingAsync()
            );

            // By this point the voice wait has already returned, so Stop runs on an ended or
            // stopped clip before the hold delay.
            VOICEManager.Instance.Stop();

            // 画面上に2秒くらい表示する（アニメーションが終わるまで）
            await UniTask.Delay(postAnimationDelayMs, cancellationToken: cancellationToken);

            textLine.alpha = 0f;

            // The order matches Lastwrite: hide the label, notify the listener, then cancel the
            // animation.
            OnFinish();

            zakoGirlAnimationController.AnimationCancel();
        }

        /// <summary>
        /// Fades the label to transparent over textDuration using textEase.
        /// </summary>
        [CommandMethod("erase")]
        public async UniTask EraseLineAsync(CancellationToken cancellationToken) {
            try {
                await UniTask.WhenAll(
                    SetTextAlphaAsync(textLine, 0f, cancellationToken)
                );
            }
            finally {
                // If the fade is cancelled, the tween is killed and alpha is forced to 0 here, so
                // the text never stays half-faded.
                textLine.alpha = 0f;
            }
        }

        public bool IsVoiceSpeeking => isVoiceSpeeking;


        /// <summary>
        /// This takes no cancellation token, so the wait ends only when VOICEManager reports that
        /// nothing is playing.
        /// </summary>
        private async UniTask WaitUntilVOICEPlayingAsync() {
            await UniTask.WaitUntil(() => !VOICEManager.Instance.IsPlaying());
        }
        

        /// <summary>
        /// DOFade tweens the text's alpha; on cancellation the tween is killed rather than
        /// completed.
        /// </summary>
        private async UniTask SetTextAlphaAsync(TextMeshProUGUI textMeshProUGUI, float alpha, CancellationToken cancellationToken) {
            await textMeshProUGUI
                .DOFade(alpha, textDuration)
                .SetEase(textEase)
                .ToUniTask(TweenCancelBehaviour.Kill, cancellationToken);
        }

        private void PlayVoice((int,int) num) 
        {
            // GetVoicePath is evaluated once here for the check and again for playback; both calls
            // give the same string for the same num and stage.
            if (GetVoicePath(num) == "none")
            {
                return;
            }
            VOICEManager.Instance.Play(GetVoicePath(num), 1f, 0f, 1f, false, true);
        }

        /// <summary>
        /// Special Item1 codes map to fixed folders and produce
        /// "VOICE/&lt;folder&gt;_&lt;Item2&gt;"; any other value uses the stage folder plus both
        /// numbers. Example: (-1, 5) gives "VOICE/Neutral/N_5", and Stage1 with (3, 2) gives
        /// "VOICE/Stage1/S1_3_2".
        /// </summary>
        private string GetVoicePath((int,int) num) 
        {
            string stageString = "none";	//ステージから参照するパスを取得
            if(num.Item1 == -1)	//ハード時の通常モード
            {
                stageString = "Neutral/N";
                return "VOICE/" + stageString + "_" + num.Item2;
            }
            if(num.Item1 == -2)	//ノーマル時のハードモード
            {
                stageString = "HardNeutral/HN";
                return "VOICE/" + stageString + "_" + num.Item2;
            }
            if(num.Item1 == -3)	//ノーマル時のビームモード
            {
                stageString = "SwitchNeutral/SN";
                return "VOICE/" + stageString + "_" + num.Item2;
            }
            if(num.Item1 == 901)
            {
                stageString = "Cheat/Pickup/UP";
                return "VOICE/" + stageString + "_" + num.Item2;
            }
            if(num.Item1 == 902)	
            {
                stageString = "Cheat/Carry/UC";
                return "VOICE/" + stageString + "_" + num.Item2;
            }
            if(num.Item1 == 903)	
            {
                stageString = "Cheat/Cancel/UCA";
                return "VOICE/" + stageString + "_" + num.Item2;
            }
            if(num.Item1 == 904)	
            {
                stageString = "Cheat/Start1/US_1";
                return "VOICE/" + stageString + "_" + num.Item2;
            }
            if(num.Item1 == 905)	
            {
                stageString = "Cheat/Start2/US_2";
                return "VOICE/" + stageString + "_" + num.Item2;
            }
            if(num.Item1 == 906)
            {
                stageString = "Cheat/Release/UR";
                return "VOICE/" + stageString + "_" + num.Item2;
            }
            // Only four stages are mapped; any other stage keeps "none" as its prefix, so (3, 2)
            // would give "VOICE/none_3_2".
            switch(stageName)
            {
                case StageName.Tutorial:
                    stageString = "Tutorial/T";
                    break;
                case StageName.Stage1:
                    stageString = "Stage1/S1";
                    break;
                case StageName.Stage2:
                    stageString = "Stage2/S2";
                    break;
                case StageName.New_Hard:
                    stageString = "NewHard/H";
                    break;
            }
            return "VOICE/" + stageString + "_" + num.Item1 + "_" + num.Item2;
        }

        /// <summary>
        /// The callback may be null, so it is invoked conditionally.
        /// </summary>
        private void OnFinish() {
            OnFinishReadingText?.Invoke();
        }

        /// <summary>
        /// Serializable so the label, tween timing, typewriter and stage can be set in the Unity
        /// inspector.
        /// </summary>
        [Serializable]
        public class Settings {
            public TextMeshProUGUI TextLine;
            public float TextDuration;
            public Ease TextEase;

            public ZakoGirlAnimationController ZakoGirlAnimationController;

            public TypewriterCore TypewriterCore;
            public StageName StageName;
            public bool isHardMode;
        }
    }
}
