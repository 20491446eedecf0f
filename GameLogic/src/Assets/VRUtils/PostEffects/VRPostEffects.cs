using UnityEngine;

namespace Assets.VRUtils.PostEffects
{
    /// <summary>
    /// The head camera's post effects; the game calls none of its members.
    /// </summary>
    public class VRPostEffects : MonoBehaviour
    {
    }
}
