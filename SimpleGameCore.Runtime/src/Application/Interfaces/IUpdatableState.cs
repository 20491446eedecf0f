namespace SimpleGameCore.Runtime.Application.Interfaces
{
    /// <summary>
    /// A state that is updated each frame while it is the current one.
    /// </summary>
    public interface IUpdatableState
    {
        void UpdateState(float deltaTime);
    }
}
