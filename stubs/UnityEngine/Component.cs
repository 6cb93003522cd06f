// Stand-in for UnityEngine.Component, Behaviour, MonoBehaviour and ScriptableObject. Message
// methods (Awake, Start, Update, ...) are found by name and called by Engine.
using System;
using System.Collections;
using System.Threading;

namespace UnityEngine
{
    public class Component : Object
    {
        [NonSerialized] internal GameObject owner;

        public GameObject gameObject { get => owner; internal set => owner = value; }
        public Transform transform => owner.transform;
        public override string name { get => owner.name; set => owner.name = value; }
        public string tag { get => owner.tag; set => owner.tag = value; }

        public bool CompareTag(string tag) => owner.CompareTag(tag);
        public T GetComponent<T>() => owner.GetComponent<T>();
        public T[] GetComponents<T>() => owner.GetComponents<T>();
        public T GetComponentInChildren<T>() => owner.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => owner.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => owner.GetComponentsInChildren<T>(includeInactive);
        public bool TryGetComponent<T>(out T component) => owner.TryGetComponent(out component);
    }

    public class Behaviour : Component
    {
        [NonSerialized] internal bool enabledFlag = true;

        public bool enabled
        {
            get => enabledFlag;
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                Engine.EnabledChanged(this);
            }
        }

        public bool isActiveAndEnabled => enabledFlag && owner != null && owner.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken;
        [NonSerialized] internal bool started;
        [NonSerialized] internal bool enableCalled;
        [NonSerialized] internal int order;
        [NonSerialized] CancellationTokenSource destroySource;

        public CancellationToken destroyCancellationToken
        {
            get
            {
                destroySource ??= new CancellationTokenSource();
                if (destroyed) destroySource.Cancel();
                return destroySource.Token;
            }
        }

        internal void CancelDestroyToken() => destroySource?.Cancel();

        /// <summary>
        /// There is no check that the object is active; Unity logs an error and starts nothing when
        /// the GameObject is inactive.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            var asset = (T)Activator.CreateInstance(typeof(T), true);
            asset.name = typeof(T).Name;
            return asset;
        }
    }
}
