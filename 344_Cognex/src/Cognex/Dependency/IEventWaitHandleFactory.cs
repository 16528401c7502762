using System.Threading;

namespace Cognex.Dependency
{
    /// <summary>
    ///     Dependency injected class for creating custom EventWaitHandles.
    /// </summary>
    public interface IEventWaitHandleFactory
    {
        /// <summary>
        /// Create method - passes the three parameters to a constructor of an EventWaitHandle.
        /// </summary>
        IEventWaitHandle Create(bool initialState, EventResetMode mode, string name);
    }
}
