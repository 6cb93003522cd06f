// Stand-in for Cinemachine 2 (namespace Cinemachine) as plain data: the virtual camera's Follow
// target and its transposer's damping, the brain and the confiner. Nothing moves the camera.
using System;
using UnityEngine;

namespace Cinemachine
{
    [Serializable]
    public class CinemachineTransposer
    {
        public float m_XDamping = 1f;
        public float m_YDamping = 1f;
    }

    public class CinemachineVirtualCamera : MonoBehaviour
    {
        [SerializeField] Transform follow;
        [SerializeField] CinemachineTransposer transposer = new CinemachineTransposer();

        public Transform Follow { get => follow; set => follow = value; }

        /// <summary>The camera's transposer, or null when T is another component type.</summary>
        public T GetCinemachineComponent<T>() where T : class => transposer as T;
    }

    public class CinemachineBrain : MonoBehaviour { }

    public class CinemachineConfiner : MonoBehaviour { }
}
