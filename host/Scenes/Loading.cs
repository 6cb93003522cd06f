// Loading scene: the story screen shown between scenes. One blank still per line group of each
// transition (see TransitionLines / TransitionVoices), the typed caption in its telop box, the
// skip navigator with the hold-to-skip bar, and the OneSkip / AllSkip / AnyButton inputs.
using Febucci.UI.Core;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>LoadingStillManager's still arrays with the number of line groups of their transition.</summary>
        static readonly (string field, int count)[] LoadingStills =
        {
            ("startTutorialImages", 2), ("tutorialClearImages", 1), ("stage1ClearImages", 2),
            ("ending01Images", 2), ("ending02Images", 3), ("ending03Images", 2), ("ending04Images", 2),
            ("ending05Images", 3), ("ending06Images", 2), ("ending07Images", 4), ("ending08Images", 1),
            ("LaterEndingImages", 2), ("StartHardImages", 2),
        };

        /// <summary>
        /// Builds the stage objects on the canvas first: the stills container, the telop box and
        /// the skip navigator. It then creates LoadingStillManager with references to them. Last,
        /// it fills the manager's still arrays and binds the inputs.
        /// </summary>
        public static void BuildLoading()
        {
            var canvas = Build.Go("LoadingCanvas", ui: true);
            var stills = Build.Go("Stills", canvas.transform, ui: true);

            var telop = Build.Go("TelopBox", canvas.transform, ui: true);
            var textLine = Text("TextLine", telop.transform);
            // The typewriter goes on the TextLine object itself, so it drives that same
            // TextMeshPro text, which is also handed to the manager as textLine.
            var typewriter = Build.Add<TypewriterCore>(textLine.gameObject);

            var skip = Build.Go("SkipNavigator", canvas.transform, ui: true);
            // The visible navigator UI starts inactive. Its parent SkipNavigator stays active, and
            // it carries the activator and the progress bar that switch the UI on and off.
            var skipUI = Build.Go("SkipNavigatorUI", skip.transform, ui: true, active: false);
            var skipPre = Text("SkipNavPre", skipUI.transform);
            var skipPost = Text("SkipNavPost", skipUI.transform);
            ButtonPrompt(skipUI.transform, "SkipPrompt", "S", "Triangle", "Y", "X");
            // Each array has exactly one entry: one button image and one background, both children
            // of the inactive navigator UI.
            var skipNav = Build.Add<SkipNavigatorActivator>(skip,
                ("buttonImages", new[] { Build.Add<Image>(Build.Go("SkipButton", skipUI.transform, ui: true)) }),
                ("buttonBackgrounds", new[] { Build.Add<Image>(Build.Go("SkipButtonBack", skipUI.transform, ui: true)) }),
                ("texts", new[] { skipPre, skipPost }), ("skipNavigatorObject", skipUI));
            var progress = Build.Add<ProgressBar>(skip);

            var managerObject = Build.Go("LoadingStillManager");
            // The telop box's RectTransform comes from the TelopBox object, with a default
            // anchored Y of -400. skipAllNavShowMs is 1000 and fadeDuration is 0.5.
            var manager = Build.Add<LoadingStillManager>(managerObject, ("fadeDuration", 0.5f), ("textLine", textLine),
                ("telopBoxRectTransform", telop.GetComponent<RectTransform>()), ("defaultTelopBoxAnchoredPositionY", -400f),
                ("typewriter", typewriter), ("skipNavActivator", skipNav), ("skipAllProgressBar", progress),
                ("skipNavText_Pre", skipPre), ("skipNavText_Post", skipPost), ("skipAllNavShowMs", 1000));
            // For each table entry, creates count hidden stills and stores them in the manager
            // field of that name. For example, ("ending07Images", 4) makes ending07_1 to
            // ending07_4 under Stills and sets ending07Images to those four CanvasGroups.
            foreach (var (field, count) in LoadingStills)
            {
                var images = new CanvasGroup[count];
                for (int i = 0; i < count; i++)
                {
                    // Replace removes every "Images" from the field name, and the suffix is
                    // 1-based. So "LaterEndingImages" with count 2 gives LaterEnding_1 and
                    // LaterEnding_2.
                    var still = Build.Go($"{field.Replace("Images", "")}_{i + 1}", stills.transform, ui: true, active: false);
                    images[i] = Build.Add<CanvasGroup>(still);
                    // Each still starts both inactive and fully transparent.
                    images[i].alpha = 0f;
                }
                // This runs after the manager exists, because the arrays are written into its
                // fields by name.
                Build.Set(manager, field, images);
            }

            // All three actions are bound on the manager's object and route to its three handler
            // methods.
            Build.Add<PlayerInputEvents>(managerObject)
                .On("OneSkip", manager.OnOneSkip)
                .On("AllSkip", manager.OnAllSkip)
                .On("AnyButton", manager.OnAnyButton);
        }
    }
}
