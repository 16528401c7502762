/*
 * Adds an "Assign To New Tag" context-menu entry for pins. It asks for a tag name in a text dialog
 * and then creates a tag with that name and binds the pin to it. The dialog checks each entered
 * name with AttemptCreateUserTag, and the tag is only created if the user confirms. The entry is
 * shown for every pin when the host supports tags, and otherwise only for pins whose type fits one
 * of the named supported types.
 */
using System;
using System.Linq;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.UserInterface;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Internal.Converters;
using Cognex.Designer.Sequences.IDE;
using Cognex.Designer.Sequences.IDE.Commands.Create.PinOperations;
using Cognex.Designer.Sequences.IDE.Internal.Actions;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    [Shared]
    [ExportContextMenuEntry(
        HeaderSet = "_Assign To New Tag",
        OrderSet = 1.0d,
        CategorySet = "1New")]
    internal class AssignPinToNewTagMenuItem : SingleSubjectMenuItem
    {
        protected override void InternalExecuteDefault(object subject)
        {
            // This is a direct cast, so a subject that is not a Pin throws InvalidCastException
            // instead of being ignored.
            var pin = (Pin)subject;

            var simpleInputBox = new SimpleTextInputDialog
            {
                Title = Cognex.Designer.Sequences.IDE.Properties.Resources.CreateNewTag,
                SubHeading = string.Format(
                    Cognex.Designer.Sequences.IDE.Properties.Resources.PleaseEnterANameForTheNewTagFor01,
                    pin.Name,
                    TypeToStringConverter.Convert(pin.Type)),
                InputValidator = AttemptCreateUserTag
            };

            // The dialog result is a nullable bool, so comparing it with true treats both cancel
            // (false) and null as "do nothing".
            var res = WindowManager.ShowCenteredDialog(simpleInputBox);

            if (res == true)
                AssignPinHelper.ToNewTag(pin, (string)simpleInputBox.UserInput);
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            var pin = subject as Pin;

            if (pin == null)
                return false;

            if (Host.SystemInformation.IsFeatureSupported(Features.TagSupport))
                return true;

            // Each entry in SupportedTypes is a type name, resolved to a Type; the pin qualifies
            // if its type is a subtype of any of them.
            return SupportedTypes.Any(tw => TypeHelper.IsSubType(pin.Type, SystemTypeResolver.TypeFromName(tw)));
        }
        
        
        /// <summary>
        /// Returns an error message for a name that is badly formed or already registered, and
        /// string.Empty when no registered object has that name.
        /// </summary>
        private string AttemptCreateUserTag(string tagName)
        {
            string errorMessage = "";
            if (!ObjectRegister.IsFullyQualifiedNameValid(tagName, ref errorMessage))
                return errorMessage;

            if (!Host.Register.Exists(tagName))
                return string.Empty;

            var tag = Host.Register.GetComponent(tagName) as ITag;
            if (tag != null)
            {
                // Uses the resolver's short name for the data type when one exists, and the full
                // .NET type name otherwise.
                var typeName = SystemTypeResolver.HasShortName(tag.DataType)
                    ? SystemTypeResolver.TypeToName(tag.DataType)
                    : tag.DataType.FullName;

                return string.Format(
                    Properties.Resources._0datatype1AlreadyExistsPleaseUseADifferent,
                    tagName,
                    typeName);
            }

            // The name belongs to a registered object that is not a tag, so the message cannot
            // give a data type.
            return string.Concat(
                Properties.Resources.AnObjectWithName,
                tagName,
                Properties.Resources.AlreadyExistsPleaseUseADifferentName);
        }
    }

}
