// Stand-in for Cinemachine (not Cinemachine itself): the brain and virtual camera keep their
// settings; nothing moves a camera.
using UnityEngine;

namespace Cinemachine
{
    public class CinemachineBrain : MonoBehaviour { }

    public class CinemachineVirtualCamera : MonoBehaviour
    {
        public Transform Follow, LookAt;
    }
}
