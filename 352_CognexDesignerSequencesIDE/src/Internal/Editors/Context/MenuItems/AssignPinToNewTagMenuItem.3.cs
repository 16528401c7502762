/*
 * Adds a pin context-menu command that asks for a new tag name in a text dialog and then creates
 * and binds that tag through AssignPinHelper.ToNewTag. The entry is shown only when
 * AssignPinHelper.CanBeAssignedToTag accepts the pin. NameValidator is given to the dialog as its
 * input validator. It checks the name's syntax first and then rejects any name already in
 * Host.Register, quoting the existing tag's data type when the clash is with a tag.
 */
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Internal.Converters;
using Cognex.Designer.Sequences.IDE.Internal.Actions;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Sequences.Resources would hide it
    /// <summary>
    /// Shared makes the composition container hand out one instance, so the class keeps no per-call
    /// state.
    /// </summary>
    [System.Composition.Shared]
    [ExportContextMenuEntry(typeof(Resources), resourceKey: "_AssignToNewTag", designerFacility: null, OrderSet = 1, CategorySet = "1New")]
    internal class AssignPinToNewTagMenuItem : SingleSubjectMenuItem
    {
        protected override void InternalExecuteDefault(object subject)
        {
            // This is a hard cast, so it throws if the subject is not a Pin.
            var pin = (Pin)subject;

            // The subheading shows the pin's name and its type as text from TypeToStringConverter.
            var dialog = new SimpleTextInputDialog
            {
                Title = Resources.CreateNewTag,
                SubHeading = string.Format(Resources.PleaseEnterANameForTheNewTagFor01, pin.Name,
                    (TypeToStringConverter.Convert(pin.Type))),
                InputValidator = NameValidator
            };
            
            var result = dialog.ShowCenteredDialog();
            // Only a result equal to true goes on, so a cancelled dialog creates nothing.
            if (result == true)
            {
                var userInput = dialog.UserInput;

                AssignPinHelper.ToNewTag(pin, userInput);
            }
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            return
            AssignPinHelper.CanBeAssignedToTag(subject as Pin);
        }

        /// <summary>
        /// Returns the message for the first problem found, or string.Empty when both checks pass.
        /// </summary>
        private string NameValidator(string userInput)
        {
            // Name validation should always happen before type validation.
            var msg = "";
            // The syntax check fills msg by reference, and that text is passed back unchanged.
            if (!ObjectRegister.IsFullyQualifiedNameValid(userInput, ref msg))
                return msg;

            if (Host.Register.Exists(userInput))
            {
                // A tag clash is reported together with the tag's type, so the user sees what
                // already owns the name.
                if (Host.Register.GetComponent(userInput) is Core.Tags.ITag internalTag)
                {
                    // A type with a short name known to SystemTypeResolver is shown by that name,
                    // and any other type by its full name.
                    var existingType = SystemTypeResolver.HasShortName(internalTag.DataType)
                        ? SystemTypeResolver.TypeToName(internalTag.DataType)
                        : internalTag.DataType.FullName;
                    return string.Format(Resources._0datatype1AlreadyExistsPleaseUseADifferent, userInput,
                        existingType);
                }
                // A clash with a component that is not a tag gets a generic message with the name
                // placed between two resource strings.
                return Resources.AnObjectWithName + userInput + Resources.AlreadyExistsPleaseUseADifferentName;
            }
            return string.Empty;
        }
    }
}
