using System;

namespace Cognex.Designer.Core.Internal.Process
{
    /// <summary>
    /// Runs methods on the thread (or threads) that the dispatcher stands for.
    /// </summary>
    public interface IDispatcher
    {
        void BeginInvoke(Delegate method, params object[] args);

        object Invoke(Delegate method, params object[] args);
    }
}
