using System.Composition;
using System.Linq;
using System.Runtime.CompilerServices;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Properties;

namespace Cognex.Designer.IDE.Explorer.Internal.MenuItems
{
    /// <summary>
    /// Defines a base class for menu entries for the explorer context menu. These classes will be discovered and automatically added to the context menu
    /// through the explorer view.
    /// </summary>
    [Shared]
    [ExportContextMenuEntry(typeof (Resources), "_SaveAllTagsToCSV", null, OrderSet = 2, CategorySet = "3SaveLoad")]
    public class TagManagerSaveToCsv : BaseMenuItem
    {
        [ImportingConstructor]
        public TagManagerSaveToCsv(IDevEnvModeProvider provider) : base(provider)
        {
        }

        /// <summary>
        /// Same single TagManagerNode rule as the load entry; a null array throws on Length.
        /// </summary>
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            if (selectedNodes.Length == 1)
            {
                // With one element, All checks just that node.
                return selectedNodes.All(n => n is TagManagerNode);
            }
            return false;
        }

        /// <summary>
        /// The cast assumes IsVisible already allowed only a single TagManagerNode.
        /// </summary>
        public override void Execute(IBaseNode[] selectedNodes)
        {
            ((TagManagerNode) selectedNodes.First()).SaveToCsv();
        }
    }
}
