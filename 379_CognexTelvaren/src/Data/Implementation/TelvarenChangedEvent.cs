using System;

namespace Cognex.Telvaren.Data.Implementation
{
    /// <summary>
    /// Base class for component events that support batching changes
    /// </summary>
    public abstract class TelvarenChangedEvent
    {
        /// <summary>
        /// Raised the value of a property in the event has changed
        /// </summary>
        public event EventHandler Changed;

        private int _updateCount = 0;
        private bool _changedDuringUpdate = false;
        /// <summary>
        /// Blocks reentry when a Changed handler causes another change; that nested change is lost,
        /// not queued.
        /// </summary>
        private bool changing;

        /// <summary>
        /// Called by subclasses when the component data has changed.
        /// When EndUpdate is called, OnChanged will be called again if there was at least one call to OnChanged since BeginUpdate.
        /// </summary>
        protected virtual void OnChanged()
        {
            if (changing)
                return;

            changing = true;
            try
            {
                if (_updateCount > 0)
                    _changedDuringUpdate = true;
                else
                {
                    if (Changed != null)
                        Changed(this, EventArgs.Empty);
                }
            }
            finally
            {
                changing = false;
            }
        }

        /// <summary>
        /// Delays the execution of the 'Changed' event until 'EndUpdate' is called
        /// There is a counter to make sure BeginUpdate / EndUpdate calls always match up.
        /// </summary>
        public void BeginUpdate()
        {
            _updateCount++;
        }

        /// <summary>
        /// Ends a delay of the 'Changed' event started by 'BeginUpdate'.
        /// </summary>
        /// <exception cref="InvalidOperationException">EndUpdate was called more often than BeginUpdate</exception>
        public void EndUpdate()
        {
            // A nested Begin/End pair sends at most one Changed, and only after the outermost
            // EndUpdate.
            if (_updateCount < 1)
                throw new InvalidOperationException("TelvarenTable.EndUpdate called too many times");

            _updateCount--;
            if ((_updateCount == 0) && _changedDuringUpdate)
            {
                // Cleared before OnChanged so that a handler that starts a new batch begins with a
                // clean flag.
                _changedDuringUpdate = false;
                OnChanged();
            }
        }

    }
}
