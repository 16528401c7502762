/*
 * Context-menu command that removes the operation attached to a pin by setting it to null. It
 * shows only when the subject is a Pin. It is enabled only when the base check passes and the pin
 * currently has an operation.
 */
using System.Composition;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
	[ExportContextMenuEntry(typeof(Cognex.Designer.Sequences.IDE.Properties.Resources),
		nameof(Cognex.Designer.Sequences.IDE.Properties.Resources._DeleteOperation), null,
		OrderSet = 1d, CategorySet = "0New")]
	[Shared]
	internal class DeleteOperationMenuItem : SingleSubjectMenuItem
	{
		[ImportingConstructor]
		public DeleteOperationMenuItem(IDevEnvModeProvider modeProvider) : base(modeProvider)
		{
		}

		protected override void InternalExecuteDefault(object subject)
		{
			if (!(subject is Pin pin))
			{
				return;
			}

			pin.Operation = null;
		}

		protected override bool InternalGetIsEnabled(object subject)
		{
			if (!base.InternalGetIsEnabled(subject))
			{
				return false;
			}

			// A subject that is not a Pin yields null here, so it counts as disabled instead of
			// failing the cast.
			return (subject is Pin pin ? pin.Operation : null) != null;
		}

		protected override bool InternalGetIsVisible(object subject)
		{
			if (!(subject is Pin))
			{
				return false;
			}

			return true;
		}
	}
}
