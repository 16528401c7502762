/*
 * Adds a project-explorer context-menu entry that exports the project's language translations to
 * CSV. When exactly one localization node is selected, the entry shows, and running it hands off
 * to that node's ExportToCsv.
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
    [ExportContextMenuEntry(typeof (Resources), "_SaveLanguagesToCsvFile", OrderSet = 2, IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/ExporttoScript_9881.png", CategorySet = "3SaveLoad")]
    [Shared]
    public class LocalizationExportToCsvMenuItem : BaseMenuItem
    {
        [ImportingConstructor]
        public LocalizationExportToCsvMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        public override void Execute(IBaseNode[] selectedNodes)
        {
            ((ProjectLocalizationNode)selectedNodes.First()).ExportToCsv();
        }

        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // Exactly one selected node is allowed, and it must be a ProjectLocalizationNode.
            // Execute depends on this, since it casts First() to that type without checking.
            return (selectedNodes.Length == 1) && selectedNodes.All(n => n is ProjectLocalizationNode);
        }
    }
}
