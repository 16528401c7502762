/*
 * Context-menu command that detaches the tag from a pin by clearing its Operation. The entry is
 * shown for any Pin. It is enabled only when the base check passes, the pin's access control (if
 * it implements one) allows disconnecting, and the pin currently has an Operation. Executing it on
 * a non-Pin subject does nothing.
 */
using System.Composition;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.Sequences.Internal.Pins;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
	using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Sequences.Resources would hide it
	[ExportContextMenuEntry(typeof(Resources), "_DisconnectTag", OrderSet = 1, CategorySet = "0New")]
	[Shared]
	internal class DisconnectTagMenuItem : SingleSubjectMenuItem
	{
		protected override void InternalExecuteDefault (object subject)
		{
			Pin pin = subject as Pin;
			if (pin != null)
				pin.Operation = null;
		}

		protected override bool InternalGetIsEnabled (object subject)
		{
			if(base.InternalGetIsEnabled(subject))
			{
				Pin pin = subject as Pin;
				IPinAccessControl pinAccessControl = pin as IPinAccessControl;
				if (pinAccessControl != null && !pinAccessControl.CanDisconnectTag())
					return false;
				// A non-Pin subject yields null here, so the entry is disabled.
				return pin?.Operation != null;
			}
			return false;
		}

		protected override bool InternalGetIsVisible (object subject)
		{
			return subject is Pin;
		}
	}
}
