// Stand-in for UnityEngine.GameObject: components, active state, tags, hierarchy through its
// Transform, and the scene it lives in. Lifecycle calls go through Engine as Unity makes them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool activeSelfFlag = true;
        [NonSerialized] internal int scene;
        [NonSerialized] internal bool isAsset;
        [NonSerialized] internal int order;
        [NonSerialized] internal System.Threading.CancellationTokenSource destroyTokenSource;
        [NonSerialized] Transform transformComponent;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool rect)
        {
            this.name = name;
            tag = "Untagged";
            transformComponent = rect ? new RectTransform() : new Transform();
            transformComponent.gameObject = this;
            components.Add(transformComponent);
            Engine.Register(this);
        }

        public Transform transform => transformComponent;
        internal void ReplaceTransform(Transform t) { components[0] = t; transformComponent = t; t.gameObject = this; }

        /// <summary>
        /// Any string is accepted as a tag here; Unity throws for a tag that is not defined in its
        /// tag list, both when setting it and when passing it to FindGameObjectsWithTag.
        /// </summary>
        public string tag { get; set; }
        public bool CompareTag(string tag) => this.tag == tag;

        public bool activeSelf => activeSelfFlag;

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || isAsset) return false;
                for (var t = transform; t != null; t = t.parent)
                    if (!t.gameObject.activeSelfFlag) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value) return;
            bool wasActive = activeInHierarchy;
            activeSelfFlag = value;
            bool isActive = activeInHierarchy;
            if (wasActive && !isActive) Engine.Deactivate(this);
            else if (!wasActive && isActive) Engine.Activate(this);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.LiveObjects().Where(g => g.activeInHierarchy && g.tag == tag).ToArray();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            if (type == typeof(RectTransform))
            {
                var rect = new RectTransform();
                rect.CopyFrom(transform);
                ReplaceTransform(rect);
                return rect;
            }
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            Engine.ComponentAdded(c);
            return c;
        }

        public T GetComponent<T>() => (T)(object)components.FirstOrDefault(c => c is T && !c.destroyed);
        public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
        public T[] GetComponents<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();

        public bool TryGetComponent<T>(out T component)
        {
            component = GetComponent<T>();
            return component != null;
        }

        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>(false).FirstOrDefault();
        public T GetComponentInChildren<T>(bool includeInactive) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var result = new List<T>();
            Collect(this, includeInactive, result);
            return result.ToArray();
        }

        static void Collect<T>(GameObject go, bool includeInactive, List<T> result)
        {
            // Only activeSelf is checked, so when an ancestor of the starting object is inactive
            // its components are still collected with includeInactive false; Unity returns
            // components only from objects that are active in the hierarchy.
            if (!includeInactive && !go.activeSelfFlag) return;
            result.AddRange(go.GetComponents<T>());
            foreach (var child in go.transform.children.ToArray())
                Collect(child.gameObject, includeInactive, result);
        }

        internal IEnumerable<GameObject> SelfAndDescendants()
        {
            yield return this;
            foreach (var child in transform.children.ToArray())
                foreach (var g in child.gameObject.SelfAndDescendants())
                    yield return g;
        }

        internal void MoveToPersistentScene()
        {
            foreach (var g in SelfAndDescendants()) g.scene = Engine.PersistentScene;
        }

        internal System.Threading.CancellationToken DestroyToken
        {
            get
            {
                destroyTokenSource ??= new System.Threading.CancellationTokenSource();
                if (destroyed) destroyTokenSource.Cancel();
                return destroyTokenSource.Token;
            }
        }
    }
}
