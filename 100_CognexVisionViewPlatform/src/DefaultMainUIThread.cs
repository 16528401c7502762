using System.Threading;
using Cognex.Telvaren.Platform;

namespace Cognex.VisionView.Platform
{
    /// <summary>
    /// Default Main UI Thread sets the MainThread name to "Main"
    /// </summary>
    public sealed class DefaultMainUIThread : IMainUIThread
    {
        /// <summary>
        /// Name of the Main Thread
        /// </summary>
        public string Name { get { return "Main"; } }
        
        /// <summary>
        /// The Synchronization Context
        /// </summary>
        public SynchronizationContext SyncContext { get; private set; }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public DefaultMainUIThread()
        {
            // The constructor names the thread it runs on, so it has to be created on the main UI
            // thread.
            System.Threading.Thread.CurrentThread.Name = Name;
        }

        /// <summary>
        /// Set the SyncronizationContext
        /// </summary>
        /// <param name="syncContext">The synchronization context of the main thread.</param>
        public void SetSyncContext(SynchronizationContext syncContext)
        {
            // Stays null until this is called.
            SyncContext = syncContext;
        }
    }
}
