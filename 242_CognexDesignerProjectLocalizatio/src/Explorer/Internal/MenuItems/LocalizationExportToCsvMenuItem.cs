/*
 * Adds an explorer context-menu entry that saves localization languages to a CSV file. IsVisible
 * shows it only when exactly one node is selected and that node is a ProjectLocalizationNode.
 * Execute then casts that node and calls its ExportToCsv.
 */
using System.Composition;
using System.Linq;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.ProjectLocalization.IDE.Explorer;
using Cognex.Designer.ProjectLocalization.IDE.Properties;

namespace Cognex.Designer.ProjectLocalization.IDE.Explorer.Internal.MenuItems
{
    /// <summary>
    /// OrderSet 2, against the import entry's OrderSet 1 in the same 3SaveLoad category, sets the
    /// order of the two entries.
    /// </summary>
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._SaveLanguagesToCsvFile),
        IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/ExporttoScript_9881.png",
        OrderSet = 2, CategorySet = "3SaveLoad")]
    public class LocalizationExportToCsvMenuItem : BaseMenuItem
    {
        /// <inheritdoc />
        public override void Execute(IBaseNode[] selectedNodes)
        {
            ((ProjectLocalizationNode)selectedNodes.First()).ExportToCsv();
        }

        /// <inheritdoc />
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // Execute depends on this check for its First call and cast, so the entry stays hidden
            // when no node or several nodes are selected.
            return selectedNodes.Length == 1 && selectedNodes.All(n => n is ProjectLocalizationNode);
        }
    }
}
