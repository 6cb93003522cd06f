// Stand-in for DOTween Pro's DOTweenPath component: only its list of waypoints, which the
// scripts read to build their own path tweens.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public class DOTweenPath : MonoBehaviour
    {
        public List<Vector3> wps = new List<Vector3>();
    }
}
