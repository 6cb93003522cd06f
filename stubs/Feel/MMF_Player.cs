// Stand-in for Feel's feedback player (MoreMountains.Feedbacks.MMF_Player): it only keeps whether
// it is playing.
using System;
using UnityEngine;

namespace MoreMountains.Feedbacks
{
    public class MMF_Player : MonoBehaviour
    {
        [field: NonSerialized] public bool IsPlaying { get; private set; }

        public void PlayFeedbacks() => IsPlaying = true;
        public void StopFeedbacks() => IsPlaying = false;
    }
}
