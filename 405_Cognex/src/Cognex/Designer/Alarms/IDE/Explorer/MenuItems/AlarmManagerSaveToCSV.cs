/*
 * Adds an explorer context menu entry that exports every alarm of a single selected alarms node to
 * a CSV file.
 */
using System.Linq;
using Cognex.Designer.Alarms.IDE.Explorer;
using Cognex.Designer.Alarms.IDE.Properties;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;

namespace Cognex.Designer.Alarms.IDE.Explorer.MenuItems
{
    [ExportContextMenuEntry(typeof(Resources), "_SaveAllAlarmsToCSV", null, OrderSet = 2, CategorySet = "3SaveLoad")]
    public class AlarmManagerSaveToCsv : BaseMenuItem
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
            ((AlarmNode) selectedNodes.First()).SaveToCsv();
        }
    }
}
