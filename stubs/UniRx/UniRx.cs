// Stand-in for UniRx: the few types the scripts name, handing the work on to System.Reactive
// (Subscribe comes from System.ObservableExtensions there), plus AddTo(Component), which disposes
// when the component's GameObject is destroyed.
using System;
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace UniRx
{
    public struct Unit
    {
        public static Unit Default => default;
    }

    public sealed class Subject<T> : IObservable<T>, IDisposable
    {
        readonly System.Reactive.Subjects.Subject<T> inner = new System.Reactive.Subjects.Subject<T>();

        public void OnNext(T value) => inner.OnNext(value);
        public void OnCompleted() => inner.OnCompleted();
        public IDisposable Subscribe(IObserver<T> observer) => inner.Subscribe(observer);
        public void Dispose() => inner.Dispose();
    }

    public static class DisposableExtensions
    {
        public static T AddTo<T>(this T disposable, Component component) where T : IDisposable
        {
            component.gameObject.GetCancellationTokenOnDestroy().Register(disposable.Dispose);
            return disposable;
        }
    }
}
