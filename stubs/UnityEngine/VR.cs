// Stand-in for the Unity engine (UnityEngine.VR): a plain replacement; the host sets the head's
// rotation.
namespace UnityEngine.VR
{
    public enum VRNode
    {
        Head
    }

    public static class VRSettings
    {
        public static bool enabled { get; set; }
    }

    public static class InputTracking
    {
        internal static Quaternion Head = Quaternion.identity;

        public static Quaternion GetLocalRotation(VRNode node) => Head;
    }
}
