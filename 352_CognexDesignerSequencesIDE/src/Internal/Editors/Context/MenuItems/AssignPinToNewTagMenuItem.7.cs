/*
 * Context-menu entry that creates a new tag for a pin. It shows a text input dialog captioned with
 * the pin's name and type and checks each typed name through ValidateInput. On confirmation it
 * passes the pin and name to AssignPinHelper.ToNewTag. The entry is visible only for a Pin, and
 * then either when the OPC tag management feature is supported or when the pin type is a subtype
 * of a type the tag type provider supports.
 */
namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    using System;
    using System.Linq;
    using Cognex.Designer.IDE.Explorer.ContextMenu;
    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using Cognex.Designer.Sequences.IDE.Internal.Actions;
    using Cognex.Designer.UI.Utils;

    [System.Composition.Shared]
    [ExportContextMenuEntry(typeof(Cognex.Designer.Sequences.IDE.Properties.Resources), nameof(Cognex.Designer.Sequences.IDE.Properties.Resources._AssignToNewTag), OrderSet = 1.0, CategorySet = "1New")]
    internal partial class AssignPinToNewTagMenuItem : SingleSubjectMenuItem
    {
        protected override void InternalExecuteDefault(object subject)
        {
            // The direct cast assumes the subject is a Pin, as InternalGetIsVisible requires; any
            // other subject throws InvalidCastException.
            Pin pin = (Pin)subject;

            SimpleTextInputDialog dialog = new Cognex.Designer.UI.Utils.SimpleTextInputDialog();
            dialog.Title = Cognex.Designer.Sequences.IDE.Properties.Resources.CreateNewTag;

            //initializing the subHeading with the name of the Pin for the dialog
            dialog.SubHeading = String.Format(Cognex.Designer.Sequences.IDE.Properties.Resources.PleaseEnterANameForTheNewTagFor01,
                pin.Name, Cognex.Designer.IDE.Internal.Converters.TypeToStringConverter.Convert(pin.Type));

            //creating the validation delegate
            dialog.InputValidator = new Cognex.Designer.UI.Utils.SimpleTextInputDialog.UserInputValidationCallback(ValidateInput);

            //Showing the dialog
            bool? dialogResult = Cognex.Designer.UI.Utils.WindowManager.ShowCenteredDialog(dialog);
            // Only an explicit true result creates the tag; false and null both leave the pin
            // unchanged.
            if (dialogResult == true)
            {
                string TagName = dialog.UserInput;
                AssignPinHelper.ToNewTag(pin, TagName);
            }
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            Pin pin = subject as Pin;
            if (pin == null)
            {
                return false;
            }
            // When the feature is supported, the type check below is skipped, so a pin of any type
            // qualifies.
            if (this.systemInformation.IsFeatureSupported(Cognex.Designer.Sequences.SequenceDocument.OpcTagManagementFeatureName))
            {
                return true;
            }
            // Each supported type name is resolved to a Type, and the pin qualifies if its type is
            // a subtype of any of them; an empty list gives false.
            return this.tagTypeProvider.SupportedTypes.Any(tw => Cognex.Designer.Core.Internal.TypeHelper.IsSubType(pin.Type, Cognex.Designer.Core.ObjectModel.Internal.SystemTypeResolver.TypeFromName(tw)));
        }

        /// <summary>
        /// Returns an empty string to accept the name, otherwise the message to show. The syntax
        /// check runs first, so an existence lookup is never made for a malformed name.
        /// </summary>
        private string ValidateInput(string input)
        {
            // Filled by reference when the name is not a valid fully qualified name.
            string validationMessage = "";

            if (!Cognex.Designer.Core.ObjectModel.Internal.ObjectRegister.IsFullyQualifiedNameValid(input, ref validationMessage))
            {
                return validationMessage;
            }
            else if (!Cognex.Designer.Core.Internal.Host.Register.Exists(input))
            {
                // A well-formed name not yet in the register is accepted.
                return string.Empty;
            }

            Cognex.Designer.Core.Tags.ITag tag = Cognex.Designer.Core.Internal.Host.Register.GetComponent(input) as Cognex.Designer.Core.Tags.ITag;
            if (tag != null)
            {
                // The data type is shown by its resolver short name when one exists, otherwise by
                // the CLR full name.
                string typeName = Cognex.Designer.Core.ObjectModel.Internal.SystemTypeResolver.HasShortName(tag.DataType) ?
                    Cognex.Designer.Core.ObjectModel.Internal.SystemTypeResolver.TypeToName(tag.DataType) : tag.DataType.FullName;
                return String.Format(Cognex.Designer.Sequences.IDE.Properties.Resources._0datatype1AlreadyExistsPleaseUseADifferent, input, typeName);
            }

            // Reached when the name belongs to a registered component that is not a tag.
            return Cognex.Designer.Sequences.IDE.Properties.Resources.AnObjectWithName + input + Cognex.Designer.Sequences.IDE.Properties.Resources.AlreadyExistsPleaseUseADifferentName;
        }
    }
}
