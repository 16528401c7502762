using System;
using System.Composition;
using Cognex.Designer.Components.IDE.Internal.Explorer.Nodes;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE;

namespace Cognex.Designer.Components.IDE.Internal.Explorer.ContextMenu
{
    /// <summary>
    /// This explorer node context menu item allows the user to create and register a new component
    /// for the application.
    /// </summary>
    [ExportContextMenuEntry(HeaderSet = "_New Component", OrderSet = 1.0, CategorySet = "1New")]
    public class NewComponentMenuItem : CategoryNodeNewMenuItem
    {
        /// <summary>
        /// Initializes a <see cref="NewComponentMenuItem"/> object.
        /// </summary>
        /// <param name="modeProvider">The <see cref="IDevEnvModeProvider"/> that is used to determine the current mode.</param>
        [ImportingConstructor]
        public NewComponentMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        /// <summary>
        /// Returns the type name of the node that we can create items within.
        /// </summary>
        /// <returns>Returns a type object for this node.</returns>
        protected override Type GetCategoryTypeNode()
        {
            // Ties this menu item to the custom components category node, so the entry is offered
            // only there.
            return typeof(ComponentServiceCategoryNode);
        }
    }
}
