using System;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
    /// <summary>
    /// Base implementation for reference counted objects
    /// </summary>
    public class TelvarenReferenceCountBase : ITelvarenReferenceCount
    {
        /// <summary>
        /// The count starts at zero, so a new object is expected to be wrapped by a handle (or
        /// given AddReference) before its first Dispose; a Dispose with no prior reference takes
        /// the count to -1 and still runs Dispose(true).
        /// </summary>
        private int _referenceCount = 0;

        int ITelvarenReferenceCount.AddReference()
        {
            // Plain increment with no locking, so reference counting is only consistent when all
            // AddReference and Dispose calls come from one thread.
            return (_referenceCount = _referenceCount + 1);
        }

        #region IDisposable Members

        /// <summary>
        /// Dispose - Decrement Reference Counter and call Dispose(bool) if 
        /// reference counter reaches 0.
        /// </summary>
        public void Dispose()
        {
            // Each Dispose releases one reference; the count is not clamped, so extra calls drive
            // it negative.
            _referenceCount--;

            // Uses "< 1" rather than "== 0", so every Dispose at or below zero calls Dispose(true)
            // again; overrides should tolerate being called more than once.
            if (_referenceCount < 1)
            {
                // protect our Dispose routine
                Dispose(true);
            }
        }

        #endregion IDisposable Members

        /// <summary>
        /// Called by <see cref="Dispose"/> when the reference count reaches 0.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
