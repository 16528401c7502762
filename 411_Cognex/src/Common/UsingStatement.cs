using System;

namespace Cognex.Common
{
    /// <summary>
    /// Runs an action when it is disposed, so that a "using" block can undo what its start did.
    /// The action runs once, however often Dispose is called.
    /// </summary>
    public class UsingStatement : IDisposable
    {
        private Action mDisposeAction;

        public UsingStatement(Action disposeAction)
        {
            if (disposeAction == null)
            {
                throw new ArgumentNullException("disposeAction");
            }
            mDisposeAction = disposeAction;
        }

        public void Dispose()
        {
            var action = mDisposeAction;
            mDisposeAction = null;
            action?.Invoke();
        }
    }
}
