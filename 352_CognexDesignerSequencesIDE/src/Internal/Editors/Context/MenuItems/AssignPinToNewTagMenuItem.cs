/*
 * Context menu command that creates a new tag for a pin. It asks for a name in a text dialog whose
 * validator rejects malformed fully qualified names and names already in the register. On
 * confirmation it hands the pin, the entered name and the injected memory tag resolver to
 * AssignPinHelper.ToNewTag. Enablement blocks pins with a link that cannot be disconnected and
 * defers to IPinAccessControl when the subject implements it; visibility comes from
 * AssignPinHelper.CanBeAssignedToTag.
 */
using System;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using System.Composition;
using System.Linq;
using System.Windows;

using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Internal.Converters;
using Cognex.Designer.Sequences.IDE.Internal.Actions;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Implementation.Tags;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    /// <summary>
    /// Provides an action to assign the connected tag to a new tag.
    /// </summary>
    [ExportContextMenuEntry(typeof(Properties.Resources), nameof(Properties.Resources._AssignToNewTag), null, OrderSet = 1, CategorySet = "1New")]
    [Shared]
    internal class AssignPinToNewTagMenuItem : SingleSubjectMenuItem
    {
        #region Private fields

        /// <summary>
        /// Not called here; only passed through to AssignPinHelper.ToNewTag.
        /// </summary>
        private readonly IMemoryTagResolver _resolver;

        #endregion
        
        #region Construction

        [ImportingConstructor]
        public AssignPinToNewTagMenuItem(IDevEnvModeProvider modeProvider, IMemoryTagResolver resolver) 
            : base(modeProvider)
        {
            _resolver = resolver;
        }

        #endregion

        #region IMenuItem overrides

        protected override void InternalExecuteDefault(object subject)
        {
            var pin = (Pin)subject;

            var dialog = new SimpleTextInputDialog();

            dialog.Title = Properties.Resources.CreateNewTag;
            dialog.SubHeading = string.Format(Properties.Resources.PleaseEnterANameForTheNewTagFor01, pin.Name, TypeToStringConverter.Convert(pin.Type));
            // An empty return value accepts the name, and any other string is the error message.
            // The syntax check runs first, so a malformed name reports that error before any
            // duplicate check.
            dialog.InputValidator = s =>
            {
                string errorMessage = "";

                // errorMessage starts empty and is filled by reference when the name is rejected.
                if (!ObjectRegister.IsFullyQualifiedNameValid(s, ref errorMessage))
                {
                    return errorMessage;
                }

                // A name that is taken gets one of two messages: the generic one when the existing
                // object is not a tag, or one that also states the tag's data type.
                if (Host.Register.Exists(s))
                {
                    var existingObject = Host.Register.GetComponent(s) as ITag;

                    if (existingObject == null)
                    {
                        return string.Concat(Properties.Resources.AnObjectWithName, s, Properties.Resources.AlreadyExistsPleaseUseADifferentName);
                    }

                    // Uses the resolver's short name when one exists and the type's
                    // namespace-qualified FullName otherwise.
                    string typeName = SystemTypeResolver.HasShortName(existingObject.DataType) ?
                        SystemTypeResolver.TypeToName(existingObject.DataType) : existingObject.DataType.FullName;

                    return String.Format(Properties.Resources._0datatype1AlreadyExistsPleaseUseADifferent, s, typeName);
                }

                return String.Empty;
            };

            var dr = dialog.ShowCenteredDialog();

            // Cancel or a null dialog result leaves the pin unchanged and creates no tag.
            if (!dr.GetValueOrDefault())
            {
                return;
            }

            AssignPinHelper.ToNewTag(pin, dialog.UserInput, _resolver);
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            var pin = subject as Pin;

            // tag connected, disable new tag menu entry
            if (pin.GetAllLinks().Any(link => !link.SourcePin.CanDisconnectLinkTo(link.DestinationPin)))
            {
                return false;
            }

            // has write access?
            if (subject is IPinAccessControl pinAccess)
            {
                // Subjects that implement access control make the final decision; all others fall
                // through to enabled.
                return pinAccess.CanAssignToTag();
            }

            return true;
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            return AssignPinHelper.CanBeAssignedToTag(subject as Pin);
        }

        #endregion
    }
}
