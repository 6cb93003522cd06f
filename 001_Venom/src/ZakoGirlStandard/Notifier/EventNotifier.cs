/*
 * Releases scenario steps when outside code raises a flag. Both the next and cancellation waits
 * poll each Update until SetFlags(true) is called, then clear the flag, so one raise releases one
 * wait.
 */
using System.Threading;
using Cysharp.Threading.Tasks;
using ScenarioFlow.Tasks;

namespace ZakoGirlStandard.Notifier {
    public class EventNotifier : INextNotifier, ICancellationNotifier {
        private bool flag;

        public EventNotifier() {
            flag = false;
        }

        public UniTask NotifyNextAsync(CancellationToken cancellationToken) =>
            AwaitColliderTriggerAsync(cancellationToken);
        public UniTask NotifyCancellationAsync(CancellationToken cancellationToken) =>
            AwaitColliderTriggerAsync(cancellationToken);

        private async UniTask AwaitColliderTriggerAsync(CancellationToken cancellationToken) {
            await UniTask.WaitUntil(() => flag,PlayerLoopTiming.Update, cancellationToken);
            // Clearing the flag makes the next step wait for a fresh SetFlags(true) instead of
            // passing straight through.
            SetFlags(false);
        }

        public void SetFlags(bool _flag) {
            flag = _flag;
        }
    }
}
