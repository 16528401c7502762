using System;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.Launcher.Controls.Helpers
{
    /// <summary>
    /// Holds elapsed whole seconds, given to the constructor.
    /// </summary>
    public class ClosingEventArgs : EventArgs
    {
        /// <summary>The seconds left, as ProcessHandler counts them down.</summary>
        public ClosingEventArgs(int ellapsedSeconds)
        {
            EllapsedSeconds = ellapsedSeconds;
        }

        /// <summary>Gets the ellapsed seconds.</summary>
        public int EllapsedSeconds
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }
    }
}
