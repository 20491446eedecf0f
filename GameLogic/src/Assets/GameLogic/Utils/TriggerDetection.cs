/*
 * Trigger counterpart of the collision forwarder. Unity's enter, exit and stay trigger callbacks
 * are passed on, with the other Collider, to serialized TriggerEvents exposed through read-only
 * properties.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Assets.GameLogic.Utils
{
    [System.Serializable]
    public class TriggerEvent : UnityEvent<Collider>
    {
    }
    
    public class TriggeringDetection :MonoBehaviour
    {
        [SerializeField] private TriggerEvent _onTriggerEnterEvent;
        [SerializeField] private TriggerEvent _onTriggerExitEvent;
        [SerializeField] private TriggerEvent _onTriggerStayEvent;

        public TriggerEvent OnTriggerEnterEvent
        {
            get { return _onTriggerEnterEvent; }
        }

        public TriggerEvent OnTriggerExitEvent
        {
            get { return _onTriggerExitEvent; }
        }

        public TriggerEvent OnTriggerStayEvent
        {
            get { return _onTriggerStayEvent; }
        }

        private void OnTriggerEnter(Collider other)
        {
            _onTriggerEnterEvent.Invoke(other);
        }

        private void OnTriggerExit(Collider other)
        {
            _onTriggerExitEvent.Invoke(other);
        }

        /// <summary>
        /// Unity calls this on every physics step while the other collider stays inside the
        /// trigger, so listeners on this event run repeatedly.
        /// </summary>
        private void OnTriggerStay(Collider other)
        {
            _onTriggerStayEvent.Invoke(other);
        }
    }      
}
