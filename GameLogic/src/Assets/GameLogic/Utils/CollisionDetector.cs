/*
 * Re-raises Unity's collision callbacks for this object as serialized UnityEvents. Listeners can
 * be wired in the inspector or through the read-only properties. Each callback passes the
 * Collision straight through to the matching event.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace Assets.GameLogic.Utils
{
    /// <summary>
    /// Unity needs a concrete, Serializable subclass to serialize an event with a Collision
    /// argument and show it in the inspector.
    /// </summary>
    [Serializable]
    public class CollisionEvent: UnityEvent<Collision>
    {
    }
    
    public class CollisionDetector: MonoBehaviour
    {
        [SerializeField] private CollisionEvent _onCollisionEnterEvent;
        [SerializeField] private CollisionEvent _onCollisionStayEvent;
        [SerializeField] private CollisionEvent _onCollisionExitEvent;

        public CollisionEvent OnCollisionEnterEvent
        {
            get { return _onCollisionEnterEvent; }
        }

        public CollisionEvent OnCollisionStayEvent
        {
            get { return _onCollisionStayEvent; }
        }

        public CollisionEvent OnCollisionExitEvent
        {
            get { return _onCollisionExitEvent; }
        }

        private void OnCollisionEnter(Collision col)
        {
            _onCollisionEnterEvent.Invoke(col);
        }

        private void OnCollisionStay(Collision col)
        {
            _onCollisionStayEvent.Invoke(col);
        }

        private void OnCollisionExit(Collision col)
        {
            _onCollisionExitEvent.Invoke(col);
        }
    }
}
