using System.Windows;

namespace Cognex.Designer.IDE.ToolWindows.Internal
{
    /// <summary>
    /// A provider for watch list properties. 
    /// </summary>
    public class WatchListPropertyProvider : IWatchListPropertyProvider
    {
        /// <summary>
        /// Gets a value indicating whether the watch list values are editable.
        /// </summary>
        /// <param name="isTestModeStarted">A value indicating whether test mode has been started.</param>
        /// <returns>Is always true.</returns>
        public bool AreValuesEditable(bool isTestModeStarted)
        {
            // The test-mode flag is ignored; values stay editable whether or not test mode has
            // started.
            return true;
        }
    }
}
