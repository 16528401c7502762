/*
 * Adds an Edit context-menu entry that opens a block in its editor through DocumentManager. An
 * empty second argument is passed both when opening and in the enabled check.
 */
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Sequences.Internal.Blocks;
using System.Composition;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    [Shared]
    [ExportContextMenuEntry(HeaderSet = "_Edit", OrderSet = 0, CategorySet = "1New")]
    internal class EditBlockMenuItem : SingleSubjectMenuItem
    {
        protected override void InternalExecuteDefault(object subject)
        {
            DocumentManager.OpenEditor((Cognex.Designer.Core.IApplicationComponent)subject, "");
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            // This check runs first, so a SubSequenceInOutBlock stays hidden whatever the later
            // checks would say.
            if (subject is SubSequenceInOutBlock)
                return false;

            if (subject is SubSequence)
                return true;

            if (!(subject is IBlock))
                return false;

            // Any other block is visible unless it is a Sequence.
            return !(subject is Cognex.Designer.Sequences.Internal.Sequence);
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            return DocumentManager.CanEdit((Cognex.Designer.Core.IApplicationComponent)subject, "");
        }
    }
}
