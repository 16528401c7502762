/*
 * Disconnects a pin. Executing clears the pin's Operation and asks the enclosing Sequence, which
 * is the pin's grandparent, to remove the pin's links. The item is shown for any Pin, but it is
 * enabled only when the pin has an Operation or when the sequence reports a link on the pin's
 * block and name.
 */
using System.Composition;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
	/// <summary>
	/// The menu item class for the pin item in the Context Menu.
	/// </summary>
	[Shared]
	[ExportContextMenuEntry(typeof(Cognex.Designer.Sequences.IDE.Properties.Resources), nameof(Cognex.Designer.Sequences.IDE.Properties.Resources._Disconnect), null, OrderSet = 0, CategorySet = "0New")]
	public class DisconnectPinMenuItem : SingleSubjectMenuItem
	{
		#region Overrides

		/// <inheritdoc/>
		protected override void InternalExecuteDefault(object subject)
		{
			Pin pin = subject as Pin;
			if (pin == null) return;

			// Execution assumes pin.Parent.Parent exists and is a Sequence. The cast throws
			// otherwise.
			pin.Operation = null;
			((Sequence)pin.Parent.Parent).RemoveLinks(pin);
		}

		/// <inheritdoc/>
		protected override bool InternalGetIsEnabled(object subject)
		{
			if (!base.InternalGetIsEnabled(subject))
			{
				return false;
			}

			Pin pin = subject as Pin;
			if (pin == null)
			{
				return false;
			}

			// the pin has a value
			if ((pin.Operation) != null)
			{
				return true;
			}

			// Without a parent block and its containing sequence, there is no link to look up, so
			// the item stays disabled.
			if (pin.Parent == null)
			{
				return false;
			}

			if (pin.Parent.Parent == null)
			{
				return false;
			}

			// the pin is connected: 
			return ((Sequence)(pin.Parent.Parent)).IsLinkConnected((string)pin.Parent.Handle.ShortName, pin.Name);
		}

		/// <inheritdoc/>
		protected override bool InternalGetIsVisible(object subject)
		{
			return subject is Pin;
		}

		#endregion
	}
}
