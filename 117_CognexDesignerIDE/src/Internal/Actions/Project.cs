using System;

namespace Cognex.Designer.IDE.Internal.Actions
{
    /// <summary>
    /// The project's test mode as the IDE's menus see it: whether it is on, and events when it
    /// goes on or off, so menu items can enable and show themselves for it.
    /// </summary>
    public static class Project
    {
        /// <summary>True while the project runs in test mode.</summary>
        public static bool TestModeActive { get; private set; }

        /// <summary>Raised when test mode goes on.</summary>
        public static event EventHandler TestModeActivated;

        /// <summary>Raised when test mode goes off.</summary>
        public static event EventHandler TestModeDeactivated;

        /// <summary>Ends test mode; does nothing when it is off.</summary>
        public static void CloseTest()
        {
            if (!TestModeActive)
            {
                return;
            }

            TestModeActive = false;
            TestModeDeactivated?.Invoke(null, EventArgs.Empty);
        }
    }
}
