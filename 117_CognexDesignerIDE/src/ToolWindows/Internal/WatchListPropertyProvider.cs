/*
 * Supplies the watch list with an editability rule that allows editing values in every mode.
 */
using System.Composition;
using System.Windows;
using Cognex.Designer.Controls.PropertyGridPresenter;
using Cognex.Designer.Controls.WatchList;
using Cognex.ServiceLocator;

namespace Cognex.Designer.IDE.ToolWindows.Internal
{
    public class WatchListPropertyProvider : IWatchListPropertyProvider
    {
        /// <summary>
        /// Ignores isTestModeStarted, so starting test mode never locks values.
        /// </summary>
        public bool AreValuesEditable(bool isTestModeStarted) => true;
    }
}
