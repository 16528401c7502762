/*
 * Provides a context-menu entry that clears a pin's Operation. It is visible for any Pin. It is
 * enabled only when three things hold: the base item allows it, the pin does not refuse through
 * IPinAccessControl, and the pin currently has a non-null Operation. Executing on a subject that
 * is not a Pin does nothing.
 */
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal; // IPinAccessControl (395)
using Cognex.Designer.Sequences.IDE.Properties;
using System.Composition;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Sequences.Resources would hide it
    [ExportContextMenuEntry(typeof(Resources), "_DisconnectTag", CategorySet = "0New", OrderSet = 1.0)]
    [Shared]
    internal class DisconnectTagMenuItem : SingleSubjectMenuItem
    {
        [ImportingConstructor]
        public DisconnectTagMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }
        
        protected override void InternalExecuteDefault(object subject)
        {
            if (!(subject is Pin pin))
            {
                return;
            }
            
            // Assigning null leaves the pin without an operation, so InternalGetIsEnabled then
            // reports false for it until an operation is assigned again.
            pin.Operation = (Cognex.Designer.Sequences.Internal.IPinOperation)null;
        }
        
        protected override bool InternalGetIsEnabled(object subject)
        {
            if (!base.InternalGetIsEnabled(subject))
            {
                return false;
            }

            // A pin that does not implement IPinAccessControl is not restricted by this check.
            // Only a pin that implements it and returns false from CanDisconnectTag is disabled.
            if (!(subject is Pin pin) || pin is IPinAccessControl pinAccessControl && !pinAccessControl.CanDisconnectTag())
            {
                return false;
            }
            
            return pin.Operation != null;
        }
        
        protected override bool InternalGetIsVisible(object subject)
        {
            return subject is Pin;
        }
    }
}
