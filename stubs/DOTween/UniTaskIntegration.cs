// Stand-in for UniTask's DOTween support (Cysharp.Threading.Tasks): awaiting a tween and
// ToUniTask. The UniTask completes when the tween completes or is killed; with
// TweenCancelBehaviour.Kill, cancelling the token kills the tween and cancels the UniTask.
using System.Threading;
using DG.Tweening;

namespace Cysharp.Threading.Tasks
{
    public enum TweenCancelBehaviour { Kill }

    public static class DOTweenAsyncExtensions
    {
        public static UniTask.Awaiter GetAwaiter(this Tween tween) => tween.ToUniTask().GetAwaiter();

        public static UniTask ToUniTask(this Tween tween, TweenCancelBehaviour tweenCancelBehaviour = TweenCancelBehaviour.Kill,
            CancellationToken cancellationToken = default)
        {
            var p = new Promise();
            if (cancellationToken.IsCancellationRequested)
            {
                p.TrySetCanceled(cancellationToken);
                tween.Kill();
                return new UniTask(p);
            }
            CancellationTokenRegistration registration = default;
            if (cancellationToken.CanBeCanceled)
                registration = cancellationToken.Register(() =>
                {
                    p.TrySetCanceled(cancellationToken);
                    tween.Kill();
                });
            tween.WhenEnded(() =>
            {
                registration.Dispose();
                p.TrySetResult();
            });
            return new UniTask(p);
        }
    }
}
