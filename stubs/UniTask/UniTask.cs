// Small working replacement of Cysharp UniTask (Cysharp.Threading.Tasks): awaitable UniTask,
// UniTask<T> and UniTaskVoid with their async method builders, and the waits the scripts use.
// Every wait completes inside Engine's frame loop, in game time; nothing runs on other threads.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading;
using UnityEngine;

namespace Cysharp.Threading.Tasks
{
    /// <summary>
    /// The stub offers only Update and FixedUpdate. UniTask's PlayerLoopTiming also names other
    /// points of the player loop, such as Initialization, PreLateUpdate and PostLateUpdate, so code
    /// here can ask only for these two.
    /// </summary>
    public enum PlayerLoopTiming { Update, FixedUpdate }

    internal enum UniTaskStatus { Pending, Succeeded, Faulted, Canceled }

    /// <summary>The completion state a UniTask waits on.</summary>
    internal class Promise
    {
        /// <summary>
        /// Continuations are kept in a list, so one task may be awaited, or forgotten and awaited,
        /// by several callers at once. UniTask itself allows each task to be awaited only once.
        /// </summary>
        List<Action> continuations;
        ExceptionDispatchInfo error;
        public UniTaskStatus Status { get; private set; }
        public bool IsCompleted => Status != UniTaskStatus.Pending;

        public bool TrySetResult() => Finish(UniTaskStatus.Succeeded, null);

        public bool TrySetException(Exception e) =>
            Finish(e is OperationCanceledException ? UniTaskStatus.Canceled : UniTaskStatus.Faulted, ExceptionDispatchInfo.Capture(e));

        public bool TrySetCanceled(CancellationToken token = default) =>
            Finish(UniTaskStatus.Canceled, ExceptionDispatchInfo.Capture(new OperationCanceledException(token)));

        bool Finish(UniTaskStatus status, ExceptionDispatchInfo e)
        {
            if (IsCompleted) return false;
            Status = status;
            error = e;
            var list = continuations;
            continuations = null;
            if (list != null) foreach (var k in list) k();
            return true;
        }

        public void OnCompleted(Action continuation)
        {
            if (IsCompleted) continuation();
            else (continuations ??= new List<Action>()).Add(continuation);
        }

        public void ThrowIfFailed() => error?.Throw();
        public Exception Exception => error?.SourceException;
    }

    internal sealed class Promise<T> : Promise
    {
        public T Result;

        public bool TrySetResult(T result)
        {
            if (IsCompleted) return false;
            Result = result;
            return TrySetResult();
        }
    }

    [AsyncMethodBuilder(typeof(AsyncUniTaskMethodBuilder))]
    public readonly struct UniTask
    {
        internal readonly Promise promise;

        internal UniTask(Promise promise) { this.promise = promise; }

        public Awaiter GetAwaiter() => new Awaiter(promise);

        public readonly struct Awaiter : ICriticalNotifyCompletion
        {
            readonly Promise promise;
            internal Awaiter(Promise promise) { this.promise = promise; }
            public bool IsCompleted => promise == null || promise.IsCompleted;
            public void GetResult() => promise?.ThrowIfFailed();
            public void OnCompleted(Action continuation) => promise.OnCompleted(continuation);
            public void UnsafeOnCompleted(Action continuation) => promise.OnCompleted(continuation);
        }

        public static UniTask CompletedTask => default;

        public static UniTask Delay(int millisecondsDelay, bool ignoreTimeScale = false, PlayerLoopTiming delayTiming = PlayerLoopTiming.Update, CancellationToken cancellationToken = default) =>
            Delay(TimeSpan.FromMilliseconds(millisecondsDelay), ignoreTimeScale, delayTiming, cancellationToken);

        /// <summary>
        /// In this stub, ignoreTimeScale is ignored and the delay is always counted in Time.time,
        /// so it stretches or shrinks with Time.timeScale. UniTask counts unscaled time when
        /// ignoreTimeScale is true.
        /// </summary>
        public static UniTask Delay(TimeSpan delay, bool ignoreTimeScale = false, PlayerLoopTiming delayTiming = PlayerLoopTiming.Update, CancellationToken cancellationToken = default)
        {
            float end = Time.time + (float)delay.TotalSeconds;
            return Wait(() => Time.time >= end - 1e-4f, delayTiming, cancellationToken);
        }

        public static YieldAwaitable Yield() => new YieldAwaitable(PlayerLoopTiming.Update);

        public static UniTask Yield(PlayerLoopTiming timing, CancellationToken cancellationToken = default)
        {
            int frame = Time.frameCount;
            return Wait(() => Time.frameCount > frame, timing, cancellationToken);
        }

        public static UniTask Yield(CancellationToken cancellationToken) => Yield(PlayerLoopTiming.Update, cancellationToken);

        public static UniTask WaitUntil(Func<bool> predicate, PlayerLoopTiming timing = PlayerLoopTiming.Update, CancellationToken cancellationToken = default) =>
            Wait(predicate, timing, cancellationToken);

        /// <summary>Checks the condition once per frame, at the given timing, from the next frame on.</summary>
        internal static UniTask Wait(Func<bool> done, PlayerLoopTiming timing, CancellationToken cancellationToken)
        {
            var p = new Promise();
            if (cancellationToken.IsCancellationRequested)
            {
                p.TrySetCanceled(cancellationToken);
                return new UniTask(p);
            }
            CancellationTokenRegistration registration = default;
            if (cancellationToken.CanBeCanceled)
                registration = cancellationToken.Register(() => p.TrySetCanceled(cancellationToken));
            var runners = timing == PlayerLoopTiming.FixedUpdate ? Engine.fixedUpdateRunners : Engine.updateRunners;
            runners.Add(() =>
            {
                if (p.IsCompleted) return false;
                bool finished;
                try { finished = done(); }
                catch (Exception e) { registration.Dispose(); p.TrySetException(e); return false; }
                if (!finished) return true;
                registration.Dispose();
                p.TrySetResult();
                return false;
            });
            return new UniTask(p);
        }

        public static UniTask WhenAll(params UniTask[] tasks)
        {
            var p = new Promise();
            int remaining = tasks.Length;
            if (remaining == 0) return default;
            foreach (var t in tasks)
            {
                var awaiter = t.GetAwaiter();
                Action onDone = () =>
                {
                    try { awaiter.GetResult(); }
                    catch (Exception e) { p.TrySetException(e); return; }
                    if (--remaining == 0) p.TrySetResult();
                };
                if (awaiter.IsCompleted) onDone();
                else awaiter.OnCompleted(onDone);
            }
            return new UniTask(p);
        }

        public static UniTask<int> WhenAny(params UniTask[] tasks)
        {
            var p = new Promise<int>();
            for (int i = 0; i < tasks.Length; i++)
            {
                int index = i;
                var awaiter = tasks[i].GetAwaiter();
                Action onDone = () =>
                {
                    try { awaiter.GetResult(); }
                    catch (Exception e) { p.TrySetException(e); return; }
                    p.TrySetResult(index);
                };
                if (awaiter.IsCompleted) onDone();
                else awaiter.OnCompleted(onDone);
            }
            return new UniTask<int>(p);
        }
    }

    [AsyncMethodBuilder(typeof(AsyncUniTaskMethodBuilder<>))]
    public readonly struct UniTask<T>
    {
        internal readonly Promise<T> promise;
        readonly T result;

        internal UniTask(Promise<T> promise) { this.promise = promise; result = default; }
        internal UniTask(T result) { promise = null; this.result = result; }

        public Awaiter GetAwaiter() => new Awaiter(this);

        public static implicit operator UniTask(UniTask<T> task) => new UniTask(task.promise);

        public readonly struct Awaiter : ICriticalNotifyCompletion
        {
            readonly UniTask<T> task;
            internal Awaiter(UniTask<T> task) { this.task = task; }
            public bool IsCompleted => task.promise == null || task.promise.IsCompleted;

            public T GetResult()
            {
                if (task.promise == null) return task.result;
                task.promise.ThrowIfFailed();
                return task.promise.Result;
            }

            public void OnCompleted(Action continuation) => task.promise.OnCompleted(continuation);
            public void UnsafeOnCompleted(Action continuation) => task.promise.OnCompleted(continuation);
        }
    }

    [AsyncMethodBuilder(typeof(AsyncUniTaskVoidMethodBuilder))]
    public readonly struct UniTaskVoid
    {
        public void Forget() { }
    }

    public readonly struct YieldAwaitable
    {
        readonly PlayerLoopTiming timing;
        internal YieldAwaitable(PlayerLoopTiming timing) { this.timing = timing; }

        public Awaiter GetAwaiter() => new Awaiter(timing);

        public readonly struct Awaiter : ICriticalNotifyCompletion
        {
            readonly PlayerLoopTiming timing;
            internal Awaiter(PlayerLoopTiming timing) { this.timing = timing; }
            public bool IsCompleted => false;
            public void GetResult() { }
            public void OnCompleted(Action continuation) => UniTask.Yield(timing).GetAwaiter().OnCompleted(continuation);
            public void UnsafeOnCompleted(Action continuation) => OnCompleted(continuation);
        }
    }

    public struct AsyncUniTaskMethodBuilder
    {
        Promise promise;
        bool completed;

        public static AsyncUniTaskMethodBuilder Create() => default;

        public UniTask Task
        {
            get
            {
                if (promise != null) return new UniTask(promise);
                if (completed) return default;
                promise = new Promise();
                return new UniTask(promise);
            }
        }

        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine => stateMachine.MoveNext();
        public void SetStateMachine(IAsyncStateMachine stateMachine) { }

        public void SetResult()
        {
            if (promise == null) completed = true;
            else promise.TrySetResult();
        }

        public void SetException(Exception exception)
        {
            promise ??= new Promise();
            promise.TrySetException(exception);
        }

        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion where TStateMachine : IAsyncStateMachine
        {
            promise ??= new Promise();
            IAsyncStateMachine boxed = stateMachine;
            awaiter.OnCompleted(boxed.MoveNext);
        }

        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion where TStateMachine : IAsyncStateMachine
        {
            promise ??= new Promise();
            IAsyncStateMachine boxed = stateMachine;
            awaiter.UnsafeOnCompleted(boxed.MoveNext);
        }
    }

    public struct AsyncUniTaskMethodBuilder<T>
    {
        Promise<T> promise;
        bool completed;
        T result;

        public static AsyncUniTaskMethodBuilder<T> Create() => default;

        public UniTask<T> Task
        {
            get
            {
                if (promise != null) return new UniTask<T>(promise);
                if (completed) return new UniTask<T>(result);
                promise = new Promise<T>();
                return new UniTask<T>(promise);
            }
        }

        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine => stateMachine.MoveNext();
        public void SetStateMachine(IAsyncStateMachine stateMachine) { }

        public void SetResult(T value)
        {
            if (promise == null) { completed = true; result = value; }
            else promise.TrySetResult(value);
        }

        public void SetException(Exception exception)
        {
            promise ??= new Promise<T>();
            promise.TrySetException(exception);
        }

        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion where TStateMachine : IAsyncStateMachine
        {
            promise ??= new Promise<T>();
            IAsyncStateMachine boxed = stateMachine;
            awaiter.OnCompleted(boxed.MoveNext);
        }

        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion where TStateMachine : IAsyncStateMachine
        {
            promise ??= new Promise<T>();
            IAsyncStateMachine boxed = stateMachine;
            awaiter.UnsafeOnCompleted(boxed.MoveNext);
        }
    }

    public struct AsyncUniTaskVoidMethodBuilder
    {
        public static AsyncUniTaskVoidMethodBuilder Create() => default;
        public UniTaskVoid Task => default;
        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine => stateMachine.MoveNext();
        public void SetStateMachine(IAsyncStateMachine stateMachine) { }
        public void SetResult() { }
        public void SetException(Exception exception) => UniTaskExtensions.Publish(exception);

        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion where TStateMachine : IAsyncStateMachine
        {
            IAsyncStateMachine boxed = stateMachine;
            awaiter.OnCompleted(boxed.MoveNext);
        }

        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion where TStateMachine : IAsyncStateMachine
        {
            IAsyncStateMachine boxed = stateMachine;
            awaiter.UnsafeOnCompleted(boxed.MoveNext);
        }
    }

    public static class UniTaskExtensions
    {
        /// <summary>An exception nobody awaits is logged; a cancellation is not.</summary>
        internal static void Publish(Exception e)
        {
            if (!(e is OperationCanceledException)) Debug.LogException(e);
        }

        public static void Forget(this UniTask task)
        {
            var p = task.promise;
            p?.OnCompleted(() => { if (p.Exception != null) Publish(p.Exception); });
        }

        public static void Forget<T>(this UniTask<T> task) => ((UniTask)task).Forget();

        public static CancellationToken GetCancellationTokenOnDestroy(this Component component) => component.gameObject.DestroyToken;

        public static CancellationToken GetCancellationTokenOnDestroy(this GameObject gameObject) => gameObject.DestroyToken;

        public static CancellationTokenRegistration AddTo(this IDisposable disposable, CancellationToken cancellationToken) =>
            cancellationToken.Register(disposable.Dispose);

        public static UniTask.Awaiter GetAwaiter(this AsyncOperation operation)
        {
            var p = new Promise();
            operation.completed += _ => p.TrySetResult();
            return new UniTask(p).GetAwaiter();
        }
    }
}
