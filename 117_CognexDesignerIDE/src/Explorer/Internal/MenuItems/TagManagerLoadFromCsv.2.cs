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
    [ExportContextMenuEntry(typeof (Resources), "_LoadTagsFromCSV", null, OrderSet = 1, CategorySet = "3SaveLoad")]
    public class TagManagerLoadFromCsv : BaseMenuItem
    {
		[ImportingConstructor]
        public TagManagerLoadFromCsv(IDevEnvModeProvider modeProvider) : base(modeProvider)
        {
        }

        /// <summary>
        /// Shown only for exactly one selected node that is a TagManagerNode; a null array throws
        /// here.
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
        /// Relies on IsVisible having confirmed a single TagManagerNode; otherwise the cast throws.
        /// </summary>
        public override void Execute(IBaseNode[] selectedNodes)
        {
            ((TagManagerNode) selectedNodes.First()).LoadFromCsv();
        }
    }
}
