/*
 * Context-menu Edit entry that opens the editor for a single subject through EditorService; it is
 * visible only for certain block kinds and enabled when the service reports the subject editable.
 */
using System.Composition;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.IDE;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.IDE.Internal.Editors.Context;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Sequences.IDE;


namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    [ExportContextMenuEntry(typeof(Properties.Resources), "_Edit", CategorySet = "1New", OrderSet = 0)]
    [Shared]
    internal partial class EditBlockMenuItem : SingleSubjectMenuItem
    {
        protected override void InternalExecuteDefault(object subject)
        {
            // A subject that is not an IApplicationComponent makes this cast throw
            // InvalidCastException.
            EditorService.OpenEditor((IApplicationComponent)subject);        
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            // Visible for a SubTask or any IBlock that is not a Sequence, but never for a
            // SubTaskInOutBlock, even when it also passes the other tests.
            return !(subject is SubTaskInOutBlock) && (subject is SubTask || (subject is IBlock && !(subject is Sequence)));
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            // Uses the same cast as execution, so a non-IApplicationComponent subject throws here
            // too.
            return EditorService.CanEdit((IApplicationComponent)subject);
        }
    }
}
