// Stand-in for the engine's standard-assets camera follow: keeps its camera behind and above the target, looking at it.
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class SmoothFollow : MonoBehaviour
    {
        public Transform target;
        public float distance = 10f;
        public float height = 5f;

        void LateUpdate()
        {
            if (!target) return;
            // Behind along the target's heading (its turn around y), then raised by height.
            Vector3 behind = Quaternion.Euler(0f, target.eulerAngles.y, 0f) * Vector3.forward * distance;
            Vector3 p = target.position - behind;
            p.y = target.position.y + height;
            transform.position = p;
            transform.LookAt(target);
        }
    }
}
