/*
 * Offers a context-menu command that creates a new tag for a pin and assigns the pin to it.
 * AssignPinHelper decides whether the item is visible. The item is enabled only when every link of
 * the pin can be disconnected and any access control on the pin allows tag assignment. Executing
 * it asks for a name in a modal text dialog validated by ValidateNewTagName. Only a confirmed
 * dialog passes the pin, the name and memoryTagResolver to AssignPinHelper.ToNewTag.
 */
#region Using Directives

using System;
using System.Composition;
using System.Linq;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Internal.Converters;
using Cognex.Designer.Implementation.Tags;
using Cognex.Designer.Sequences.IDE.Internal.Actions;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.UI.Utils;

#endregion

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources;
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), "_AssignToNewTag", CategorySet = "1New", OrderSet = 1d)]
    internal partial class AssignPinToNewTagMenuItem : SingleSubjectMenuItem
    {
        protected override void InternalExecuteDefault(object subject)
        {
            bool? valueOrDefault;
            string userInput;
            Pin pin = (Pin)subject;
            SimpleTextInputDialog simpleTextInputDialog = new SimpleTextInputDialog();
            simpleTextInputDialog.Title = Resources.CreateNewTag;
            simpleTextInputDialog.SubHeading = string.Format(Resources.PleaseEnterANameForTheNewTagFor01, pin.Name, TypeToStringConverter.Convert(pin.Type));
            simpleTextInputDialog.InputValidator = ValidateNewTagName;
            valueOrDefault = WindowManager.ShowCenteredDialog((System.Windows.Window)simpleTextInputDialog);
            bool flag = false;
            // !x == false holds only when x is true, so together with HasValue the tag is created
            // only when the dialog returned true; a false or null result leaves the pin untouched.
            if (!valueOrDefault.GetValueOrDefault() == flag && valueOrDefault.HasValue)
            {
                userInput = (string)simpleTextInputDialog.UserInput;
                AssignPinHelper.ToNewTag(pin, userInput, memoryTagResolver);
            }
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            // Any link whose source pin cannot disconnect from its destination disables the item;
            // a pin with no links passes this check.
            if ((subject as Pin).GetAllLinks().Any((SequenceLink link) => !link.SourcePin.CanDisconnectLinkTo(link.DestinationPin)))
            {
                return false;
            }
            // Pins that do not implement IPinAccessControl are treated as allowed.
            if (subject is IPinAccessControl pinAccessControl)
            {
                return pinAccessControl.CanAssignToTag();
            }
            return true;
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            return AssignPinHelper.CanBeAssignedToTag(subject as Pin);
        }

        /// <summary>
        /// Returns an empty string when the name is acceptable and an error text otherwise.
        /// </summary>
        private string ValidateNewTagName(string candidateName)
        {
            string errorMessage = "";
            // The name's syntax is checked before the register is queried, so an invalid name
            // never reaches the lookup.
            if (!ObjectRegister.IsFullyQualifiedNameValid(candidateName, ref errorMessage))
            {
                return errorMessage;
            }
            if (!Host.Register.Exists(candidateName))
            {
                return string.Empty;
            }
            // An existing name is rejected in every case; the cast only selects the message, which
            // names the data type when the object is a tag.
            ITag tag = Host.Register.GetComponent(candidateName) as ITag;
            if (tag == null)
            {
                return Resources.AnObjectWithName + candidateName + Resources.AlreadyExistsPleaseUseADifferentName;
            }
            // Uses the resolver's short name for the data type when it has one, otherwise the
            // type's full name.
            string dataTypeName = SystemTypeResolver.HasShortName(tag.DataType) ? SystemTypeResolver.TypeToName(tag.DataType) : tag.DataType.FullName;
            return string.Format(Resources._0datatype1AlreadyExistsPleaseUseADifferent, candidateName, dataTypeName);
        }
    }
}
