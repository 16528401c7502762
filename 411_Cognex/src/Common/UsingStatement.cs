using System;

namespace Cognex.Common
{
    /// <summary>
    /// Runs an action when it is disposed, so that a "using" block can undo what its start did.
    /// The action runs on every Dispose, so one instance can be handed out for many scopes.
    /// </summary>
    public class UsingStatement : IDisposable
    {
        private readonly Action mDisposeAction;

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
            mDisposeAction();
        }
    }
}
