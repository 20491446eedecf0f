/*
 * Base for gameplay sub-states. It keeps the GamePlayState passed to its constructor, and
 * subclasses implement entering, a per-frame update that takes a time step, and exiting.
 */
namespace Assets.GameLogic.States.GamePlay
{
    public abstract class BaseGamePlaySubState
    {
        private readonly GamePlayState _gameplayState;
        
        public abstract void EnterSubState();
        public abstract void UpdateSubState(float deltaTime);
        public abstract void ExitSubState();

        protected BaseGamePlaySubState(GamePlayState gameplayState)
        {
            _gameplayState = gameplayState;
        }

        public GamePlayState GameplayState
        {
            get { return _gameplayState; }
        }
    }
}
