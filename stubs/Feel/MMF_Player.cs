// Stand-in for Feel's feedback player (MoreMountains.Feedbacks.MMF_Player): it only keeps whether
// it is playing and how often it was played.
using System;
using UnityEngine;

namespace MoreMountains.Feedbacks
{
    public class MMF_Player : MonoBehaviour
    {
        [field: NonSerialized] public bool IsPlaying { get; private set; }

        /// <summary>Stand-in only: how many times PlayFeedbacks was called (for the host's show).</summary>
        [NonSerialized] public int PlayCount;

        public void PlayFeedbacks()
        {
            IsPlaying = true;
            PlayCount++;
        }

        public void StopFeedbacks() => IsPlaying = false;
    }
}
