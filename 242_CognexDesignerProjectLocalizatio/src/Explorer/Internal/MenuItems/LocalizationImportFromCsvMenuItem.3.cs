/*
 * Adds a project-explorer context-menu entry that loads language translations from CSV files. The
 * entry shows only when one localization node is selected, and running it calls that node's
 * ImportFromCsv.
 */
using System.Composition;
using System.Linq;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.ProjectLocalization.IDE.Properties;

namespace Cognex.Designer.ProjectLocalization.IDE.Explorer.Internal.MenuItems
{
    [ExportContextMenuEntry(typeof (Resources), "_LoadLanguagesFromCsvFile", OrderSet = 1, IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/Import.png", CategorySet = "3SaveLoad")]
    [Shared]
    public class LocalizationImportFromCsvMenuItem : BaseMenuItem
    {
        [ImportingConstructor]
        public LocalizationImportFromCsvMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        public override void Execute(IBaseNode[] selectedNodes)
        {
            ((ProjectLocalizationNode)selectedNodes.First()).ImportFromCsv();
        }

        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // This shows the entry for a single ProjectLocalizationNode selection and hides it in
            // every other case, including an empty selection. This is the shape that Execute's
            // unchecked cast of First() expects.
            return (selectedNodes.Length == 1) && selectedNodes.All(n => n is ProjectLocalizationNode);
        }
    }
}
