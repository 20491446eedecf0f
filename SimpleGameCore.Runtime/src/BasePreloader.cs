using System.Collections;
using SimpleGameCore.Runtime.Application;
using UnityEngine;

namespace SimpleGameCore.Runtime
{
    /// <summary>
    /// Boots the game on start: PreinitializeLoad, InitializeServices, PostInitializeLoad, then
    /// OnInitializeDone. It stays alive to carry the global coroutines and the state's updates.
    /// </summary>
    public abstract class BasePreloader : MonoBehaviour
    {
        private void Awake()
        {
            GameApplication.Boot(this);
        }

        private IEnumerator Start()
        {
            yield return PreinitializeLoad();
            InitializeServices();
            yield return PostInitializeLoad();
            OnInitializeDone();
        }

        private void Update()
        {
            GameApplication.UpdateState(Time.deltaTime);
        }

        protected abstract IEnumerator PreinitializeLoad();

        protected abstract void InitializeServices();

        protected abstract IEnumerator PostInitializeLoad();

        protected abstract void OnInitializeDone();
    }
}
