/*
 * Context menu entry that writes every alarm to a CSV file, placed second (OrderSet 2) in the
 * 3SaveLoad category after the load entry, with its label from the _SaveAllAlarmsToCSV resource.
 * It is shown only when a single AlarmNode is selected, and Execute passes the work to that node's
 * SaveToCsv.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using Cognex.Designer.Alarms.IDE.Properties;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;

namespace Cognex.Designer.Alarms.IDE.Explorer.MenuItems
{
    using Resources = Cognex.Designer.Alarms.IDE.Properties.Resources;
    [ExportContextMenuEntry(typeof (Resources), "_SaveAllAlarmsToCSV", null, OrderSet = 2, CategorySet = "3SaveLoad")]
    public class AlarmManagerSaveToCsv : BaseMenuItem
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // With exactly one node selected, All reduces to a type check on that node; empty or
            // multiple selections hide the entry.
            if (selectedNodes.Length == 1)
            {
                return selectedNodes.All((IBaseNode n) => n is AlarmNode);
            }
            return false;
        }
		
        /// <summary>
        /// Relies on IsVisible having limited the selection to one AlarmNode, since the cast throws
        /// for any other node type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Execute(IBaseNode[] selectedNodes)
        {
	        ((AlarmNode)selectedNodes.First<IBaseNode>()).SaveToCsv();
        }
    }
}
