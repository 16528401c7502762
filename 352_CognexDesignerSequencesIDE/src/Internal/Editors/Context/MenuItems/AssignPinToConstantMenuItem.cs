/*
 * Context menu command that gives an input pin a constant value. Running it opens a dialog seeded
 * with the pin's existing constant, or with the pin's plain value if it has none. If the user
 * confirms, any links into the pin are removed, and a new constant operation with the chosen value
 * is attached to the pin and copied into its value. The command is enabled only when the pin's
 * type has a registered editor and none of its links refuses disconnection, and it is visible only
 * for input pins.
 */
using System;
using System.Composition;
using System.Linq;
using System.Windows;

using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.Sequences.IDE.Internal.Windows;
using Cognex.Designer.Sequences.Internal.PinOperations;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    /// <summary>
    /// Provides an action to assign the specified constant to a pin.
    /// </summary>
    [ExportContextMenuEntry(typeof(Properties.Resources), nameof(Properties.Resources._AssignToConstant), null, OrderSet = 2, CategorySet = "1New")]
    [Shared]
    internal class AssignPinToConstantMenuItem : SingleSubjectMenuItem
    {
        #region Private fields

        /// <summary>
        /// Used only by the enablement check, because the dialog can edit just those types that
        /// have a registered type editor.
        /// </summary>
        private readonly ITypeEditorService _typeEditorService;

        #endregion
        
        #region Construction

        [ImportingConstructor]
        public AssignPinToConstantMenuItem(IDevEnvModeProvider modeProvider, ITypeEditorService typeEditorService)
            : base(modeProvider)
        {
            _typeEditorService = typeEditorService;
        }

        #endregion

        #region IMenuItem overrides

        protected override void InternalExecuteDefault(object subject)
        {
            // Unchecked cast; a subject that is not a Pin throws here.
            var pin = (Pin)subject;

            var currentConstant = pin.Operation as ConstantOperation;

            // Re-editing shows the previously assigned constant rather than the pin's runtime
            // value; e.g. a pin with no constant operation and value 5 opens the dialog showing 5.
            object value = currentConstant != null ? currentConstant.ConstantValue : pin.Value;

            // get a dialog for the constant value
            var dialog = new ConstantValueEditorDialog();

            dialog.Title = string.Format(Properties.Resources.AssignConstantValueFor, pin.Name);
            dialog.ExpectedDataType = pin.Type;
            dialog.Value = value;

            // open it
            var dr = Cognex.Designer.UI.Utils.WindowManager.ShowCenteredDialog(dialog);

            // GetValueOrDefault treats a null dialog result like Cancel, so the pin is left
            // untouched in both cases.
            if (!dr.GetValueOrDefault())
            {
                return;
            }

            // Links are removed before the constant is attached, so the pin is not fed both by a
            // link and by a constant. The cast assumes the pin's grandparent is a Sequence.
            if (pin.IsConnectedByLink())
            {
                // disconnect the pin
                ((Sequence)pin.Parent.Parent).RemoveLinks(pin);
            }

            // update the value
            // create a constant operation
            pin.Operation = new ConstantOperation()
            {
                ConstantValue = dialog.Value,
                AttachedPin = pin
            };

            // Both the operation and the pin's value get the same dialog value, keeping them in
            // step.
            pin.Value = dialog.Value;
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            var pin = subject as Pin;

            if (pin == null)
            {
                return false;
            }

            // only if the type has an editor associated with it
            if (!_typeEditorService.ContainsEditorForType(pin.Type))
            {
                return false;
            }

            // assigned to a tag?
            if (pin.GetAllLinks().Any(link => !link.SourcePin.CanDisconnectLinkTo(link.DestinationPin)))
            {
                return false;
            }

            // Reached for a pin with an editable type whose links can all be disconnected,
            // including a pin with no links at all.
            return true;
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            if (subject is Pin pin)
                return pin.IsInput;
            return false;
        }

        #endregion
    }
}
