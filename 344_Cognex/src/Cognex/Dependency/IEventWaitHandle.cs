namespace Cognex.Dependency
{
    /// <summary>
    ///     Dependency-injected class equivalent to EventWaitHandle
    /// </summary>
    public interface IEventWaitHandle
    {
        /// <summary>
        /// Returns false if the timeout in milliseconds elapses before the handle is signaled.
        /// </summary>
        bool WaitOne(int timeout);
    }
}
