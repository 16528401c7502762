/*
 * Adds an Edit entry for a single selected subject that opens the subject through DocumentManager
 * and is enabled only when DocumentManager.CanEdit allows it.
 */
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Sequences.Resources would hide it
    [ExportContextMenuEntry(typeof(Resources), "_Edit", null, OrderSet = 0,
     CategorySet = "1New")]
    [Shared]
    internal class EditBlockMenuItem : SingleSubjectMenuItem
    {
        [ImportingConstructor] public EditBlockMenuItem(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider) { }
        #region SingleSubjectMenuItem implementation

        protected override void InternalExecuteDefault(object subject)
        {
            // The cast throws InvalidCastException for a subject that does not implement
            // IApplicationComponent; InternalGetIsEnabled casts the same way.
            DocumentManager.OpenEditor((IApplicationComponent)subject, "");
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            // Cases are tried in order and the first match wins, so a SubTaskInOutBlock is hidden
            // even if it would also match a later case; a SubTask is shown, another IBlock is
            // shown unless it is a Sequence, and any other subject is hidden.
            switch (subject)
            {
                case SubTaskInOutBlock _:
                    return false;
                case SubTask _:
                    return true;
                case IBlock _:
                    return !(subject is Sequence);
            }

            return false;
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            return DocumentManager.CanEdit((IApplicationComponent)subject, "");
        }

        #endregion
    }
}
