using System;

namespace Cognex.Dependency
{
    /// <summary>
    /// A dependency injection class representing a message loop.
    /// </summary>
public interface IDispatcher
{
    /// <summary>
    /// Returns true when the caller is already on the dispatcher's thread, so the action can run
    /// directly without Invoke or BeginInvoke.
    /// </summary>
    bool CheckAccess();

    /// <summary>
    /// Asynchronously runs the specified action.
    /// </summary>
    void BeginInvoke(Action action);

    /// <summary>
    /// Synchronously runs the specified action.
    /// </summary>
    void Invoke(Action action);
}
}
