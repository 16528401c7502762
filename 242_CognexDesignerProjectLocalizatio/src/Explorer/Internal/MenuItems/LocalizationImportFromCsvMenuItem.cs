/*
 * Adds an explorer context-menu entry that loads localization languages from a CSV file. IsVisible
 * shows it only when exactly one node is selected and that node is a ProjectLocalizationNode.
 * Execute then casts that node and calls its ImportFromCsv.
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
    /// OrderSet 1, against the export entry's OrderSet 2 in the same 3SaveLoad category, sets the
    /// order of the two entries.
    /// </summary>
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._LoadLanguagesFromCsvFile),
        IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/Import.png",
        OrderSet = 1, CategorySet = "3SaveLoad")]
    public class LocalizationImportFromCsvMenuItem : BaseMenuItem
    {
        /// <inheritdoc />
        public override void Execute(IBaseNode[] selectedNodes)
        {
            ((ProjectLocalizationNode)selectedNodes.First()).ImportFromCsv();
        }

        /// <inheritdoc />
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // Execute depends on this check for its First call and cast, so zero or several
            // selected nodes keep the entry hidden.
            return selectedNodes.Length == 1 && selectedNodes.All(n => n is ProjectLocalizationNode);
        }
    }
}
