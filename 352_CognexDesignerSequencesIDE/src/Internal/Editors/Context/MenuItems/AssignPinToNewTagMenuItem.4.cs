/*
 * Context menu entry for a pin that asks the user for a tag name, checks it through
 * TagNameValidator, and on confirmation hands the pin and name to AssignPinHelper.ToNewTag with
 * the memory tag resolver. AssignPinHelper.CanBeAssignedToTag decides visibility. The item is
 * enabled only when every existing link on the pin can be disconnected and the pin's access
 * control, if it has one, allows assigning.
 */
namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems {
    using System;
    using System.Composition;
    using System.Linq;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Core.Tags;
    using Cognex.Designer.IDE;
    using Cognex.Designer.IDE.Converters;
    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using Cognex.Designer.IDE.Internal.Converters;
    using Cognex.Designer.Sequences.IDE.Internal.Actions;
    using Cognex.Designer.Sequences.Internal;
    using Cognex.Designer.UI.Utils;
    using Properties;
    /// <summary>
    /// The menu item to create a new tag for a pin
    /// </summary>
    [ExportContextMenuEntry( typeof( Resources ), nameof( Resources._AssignToNewTag ), null, OrderSet = 1.0, CategorySet = "1New" )]
    [Shared]
    internal partial class AssignPinToNewTagMenuItem : SingleSubjectMenuItem {
        protected override void InternalExecuteDefault( object subject ) {
            // Get the pin
            var pin = ( Pin )subject;

            // Create the request dialog
            var tagNameWindow = new SimpleTextInputDialog {
                Title = Resources.CreateNewTag,
                SubHeading = string.Format( Resources.PleaseEnterANameForTheNewTagFor01, pin.Name, TypeToStringConverter.Convert( pin.Type ) ),
                InputValidator = this.TagNameValidator
            };
            // The result is compared with true, so both false and null (dialog closed or
            // cancelled) leave the pin unchanged.
            var r = WindowManager.ShowCenteredDialog( tagNameWindow );

            // Process the answer
            if( r == true ) {
                var tagName = tagNameWindow.UserInput;
                AssignPinHelper.ToNewTag( pin, tagName, this.MemoryTagResolver );
            }
        }

        protected override bool InternalGetIsEnabled( object subject ) {
            // One link that refuses disconnection disables the item; a pin with no links passes
            // this check.
            if( ( subject as Pin ).GetAllLinks().Any( link => !link.SourcePin.CanDisconnectLinkTo( link.DestinationPin ) ) ) {
                return false;
            }

            // Subjects that do not implement IPinAccessControl count as enabled.
            return ( subject as IPinAccessControl )?.CanAssignToTag() ?? true;
        }

        protected override bool InternalGetIsVisible( object subject ) {
            return AssignPinHelper.CanBeAssignedToTag( subject as Pin );
        }

        /// <summary>
        /// An empty string means the name is accepted; any other value is the error text. The
        /// syntax check runs first, so the register is only queried for well-formed names.
        /// </summary>
        private string TagNameValidator( string tagName ) {
            var error = string.Empty;
            if( !ObjectRegister.IsFullyQualifiedNameValid( tagName, ref error ) ) {
                return error;
            }

            // Check for existing tag
            if( Host.Register.Exists( tagName ) ) {
                if( Host.Register.GetComponent( tagName ) is ITag tag ) {
                    // The message uses the resolver's short type name when one exists, otherwise
                    // the type's full name.
                    var dataType = SystemTypeResolver.HasShortName( tag.DataType ) ? SystemTypeResolver.TypeToName( tag.DataType ) : tag.DataType.FullName;
                    return string.Format( Resources._0datatype1AlreadyExistsPleaseUseADifferent, tagName, dataType );
                } else {
                    // The name is taken by a registered object that is not a tag.
                    return Resources.AnObjectWithName + tagName + Resources.AlreadyExistsPleaseUseADifferentName;
                }
            }

            return string.Empty;
        }
    }
}
