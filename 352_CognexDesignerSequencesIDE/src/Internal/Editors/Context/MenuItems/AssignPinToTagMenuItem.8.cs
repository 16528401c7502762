/*
 * Lets the user bind a pin to a tag. Executing opens a TagBrowserWindow titled with the pin's name
 * and type, sets its zone from the pin's parent and its direction from the pin, and passes the
 * chosen tag to AssignPinHelper.ToTag. The item is shown only when the subject is a Pin.
 */
using System;
using System.Composition;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Internal.Converters;
using Cognex.Designer.Sequences.IDE.Internal.Actions;
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
	/// <summary>
	/// The menu item class for the pin item in the Context Menu.
	/// </summary>
	[Shared]
	[ExportContextMenuEntry(typeof(Cognex.Designer.Sequences.IDE.Properties.Resources), nameof(Cognex.Designer.Sequences.IDE.Properties.Resources._AssignToTag), null, OrderSet = 0, CategorySet = "1New")]
	public class AssignPinToTagMenuItem : SingleSubjectMenuItem
	{
		#region Overrides

		/// <inheritdoc/>
		protected override void InternalExecuteDefault(object subject)
		{
			// The direct cast throws for a non-Pin subject, so execution relies on the visibility
			// check having accepted only pins.
			Pin pin = (Pin)subject;
			TagBrowserWindow tagBrowserWindow = new TagBrowserWindow();
			tagBrowserWindow.Title = string.Format(Cognex.Designer.Sequences.IDE.Properties.Resources.TagSelectorFor01, (string)pin.Name, TypeToStringConverter.Convert(pin.Type));
			// A pin with no parent block leaves the browser's zone unset.
			if (pin.Parent != null)
			{
				tagBrowserWindow.Zone = pin.Parent.Handle.Zone;
			}
			// An output pin requires write access and gives its type as the source type, while an
			// input pin gives its type as the target type.
			if (!pin.IsInput)
			{
				tagBrowserWindow.WriteAccessRequired = true;
				tagBrowserWindow.FromDataType = pin.Type;
			}
			else
			{
				tagBrowserWindow.ToDataType = pin.Type;
			}

			// When ShowTags returns false, nothing is assigned and the pin is unchanged.
			if (tagBrowserWindow.ShowTags(null))
			{
				string resolvedTag = tagBrowserWindow.ResolvedTag;
				AssignPinHelper.ToTag(pin, resolvedTag);
			}
		}

		/// <inheritdoc/>
		protected override bool InternalGetIsVisible(object subject)
		{
			return subject is Pin;
		}
		#endregion
	}
}
