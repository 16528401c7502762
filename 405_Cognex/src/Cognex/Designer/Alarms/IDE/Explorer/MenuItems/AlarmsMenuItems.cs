using Cognex.Designer.IDE.Explorer.ContextMenu;
using System.Composition;
using System.Linq;
using Cognex.Designer.Alarms.IDE.Properties;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;

namespace Cognex.Designer.Alarms.IDE.Explorer.MenuItems
{
    using Resources = Cognex.Designer.Alarms.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// Load alarms from CSV
    /// </summary>
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._LoadAlarmsFromCSV), null, OrderSet = 1, CategorySet = "3SaveLoad")]
    public class AlarmManagerLoadFromCsv : BaseMenuItem
    {
        /// <summary>
        /// Created by the composition container, which supplies the mode provider through this
        /// constructor.
        /// </summary>
        [ImportingConstructor]
        public AlarmManagerLoadFromCsv(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        { }

        /// <summary>
        /// Set visibility of ContextMenuItem
        /// </summary>
        /// <param name="selectedNodes">IBaseNode array</param>
        /// <returns>True if exactly one alarm node is selected</returns>
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // Zero or several selected nodes hide the entry, so Execute only has to deal with a
            // single node.
            if (selectedNodes.Length != 1)
            {
                return false;
            }

            // Avoid Execute() to break the application. A try-catch in that function didn't work in any part of the code.
            // Probably because it's a running in a modal layer and try-catch work in another thread
            return selectedNodes.All(n => n is AlarmNode);
        }

        /// <summary>
        /// Our behaviour of the ContextMenuItem
        /// </summary>
        /// <param name="selectedNodes">IBaseNode array</param>
        public override void Execute(IBaseNode[] selectedNodes)
        {
            // This relies on IsVisible having accepted the selection. An empty array makes First
            // throw, and a node that is not an AlarmNode makes the cast throw.
            var node = (AlarmNode)selectedNodes.First();
            node.LoadFromCsv();
        }
    }

    /// <summary>
    /// Save all alarms to CSV
    /// </summary>
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._SaveAllAlarmsToCSV), null, OrderSet = 2, CategorySet = "3SaveLoad")]
    public class AlarmManagerSaveToCsv : BaseMenuItem
    {
        [ImportingConstructor]
        public AlarmManagerSaveToCsv(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        { }

        /// <summary>
        /// Set visibility of ContextMenuItem
        /// </summary>
        /// <param name="selectedNodes">IBaseNode array</param>
        /// <returns>True if exactly one alarm node is selected</returns>
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // This is the same single-node rule as the load entry, so both entries show for the
            // same selections.
            if (selectedNodes.Length != 1)
            {
                return false;
            }

            // Avoid Execute() to break the application. A try-catch in that function didn't work in any part of the code.
            // Probably because it's a running in a modal layer and try-catch work in another thread
            return selectedNodes.All(n => n is AlarmNode);
        }

        /// <summary>
        /// Our behaviour of the ContextMenuItem
        /// </summary>
        /// <param name="selectedNodes">IBaseNode array</param>
        public override void Execute(IBaseNode[] selectedNodes)
        {
            // This has the same dependency on IsVisible as the load entry. The cast throws for any
            // node that is not an AlarmNode.
            var node = (AlarmNode)selectedNodes.First();
            node.SaveToCsv();
        }
    }
}
