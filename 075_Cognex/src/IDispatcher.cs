using System;
using System.Diagnostics.CodeAnalysis;

public interface IDispatcher
{
    /// <summary>
    /// Returns whether the calling thread may act directly; otherwise the work goes through
    /// BeginInvoke.
    /// </summary>
    bool CheckAccess();
    void BeginInvoke(Action action);

    /// <summary>
    /// Runs the action on the dispatcher's thread and returns once it has run (243's AppContentViewModel.Remove).
    /// </summary>
    void Invoke(Action action);
}
