using System.Threading;
using Cognex.Telvaren.Platform;

namespace Cognex.VisionView.Platform
{
    /// <summary>
    /// The concrete class for IMainUIThread.
    /// </summary>
    public sealed class DefaultMainUIThread : IMainUIThread
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultMainUIThread"/> class.
        /// </summary>
        public DefaultMainUIThread()
        {
            // Names the thread that constructs this object, so it must be created on the UI thread
            // itself.
            Thread.CurrentThread.Name = Name;
        }

        #region IMainUIThread Members

        /// <summary>
        /// Gets the name.
        /// </summary>
        public string Name
        {
            // Always the same fixed name, which the constructor also assigns to the creating
            // thread.
            get { return "Main"; }
        }

        /// <summary>
        /// Gets the synchronization context.
        /// </summary>
        public MySynchronizationContext SyncContext { get; private set; }

        /// <summary>
        /// Sets the synchronization context.
        /// </summary>
        /// <param name="syncContext">The synchronization context.</param>
        public void SetSyncContext(MySynchronizationContext syncContext)
        {
            // Stays null until this is called; nothing here sets it at construction.
            SyncContext = syncContext;
        }

        #endregion
    }
}
