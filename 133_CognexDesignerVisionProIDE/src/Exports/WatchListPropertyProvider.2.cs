/*
 * Reports watch-list values as always editable, whether or not test mode has started.
 */
namespace Cognex.Designer.VisionPro.IDE.Exports
{
    using Cognex.Designer.IDE.ToolWindows;
    using System.Composition;

    [Export(typeof(IWatchListPropertyProvider))]
    internal class WatchListPropertyProvider : IWatchListPropertyProvider
    {
        /// <inheritdoc />
        public bool AreValuesEditable(bool isTestModeStarted)
        {
            return true;
        }
    }
}
