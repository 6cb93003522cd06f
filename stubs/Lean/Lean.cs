// Stand-in for Lean GUI (Lean.Gui), Lean GUI Shapes and Lean Transition (Lean.Transition), as the
// scripts use them: a button whose OnClick the host invokes for a click, a toggle with a readable
// state, a polygon graphic holding its points, and a transition player that only records Begin.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Lean.Gui
{
    public class LeanButton : Selectable
    {
        [SerializeField] UnityEvent onClick = new UnityEvent();

        /// <summary>Invoked for a click (by the host).</summary>
        public UnityEvent OnClick => onClick;
    }

    public class LeanToggle : MonoBehaviour
    {
        [SerializeField] bool on;

        /// <summary>Whether the toggle is on (set by TurnOn/TurnOff).</summary>
        public bool On => on;

        public void TurnOn() => on = true;
        public void TurnOff() => on = false;
    }

    public class LeanPolygon : MaskableGraphic
    {
        [SerializeField] List<Vector4> points = new List<Vector4>();

        /// <summary>Corners: x,y pixel offset from the anchor z,w (0..1).</summary>
        public List<Vector4> Points => points;
    }
}

namespace Lean.Transition
{
    [Serializable]
    public class LeanPlayer
    {
        /// <summary>Stand-in only: how many times Begin was called (nothing is animated).</summary>
        [NonSerialized] public int BeginCount;

        public void Begin() => BeginCount++;
    }
}
