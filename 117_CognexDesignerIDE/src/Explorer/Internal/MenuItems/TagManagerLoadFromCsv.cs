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
    /// OrderSet 1 places loading ahead of saving within the shared save/load category.
    /// </summary>
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), "_LoadTagsFromCSV", null, OrderSet = 1, CategorySet = "3SaveLoad")]
    public class TagManagerLoadFromCsv : BaseMenuItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TagManagerLoadFromCsv"/> class.
        /// </summary>
        [ImportingConstructor]
        public TagManagerLoadFromCsv(IDevEnvModeProvider modeProvider) :base(modeProvider)
        {
            
        }

        /// <summary>
        /// Updates the visibility of the selected object.
        /// </summary>
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // Shown only for exactly one selected node that is a TagManagerNode; Execute casts the
            // first node and relies on this, since the cast throws for any other selection.
            return selectedNodes.Length == 1 && selectedNodes.All(n=>n is TagManagerNode);
        }

        /// <summary>
        /// Executes the menu action.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public override void Execute(IBaseNode[] selectedNodes)
        {
            ((TagManagerNode)selectedNodes.First()).LoadFromCsv();
        }
    }
}
