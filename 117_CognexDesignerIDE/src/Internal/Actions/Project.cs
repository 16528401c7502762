using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.ServiceLocator;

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

        /// <summary>
        /// Saves the project through the IDE's save action; false when there is none, it cannot run
        /// now or the save failed.
        /// </summary>
        public static bool Save()
        {
            var save = Locator.Current.GetInstanceOrDefault<ISaveProjectAction>();
            if (save == null || !save.Execute.CanExecute(null))
            {
                return false;
            }

            save.Execute.Execute(null);
            return save.WasLastExecutionSuccessful == true;
        }

        /// <summary>
        /// Starts the IDE again, with the arguments it was started with, once this process has exited
        /// (the caller then shuts the host down). Asked for more than once, it starts it once.
        /// </summary>
        public static void Restart()
        {
            var program = Assembly.GetEntryAssembly()?.Location;
            if (restartRequested || string.IsNullOrEmpty(program))
            {
                return;
            }

            restartRequested = true;
            var arguments = string.Join(" ", Environment.GetCommandLineArgs().Skip(1).Select(a => "\"" + a + "\""));
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => Process.Start(program, arguments);
        }

        private static bool restartRequested;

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
