// Stands in for the events of an object's animation clips: when the Animator on the object is given
// a trigger, the method the clip's event names is called on the object after the clip time, as the
// playing clip would call it. No animation runs.
using System.Collections.Generic;
using UnityEngine;

namespace Host
{
    public class AnimationEvents : MonoBehaviour
    {
        readonly List<(string trigger, float time, string method)> events = new List<(string, float, string)>();
        readonly List<(float at, string method)> pending = new List<(float, string)>();
        int seen;

        /// <summary>After the trigger, calls the method on this object once the clip has played for the given seconds.</summary>
        public AnimationEvents On(string trigger, float time, string method)
        {
            events.Add((trigger, time, method));
            return this;
        }

        void Update()
        {
            var triggers = GetComponent<Animator>().Triggers;
            for (; seen < triggers.Count; seen++)
                foreach (var e in events)
                    if (e.trigger == triggers[seen]) pending.Add((Time.time + e.time, e.method));
            foreach (var due in pending.FindAll(p => p.at <= Time.time + 1e-4f))
            {
                pending.Remove(due);
                Engine.SendMessage(gameObject, due.method, null);
            }
        }
    }
}
