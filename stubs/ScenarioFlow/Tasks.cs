// Small working replacement of the ScenarioFlow add-on's task part (namespace ScenarioFlow.Tasks):
// the notifier and token-decoder interfaces and ScenarioTaskExecutor, which waits for the
// next-notifier's signal, runs commands and gives the commands' CancellationToken.
using System;
using System.Reflection;
using System.Threading;
using Cysharp.Threading.Tasks;

namespace ScenarioFlow.Tasks
{
    public interface INextNotifier
    {
        UniTask NotifyNextAsync(CancellationToken cancellationToken);
    }

    public interface ICancellationNotifier
    {
        UniTask NotifyCancellationAsync(CancellationToken cancellationToken);
    }

    public interface ICancellationTokenDecoder
    {
        CancellationToken Decode(string tokenCode);
    }

    /// <summary>
    /// Token code (the only one): "_" gives the executor's token, cancelled when it is disposed.
    /// The cancellation notifier is never awaited: in the game it shares one flag with the
    /// next-notifier, so waiting on it during a line would take the next label's signal.
    /// </summary>
    public class ScenarioTaskExecutor : ICancellationTokenDecoder, IDisposable
    {
        readonly INextNotifier nextNotifier;
        readonly CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

        public ScenarioTaskExecutor(INextNotifier nextNotifier, ICancellationNotifier cancellationNotifier)
        {
            this.nextNotifier = nextNotifier;
        }

        internal CancellationToken Token => cancellationTokenSource.Token;

        public CancellationToken Decode(string tokenCode)
        {
            if (tokenCode == "_") return cancellationTokenSource.Token;
            throw new ArgumentException($"unknown token code '{tokenCode}'");
        }

        public void Dispose() => cancellationTokenSource.Cancel();

        internal UniTask WaitNextAsync(CancellationToken stop) => Until(nextNotifier.NotifyNextAsync(stop), stop);

        internal UniTask ExecuteAsync(ScenarioCommand command, CancellationToken stop)
        {
            stop.ThrowIfCancellationRequested();
            object result = command.method.Invoke(command.target, BindingFlags.DoNotWrapExceptions, null, command.arguments, null);
            return result is UniTask task ? Until(task, stop) : UniTask.CompletedTask;
        }

        /// <summary>Completes with the task, or throws OperationCanceledException as soon as stop is cancelled.</summary>
        static async UniTask Until(UniTask task, CancellationToken stop)
        {
            var stopped = new Promise();
            using (stop.Register(() => stopped.TrySetCanceled(stop)))
                await UniTask.WhenAny(task, new UniTask(stopped));
        }
    }
}
