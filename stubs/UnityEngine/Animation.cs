// Stand-in for Animator: no animation runs; the triggers set and the bool parameters are recorded
// so the host can show them.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly List<string> triggers = new List<string>();
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetTrigger(string name) => triggers.Add(name);
        public void SetBool(string name, bool value) => bools[name] = value;

        /// <summary>Stand-in only: every trigger set so far, oldest first.</summary>
        public IReadOnlyList<string> Triggers => triggers;

        /// <summary>Stand-in only: the bool parameters set so far.</summary>
        public IReadOnlyDictionary<string, bool> Bools => bools;
    }
}
