/*
 * Adds an import-from-CSV entry to the explorer context menu, in the same "3SaveLoad" category as
 * the export entry. It is visible only when the selection is exactly one ProjectLocalizationNode.
 * Execute casts the first selected node on the strength of that check and calls its ImportFromCsv.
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
    /// Menu item for importing translations from a csv file. Only available for <see cref="ProjectLocalizationNode"/>.
    /// </summary>
    [Shared]
    [ExportContextMenuEntry(typeof(Properties.Resources), nameof(Properties.Resources._LoadLanguagesFromCSV),
        null, IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/Import.png", CategorySet = "3SaveLoad", OrderSet = 1)]
    public class LocalizationImportFromCsvMenuItem : BaseMenuItem
    {
        /// <inheritdoc />
        public override void Execute(IBaseNode[] selectedNodes)
        {
            ((ProjectLocalizationNode) selectedNodes.First()).ImportFromCsv();
        }

        /// <inheritdoc />
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // A one-element selection passes only if that element is a ProjectLocalizationNode.
            if (selectedNodes.Length == 1)
                return selectedNodes.All(n => n is ProjectLocalizationNode);

            // Zero or several selected nodes hide the entry, which is what the unguarded First()
            // and cast in Execute depend on.
            return false;
        }
    }
}
