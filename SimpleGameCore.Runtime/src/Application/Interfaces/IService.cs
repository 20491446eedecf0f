namespace SimpleGameCore.Runtime.Application.Interfaces
{
    /// <summary>
    /// A service that GameApplication creates, initializes, keeps and disposes.
    /// </summary>
    public interface IService
    {
        void Initialize();
        void Dispose();
        bool IsInitialized { get; }
        bool IsDisposed { get; }
    }
}
