using System;
using System.Composition;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.IDE.Internal
{
    /// <summary>
    /// The IDE's log: the application's logger hands it each message (see the NLog targets that
    /// delegate to it), and the main window shows the last one in its status bar.
    /// </summary>
    [Export]
    [Shared]
    public class LogTarget
    {
        private readonly object syncLock = new object();
        private IConsoleMessage lastItem;

        /// <summary>Raised after a message is written, on the writer's thread.</summary>
        public event EventHandler ItemAdded;

        /// <summary>The message written last; null before the first.</summary>
        public IConsoleMessage LastItem
        {
            get
            {
                lock (syncLock)
                {
                    return lastItem;
                }
            }
        }

        public void Write(IConsoleMessage message)
        {
            lock (syncLock)
            {
                lastItem = message;
            }

            ItemAdded?.Invoke(this, EventArgs.Empty);
        }
    }
}
