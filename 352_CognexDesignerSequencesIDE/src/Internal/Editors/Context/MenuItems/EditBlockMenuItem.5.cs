/*
 * Adds an Edit entry to the context menu that opens the document manager's editor for the selected
 * subject, using an empty path. The entry is shown for sub tasks and for blocks other than
 * sequences and input/output blocks. It is enabled only when the document manager reports the
 * subject as editable with that same empty path.
 */
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.Sequences.Internal.Blocks;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    [ExportContextMenuEntry(typeof(Properties.Resources), "_Edit", CategorySet = "1New", OrderSet = 0)]
    [Shared]
    internal class EditBlockMenuItem : SingleSubjectMenuItem
    {
        private readonly IDocumentManager documentManager;
        [ImportingConstructor]
        public EditBlockMenuItem(IDocumentManager documentManager, IDevEnvModeProvider modeProvider) : base(modeProvider)
        {
            this.documentManager = documentManager;
        }

        protected override void InternalExecuteDefault(object subject)
        {
            documentManager.OpenEditor((IApplicationComponent)subject, "");
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            // The checks run in order: a sub task is visible even if it is not an IBlock, while
            // any other subject must be an IBlock and not a Sequence.
            if (subject is SubTaskInOutBlock)
                return false;
            if (subject is SubTask)
                return true;
            if (!(subject is IBlock))
                return false;
            return !(subject is Cognex.Designer.Sequences.Internal.Sequence);
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            return documentManager.CanEdit((IApplicationComponent)subject, "");
        }
    }
}
