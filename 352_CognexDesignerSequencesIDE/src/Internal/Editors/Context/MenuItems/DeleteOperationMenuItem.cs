/*
 * Provides a context menu entry that removes the operation attached to a single selected Pin. It
 * is visible only for Pin subjects. It is enabled only when the base check passes and the pin
 * currently has an operation, and executing it sets that operation to null.
 */
using System.Composition;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Sequences.Resources would hide it
    [Shared]
    [ExportContextMenuEntry(typeof (Resources), "_DeleteOperation", CategorySet = "0New", OrderSet = 1.0)]
    internal class DeleteOperationMenuItem : SingleSubjectMenuItem
    {
        [System.Composition.ImportingConstructor]
        public DeleteOperationMenuItem(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider)
        {
        }

        /// <summary>
        /// Non-Pin subjects are ignored, so nothing changes if this runs on another kind of
        /// subject.
        /// </summary>
        protected override void InternalExecuteDefault(object subject)
        {
            Pin pin = subject as Pin;
            if (pin != null)
                pin.Operation = null;
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            if (!base.InternalGetIsEnabled(subject))
            {
                return false;
            }
            Pin pin = subject as Pin;
            // The cast above yields null for non-Pin subjects, so the type test guards the
            // Operation read, and a missing operation disables the entry.
            object operation;
            if (!(subject is Pin))
            {
                operation = null;
            }
            else
            {
                operation = pin.Operation;
            }
            return operation != null;
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            if (!(subject is Pin))
            {
                return false;
            }
            return true;
        }
    }
}
