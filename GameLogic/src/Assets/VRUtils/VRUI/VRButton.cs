using UnityEngine;
using UnityEngine.Events;

namespace Assets.VRUtils.VRUI
{
    /// <summary>
    /// A button for the VR pointer, which raises OnVrClick when it clicks the button.
    /// </summary>
    public class VRButton : MonoBehaviour
    {
        [SerializeField] private UnityEvent _onVrClick;

        public UnityEvent OnVrClick
        {
            get { return _onVrClick; }
        }
    }
}
