/*
 * Reports the headset's current rotation, as Unity's VR input tracking reads it, in one static
 * call.
 */
using UnityEngine;
using UnityEngine.VR;

namespace Assets.VRUtils
{
    /// <summary>
    /// The headset's tracked rotation.
    /// </summary>
    public static class VRHeadTracking
    {
        public static Quaternion GetLocalRotation()
        {
            // The rotation is relative to the tracking space, not the world; it is identity until
            // a head rotation is set.
            return InputTracking.GetLocalRotation(VRNode.Head);
        }
    }
}
