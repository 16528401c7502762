using System.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Properties;

namespace Cognex.Designer.IDE.Explorer.Internal.MenuItems
{
    using Resources = Cognex.Designer.IDE.Properties.Resources;
    /// <summary>
    /// Context menur entry to save tags to csv handles the execute method
    /// </summary>
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), "_SaveAllTagsToCSV", null, OrderSet = 2, CategorySet = "3SaveLoad")]
    public class TagManagerSaveToCsv :  BaseMenuItem 
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="TagManagerSaveToCsv"/> class.
        /// </summary>
        [ImportingConstructor]
        public TagManagerSaveToCsv(IDevEnvModeProvider provider) : base(provider)
        {
        }

        /// <summary>
        /// Updates the visibility of the given menu item.
        /// </summary>
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // Shown only for exactly one selected node that is a TagManagerNode. Execute casts the
            // first node without checking, so this rule must match it, as any other selected node
            // type makes the cast throw.
            return selectedNodes.Length == 1 && selectedNodes.All(n => n is TagManagerNode);
        }

        /// <summary>
        /// Executes the menu action.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public override void Execute(IBaseNode[] selectedNodes)
        {
            ((TagManagerNode)selectedNodes.First()).SaveToCsv();
        }
    }
}
