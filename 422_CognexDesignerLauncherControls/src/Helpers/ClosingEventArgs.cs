using System;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.Launcher.Controls.Helpers
{
    /// <summary>
    /// Holds elapsed whole seconds; the setter is private, so the value stays at zero for any
    /// instance built here.
    /// </summary>
    public class ClosingEventArgs : EventArgs
    {
        /// <summary>Gets the ellapsed seconds.</summary>
        public int EllapsedSeconds
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }
    }
}
