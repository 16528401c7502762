/*
 * Adds a context-menu entry, first in the 3SaveLoad category, that tells a selected alarm node to
 * load its alarms from a CSV file.
 */
using Cognex.Designer.Alarms.IDE.Properties;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using System.Linq;
using System.Composition;

namespace Cognex.Designer.Alarms.IDE.Explorer.MenuItems
{
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._LoadAlarmsFromCSV), null,
        OrderSet = 1, CategorySet = "3SaveLoad")]
    public class AlarmManagerLoadFromCsv : BaseMenuItem
    {
        [ImportingConstructor]
        public AlarmManagerLoadFromCsv(IDevEnvModeProvider modeProvider) : base(modeProvider)
        {
        }

        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // The entry appears only when exactly one node is selected and it is an AlarmNode.
            // With no selection or several nodes it stays hidden.
            return selectedNodes.Length == 1 && selectedNodes.All(n => n is AlarmNode);
        }

        /// <summary>
        /// This relies on IsVisible having passed. The cast and First() throw on an empty selection
        /// or on a non-alarm node.
        /// </summary>
        public override void Execute(IBaseNode[] selectedNodes)
        {
            ((AlarmNode)selectedNodes.First()).LoadFromCsv();
        }
    }
}
