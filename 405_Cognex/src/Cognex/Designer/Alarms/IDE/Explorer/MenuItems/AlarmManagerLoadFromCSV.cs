/*
 * Adds an explorer context menu entry that starts the CSV alarm import on a single selected alarms
 * node.
 */
using System.Linq;
using Cognex.Designer.Alarms.IDE.Explorer;
using Cognex.Designer.Alarms.IDE.Properties;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;

namespace Cognex.Designer.Alarms.IDE.Explorer.MenuItems
{
    [ExportContextMenuEntry(typeof(Resources), "_LoadAlarmsFromCSV", null, OrderSet = 1, CategorySet = "3SaveLoad")]
    public class AlarmManagerLoadFromCsv : BaseMenuItem
    {
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // The entry shows only when exactly one node is selected and that node is an
            // AlarmNode.
            return selectedNodes.Length == 1 && selectedNodes.All(n => n is AlarmNode);
        }

        /// <summary>
        /// The cast assumes the selection passed IsVisible and throws InvalidCastException
        /// otherwise.
        /// </summary>
        public override void Execute(IBaseNode[] selectedNodes)
        {
            ((AlarmNode) selectedNodes.First()).LoadFromCsv();
        }

    }
}
