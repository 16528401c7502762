/*
 * Adds a "_New Sequence" entry to explorer context menus, with order 1.0 in the "1New" category;
 * the base class supplies the new-item behaviour, and this class only names TaskNode as its
 * category node type.
 */
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Sequences.IDE.Internal.Explorer.ContextMenu;

namespace Cognex.Designer.Sequences.IDE.Internal.Explorer.ContextMenu
{
    [ExportContextMenuEntry(HeaderSet = "_New Sequence", OrderSet = 1.0, CategorySet = "1New")]
    public class NewSequenceMenuItem: CategoryNodeNewMenuItem
    {
        [System.Composition.ImportingConstructor]
        public NewSequenceMenuItem(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider)
        {
        }

        protected override System.Type GetCategoryTypeNode()
        {
            return typeof(TaskNode);
        }
    }
}
