/*
 * Adds a context-menu command that binds a pin to a newly created tag. Running it asks for a tag
 * name in a text dialog and, once confirmed, passes the pin and the name to
 * AssignPinHelper.ToNewTag. The dialog checks each proposed name through InputValidator, which
 * rejects names that are malformed or already registered. The command is shown only for pins.
 * Unless the system reports the TagBlocks feature, it is also limited to pins whose type is a
 * subtype of one of SupportedTypes.
 */
using System;
using System.Linq;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Internal.Converters;
using Cognex.Designer.Sequences.IDE.Internal.Actions;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
     [ExportContextMenuEntry(
         typeof(Sequences.IDE.Properties.Resources), "_AssignToNewTag", null,
        OrderSet = 1.0,
        CategorySet = "1New")]
    [Shared]
    class AssignPinToNewTagMenuItem : SingleSubjectMenuItem
    {
        protected override void InternalExecuteDefault(object subject)
        {
            // Direct cast: a subject that is not a Pin throws InvalidCastException here.
            Pin pin = (Pin)subject;

            var inputDialog = new UI.Utils.SimpleTextInputDialog
            {
                SubHeading = String.Format(Sequences.IDE.Properties.Resources.PleaseEnterANameForTheNewTagFor01, pin.Name,
                    TypeToStringConverter.Convert(pin.Type)),
                InputValidator = InputValidator

            };
            inputDialog.Title = Sequences.IDE.Properties.Resources.CreateNewTag;
            var result = WindowManager.ShowCenteredDialog(inputDialog);
            // ShowCenteredDialog yields a nullable bool, and a null or false result (dialog
            // dismissed) leaves the pin untouched.
            if (result != null && result.Value == true)
            {
                String tagName = (String)inputDialog.UserInput;
                AssignPinHelper.ToNewTag(pin, tagName);
            }
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            Pin pin = subject as Pin;

            if (pin == null)
                return false;

            // With TagBlocks support any pin qualifies, so the type check below is skipped.
            if (Host.GetSingletonService<ISystemInformation>().IsFeatureSupported("TagBlocks"))
                return true;

            // At least one type must be supported.
            return SupportedTypes.Any(tw => TypeHelper.IsSubType(pin.Type, SystemTypeResolver.TypeFromName(tw)));
        }

        private string InputValidator(string proposedName)
        {
            string fullyQualifiedName = "";
            // For an invalid name, the text left in the ref argument is returned as the rejection
            // message.
            if (!ObjectRegister.IsFullyQualifiedNameValid(proposedName, ref fullyQualifiedName))
                return fullyQualifiedName;

            if (Host.Register.Exists(proposedName))
            {
                var component = Host.Register.GetComponent(proposedName) as ITag;
                if (component == null)
                    return Sequences.IDE.Properties.Resources.AnObjectWithName + proposedName + Sequences.IDE.Properties.Resources.AlreadyExistsPleaseUseADifferentName;
                // Prefers the resolver's short type name and falls back to the CLR full name when
                // there is none.
                string datatypeDescription = SystemTypeResolver.HasShortName(component.DataType)
                        ? SystemTypeResolver.TypeToName(component.DataType)
                        : component.DataType.FullName;
                return String.Format(Designer.Sequences.IDE.Properties.Resources._0datatype1AlreadyExistsPleaseUseADifferent, proposedName, datatypeDescription);
            }
            else
            {
                // An empty string is returned for a name not yet in the register.
                return String.Empty;
            }
        }
    }
}
