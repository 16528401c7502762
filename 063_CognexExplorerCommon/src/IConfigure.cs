using System.Linq;

namespace Cognex.Explorer.Common
{
    /// <summary>
    /// This interface is used by a custom control to allow for custom configuration step
    /// </summary>
    public interface IConfigure
    {
        /// <summary>
        /// Allows one to wire the configuration change to this when the user completes editing
        /// </summary>
        event ConfigureFinishedDelegate ConfigureFinished;

        /// <summary>
        /// Starts the custom configure from appropriate UI Element
        /// Can launch a Dialog, TaskPane, or start a configuration wizard
        /// </summary>
        void StartConfiguration();
    }
}
