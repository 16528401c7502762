using System;

namespace Cognex.Designer.Editor.Modes
{
    /// <summary>
    /// Carries the development environment mode that is now in force and the one before it.
    /// </summary>
    public class DevEnvModeChangedEventArgs : EventArgs
    {
        public DevEnvModeChangedEventArgs(DevEnvMode mode, DevEnvMode lastMode)
        {
            this.Mode = mode;
            this.LastMode = lastMode;
        }

        /// <summary>Gets the mode now in force.</summary>
        public DevEnvMode Mode { get; }

        /// <summary>Gets the mode before the change.</summary>
        public DevEnvMode LastMode { get; }
    }
}
