using UnityEngine;

namespace Assets.GameLogic.Controllers
{
    /// <summary>
    /// A parallax layer: it moves from its start position by the camera's travel times its rate.
    /// </summary>
    public class ParalaxLayer : MonoBehaviour
    {
        [SerializeField] private float _rate;

        private Vector3 _startPosition;

        private void Start()
        {
            _startPosition = transform.position;
        }

        public void SetDelta(Vector3 delta)
        {
            transform.position = _startPosition + delta * _rate;
        }
    }
}
