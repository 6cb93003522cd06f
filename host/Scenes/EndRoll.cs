// EndRoll scene: the credits scroll with its camera and background colour changes, the black fade,
// the hold-to-skip bar and the EndRollSkip input. When it ends, the LaterEnding story leads to Title.
using UnityEngine;
using UnityEngine.UI;
using Venom.Scripts.EndRoll;
using Venom.Stages;
using Venom.Transitions;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Builds the whole end-roll scene in dependency order: the camera and the scroll view
        /// first, then the skip group and the fade, and last the manager object. Its two components
        /// take the earlier objects as inspector values, so they must already exist.
        /// </summary>
        public static void BuildEndRoll()
        {
            var camera = Build.Add<Camera>(Build.Go("EndRollCamera"));
            var canvas = Build.Go("EndRollCanvas", ui: true);
            var credits = Build.Go("Credits", canvas.transform, ui: true);
            var scroll = Build.Add<ScrollRect>(credits);
            Text("CreditsText", credits.transform, "Credits");

            var skip = Build.Go("Skip", canvas.transform, ui: true);
            var skipPre = Text("SkipTextPre", skip.transform);
            var skipPost = Text("SkipTextPost", skip.transform);
            ButtonPrompt(skip.transform, "SkipPrompt", "S", "Triangle", "Y", "X");
            var progress = Build.Add<ProgressBar>(skip);

            var black = Build.Go("BlackFade", canvas.transform, ui: true);
            var fade = Build.Add<FadeScreen>(black, ("fadeImage", Build.Add<Image>(black)), ("defaultDuration", 1f));

            var managerObject = Build.Go("EndRollManager");
            // The scroll runs for 100 seconds and moves the camera from y 0 down to y -100. Both
            // trigger heights sit inside that range and in scroll order: -50 gives the dark blue
            // (20, 20, 60) about halfway, and -90 gives black near the end. Each change takes
            // changeBGDuration, 1 second.
            var scroller = Build.Add<EndRollScrollController>(managerObject, ("endRollScroll", scroll), ("targetCamera", camera),
                ("scrollDuration", 100f), ("startCameraPosY", 0f), ("endCameraPosY", -100f), ("changeBGDuration", 1f),
                ("bgColorTriggers", new[]
                {
                    new BackgroundColorTrigger { bgColor = new Color32(20, 20, 60, 255), triggerPosY = -50f },
                    new BackgroundColorTrigger { bgColor = new Color32(0, 0, 0, 255), triggerPosY = -90f },
                }));
            // The manager gets the Skip object as a whole through skipObjects, and also its two
            // texts and the progress bar on that object one by one.
            var manager = Build.Add<EndRollManager>(managerObject, ("blackFadeScreen", fade), ("endRollScrollController", scroller),
                ("nextStageName", SceneName.Title), ("nextTransition", TransitionType.LaterEnding),
                ("skipText_Pre", skipPre), ("skipText_Post", skipPost), ("skipObjects", skip), ("skipAllProgressBar", progress));
            // The EndRollSkip input is bound on the manager's own object, so it calls
            // OnEndRollSkip on the EndRollManager added just above.
            Build.Add<PlayerInputEvents>(managerObject).On("EndRollSkip", manager.OnEndRollSkip);
        }
    }
}
