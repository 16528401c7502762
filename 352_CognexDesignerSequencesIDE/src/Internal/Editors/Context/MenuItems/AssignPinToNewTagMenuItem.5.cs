/*
 * Adds a pin context-menu command that creates a new tag from a name the user types and assigns
 * the pin to it. The dialog's validator checks each candidate name against the object register
 * before the dialog can be confirmed. The accepted name, the pin and the injected memory tag
 * resolver are then handed to AssignPinHelper.ToNewTag, which does the actual creation and
 * assignment. Visibility is decided by AssignPinHelper.CanBeAssignedToTag, while enablement
 * depends on the pin's existing links and its access control.
 */
namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    using System;
    using System.Composition;
    using System.Linq;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Core.Tags;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE;
    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using Cognex.Designer.IDE.Internal.Converters;
    using Cognex.Designer.Implementation.Tags;
    using Cognex.Designer.Sequences.IDE.Internal.Actions;
    using Cognex.Designer.Sequences.Internal;
    using Cognex.Designer.UI.Utils;
    
    [ExportContextMenuEntry(typeof(Properties.Resources), "_AssignToNewTag", null, OrderSet = 1, CategorySet = "1New")]
    [Shared]
    internal class AssignPinToNewTagMenuItem : SingleSubjectMenuItem
    {
        /// <summary>
        /// Injected once through the constructor and passed unchanged to AssignPinHelper.ToNewTag
        /// on every execution.
        /// </summary>
        private readonly IMemoryTagResolver _resolver;

        [ImportingConstructor]
        public AssignPinToNewTagMenuItem(
            IDevEnvModeProvider modeProvider,
            IMemoryTagResolver resolver)
            : base(modeProvider)
        {
            _resolver = resolver;
        }

        protected override void InternalExecuteDefault(object subject)
        {
            Pin pin = (Pin)subject;
            SimpleTextInputDialog window = new SimpleTextInputDialog();

            window.SubHeading = string.Format(Properties.Resources.PleaseEnterANameForTheNewTagFor01, pin.Name, TypeToStringConverter.Convert(pin.Type));
            window.Title = Properties.Resources.CreateNewTag;

            // Returns string.Empty when the name is well formed and unused in the register, or
            // otherwise a message explaining why it is rejected.
            window.InputValidator = (string name) =>
            {
                ITag tag;
                string errorMessage = "";

                // Syntax is checked first, so a malformed name is never looked up in the register.
                if (!ObjectRegister.IsFullyQualifiedNameValid(name, ref errorMessage))
                {
                    return errorMessage;
                }

                if (!Host.Register.Exists(name))
                {
                    return string.Empty;
                }

                // A registered object that is not an ITag gets a generic "already exists" message,
                // because it has no data type to report.
                tag = Host.Register.GetComponent(name) as ITag;

                if (tag == null)
                {
                    return Properties.Resources.AnObjectWithName + name + Properties.Resources.AlreadyExistsPleaseUseADifferentName;
                }

                string typeName;
                // For an existing tag the message names its data type, using the resolver's short
                // name when one exists and the full .NET type name otherwise.
                if (SystemTypeResolver.HasShortName(tag.DataType))
                {
                    typeName = SystemTypeResolver.TypeToName(tag.DataType);
                }
                else
                {
                    typeName = tag.DataType.FullName;
                }

                return string.Format(Properties.Resources._0datatype1AlreadyExistsPleaseUseADifferent, name, typeName);
            };

            // The tag is created only when the dialog is confirmed; cancelling leaves the pin
            // unchanged.
            if (WindowManager.ShowCenteredDialog(window) == true)
            {
                string name = window.UserInput;

                AssignPinHelper.ToNewTag(pin, name, _resolver);
            }
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            // The item is disabled if any link on the pin cannot be disconnected.
            if (PinExtensions.GetAllLinks(subject as Pin).Any(link => !PinExtensions.CanDisconnectLinkTo(link.SourcePin, link.DestinationPin)))
            {
                return false;
            }

            // Subjects without IPinAccessControl are enabled once the link check passes; those
            // with it defer to CanAssignToTag.
            IPinAccessControl pinAccessControl = subject as IPinAccessControl;

            if (pinAccessControl != null)
            {
                return pinAccessControl.CanAssignToTag();
            }

            return true;
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            return AssignPinHelper.CanBeAssignedToTag(subject as Pin);
        }
    }
}
