/*
 * Context menu entry that starts a CSV import of alarms, placed first (OrderSet 1) in the
 * 3SaveLoad category with its label from the _LoadAlarmsFromCSV resource. It is shown only when a
 * single AlarmNode is selected, and Execute passes the work to that node's LoadFromCsv.
 */
using Cognex.Designer.Alarms.IDE.Properties;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.Alarms.IDE.Explorer.MenuItems
{
    using Resources = Cognex.Designer.Alarms.IDE.Properties.Resources;
    [ExportContextMenuEntry(typeof (Resources), "_LoadAlarmsFromCSV", null, OrderSet = 1, CategorySet = "3SaveLoad")]
    public class AlarmManagerLoadFromCsv : BaseMenuItem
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
	        ((AlarmNode)selectedNodes.First<IBaseNode>()).LoadFromCsv();
        }
    }
}
