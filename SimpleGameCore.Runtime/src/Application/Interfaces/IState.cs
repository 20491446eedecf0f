namespace SimpleGameCore.Runtime.Application.Interfaces
{
    /// <summary>
    /// A state of the game: GameApplication.SetState exits the current one and enters the next.
    /// </summary>
    public interface IState
    {
        void EnterState();
        void ExitState();
    }
}
