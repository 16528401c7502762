/*
 * Adds an export-to-CSV entry to the explorer context menu, in the "3SaveLoad" category. IsVisible
 * shows the entry only for a single selected ProjectLocalizationNode. Execute relies on that check
 * when it casts the first selected node and calls its ExportToCsv.
 */
using System.Composition;
using System.Linq;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Properties = Cognex.Designer.ProjectLocalization.IDE.Properties;

namespace Cognex.Designer.ProjectLocalization.IDE.Explorer.Internal.MenuItems
{
    /// <summary>
    /// Menu item for exporting translations to a csv file. Only available for <see cref="ProjectLocalizationNode"/>.
    /// </summary>
    [Shared]
    [ExportContextMenuEntry(typeof(Properties.Resources), nameof(Properties.Resources._SaveLanguagesToCSV), null,
        IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/ExporttoScript_9881.png", CategorySet = "3SaveLoad", OrderSet = 2)]
    public class LocalizationExportToCsvMenuItem : BaseMenuItem
    {
        /// <inheritdoc />
        public override void Execute(IBaseNode[] selectedNodes)
        {
            ((ProjectLocalizationNode) selectedNodes.First()).ExportToCsv();
        }

        /// <inheritdoc />
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // With exactly one node, All is just a type test on that node. For example, a single
            // folder node yields false and hides the entry.
            if (selectedNodes.Length == 1)
                return selectedNodes.All(n => n is ProjectLocalizationNode);

            // An empty or multi-node selection hides the entry, even if every selected node is a
            // localization node.
            return false;
        }
    }
}
