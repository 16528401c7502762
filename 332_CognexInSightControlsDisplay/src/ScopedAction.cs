using System;

namespace Cognex.Common
{
    /// <summary>
    /// A pair of actions run around a using block (written from its caller, the scripting console's
    /// redraw switch): Activate runs the first action and returns a scope whose Dispose runs the
    /// second. Nested scopes run the actions only for the outermost one.
    /// </summary>
    public sealed class ScopedAction
    {
        private readonly Action mEnter;
        private readonly Action mExit;
        private int mDepth;

        public ScopedAction(Action enter, Action exit)
        {
            mEnter = enter;
            mExit = exit;
        }

        public IDisposable Activate()
        {
            if (mDepth++ == 0 && mEnter != null)
                mEnter();
            return new Scope(this);
        }

        private void Deactivate()
        {
            if (--mDepth == 0 && mExit != null)
                mExit();
        }

        private sealed class Scope : IDisposable
        {
            private ScopedAction mOwner;

            public Scope(ScopedAction owner)
            {
                mOwner = owner;
            }

            public void Dispose()
            {
                if (mOwner != null)
                {
                    mOwner.Deactivate();
                    mOwner = null;
                }
            }
        }
    }
}
