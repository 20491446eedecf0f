// Stand-in for the Oculus SDK's OVRManager: the platform's quit prompt cannot be shown here, so it
// is logged.
using UnityEngine;

public static class OVRManager
{
    public static void PlatformUIConfirmQuit()
    {
        Debug.Log("Oculus platform UI: quit prompt shown");
    }
}
