using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Cognex.Common
{
    /// <summary>
    /// A counter raised for the length of a using block: Increment returns a scope that lowers it
    /// again when disposed. Callers test IsZero to skip work that their own changes would set off.
    /// With stack tracing, the stack of each open scope is kept for debugging.
    /// </summary>
    public sealed class ScopedCounter
    {
        private readonly bool mStackTracing;
        private readonly List<StackTrace> mOpenScopes = new List<StackTrace>();
        private int mCount;

        public ScopedCounter()
            : this(false)
        {
        }

        public ScopedCounter(bool stackTracing)
        {
            mStackTracing = stackTracing;
        }

        public bool IsZero
        {
            get { return Volatile.Read(ref mCount) == 0; }
        }

        public bool IsNonZero
        {
            get { return !IsZero; }
        }

        public int Count
        {
            get { return Volatile.Read(ref mCount); }
        }

        public IDisposable Increment()
        {
            Interlocked.Increment(ref mCount);
            StackTrace trace = null;
            if (mStackTracing)
            {
                trace = new StackTrace(1, false);
                lock (mOpenScopes)
                    mOpenScopes.Add(trace);
            }
            return new Scope(this, trace);
        }

        private void Decrement(StackTrace trace)
        {
            if (trace != null)
            {
                lock (mOpenScopes)
                    mOpenScopes.Remove(trace);
            }
            Interlocked.Decrement(ref mCount);
        }

        private sealed class Scope : IDisposable
        {
            private ScopedCounter mOwner;
            private readonly StackTrace mTrace;

            public Scope(ScopedCounter owner, StackTrace trace)
            {
                mOwner = owner;
                mTrace = trace;
            }

            public void Dispose()
            {
                // A scope lowers the counter once, however often it is disposed.
                ScopedCounter owner = Interlocked.Exchange(ref mOwner, null);
                if (owner != null)
                    owner.Decrement(mTrace);
            }
        }
    }
}
