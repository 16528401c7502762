using System.Composition;
using Cognex.Designer.IDE.ToolWindows;

namespace Cognex.Designer.VisionPro.IDE.Exports
{
    /// <summary>
    /// Without [Shared], composition makes a separate instance for each import. The class holds no
    /// state.
    /// </summary>
    [Export(typeof(IWatchListPropertyProvider))]
    internal class WatchListPropertyProvider : IWatchListPropertyProvider
    {
        /// <summary>
        /// Watch list provider method.
        /// </summary>
        /// <param name="isTestModeStarted"> If true the watch list is in test mode.</param>
        /// <returns>Return true without specific checks.</returns>
        public bool AreValuesEditable(bool isTestModeStarted) { return true; }
    }
}
