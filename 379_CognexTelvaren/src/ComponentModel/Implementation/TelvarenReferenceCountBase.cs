namespace Cognex.Telvaren.ComponentModel.Implementation
{
    using System;

    /// <summary>
    /// Implements a simple ITelvarenReferenceCount operational scheme.
    /// </summary>
    public class TelvarenReferenceCountBase : ITelvarenReferenceCount, IDisposable
    {
        int _referenceCount = 0;

        int ITelvarenReferenceCount.AddReference()
        {
            // Not thread-safe: the increment is not atomic.
            return ++_referenceCount;
        }

        /// <summary>
        /// Implements <see cref="IDisposable.Dispose"/> based on this class's reference counting.
        /// </summary>
        public void Dispose()
        {
            // Each Dispose undoes one AddReference. Disposing an instance that was never
            // referenced drops the count to -1 and still disposes it, and later calls run
            // Dispose(true) again.
            _referenceCount--;

            if (_referenceCount < 1)
                Dispose(true);
        }

        /// <summary>
        /// Implements IDisposable
        /// <see cref="G:IDisposable.Dispose"/>
        /// </summary>
        /// <param name="disposing">Whether managed resources are being released.</param>
        protected virtual void Dispose(bool disposing) { }
    }
}
