/*
 * Edits a configurable block's property definitions in a centered modal dialog and writes the
 * edited definitions back only when the dialog result is true. The item is visible only for
 * ConfigurableBlock subjects whose runtime type has no FixedPinConfigurationAttribute, so blocks
 * with fixed pin configuration never offer this command.
 */
using System.Composition;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Sequences.IDE.Internal.Windows;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
	/// <summary>
	/// The menu item class for the block item in the Context menu.
	/// </summary>
	[Shared]
	[ExportContextMenuEntry(typeof(Cognex.Designer.Sequences.IDE.Properties.Resources), nameof(Cognex.Designer.Sequences.IDE.Properties.Resources._ConfigureIO), null, OrderSet = 0, CategorySet = "0New")]
	internal class ConfigureIOMenuItem : SingleSubjectMenuItem
	{
		/// <inheritdoc/>
		protected override void InternalExecuteDefault(object subject)
		{
			BlockPropertyConfiguration blockPropertyForm = new BlockPropertyConfiguration();
			// The dialog starts from the block's current definitions.
			blockPropertyForm.PropertyDefinitions = ((ConfigurableBlock)subject).PropertyDefinitions;

			bool? dialogResult = WindowManager.ShowCenteredDialog(blockPropertyForm);

			// A false or null result leaves the block's definitions as they were.
			if (dialogResult == true)
			{
				((ConfigurableBlock)subject).PropertyDefinitions = blockPropertyForm.PropertyDefinitions;
			}
		}

		/// <inheritdoc/>
		protected override bool InternalGetIsVisible(object subject)
		{
			if (subject is ConfigurableBlock block)
			{
				// The attribute check runs against the block's runtime type on every visibility
				// query.
				bool attributesFound = new AttributeLoader<FixedPinConfigurationAttribute>(block.GetType()).AttributesFound;

				return !attributesFound;
			}
			return false;
		}
	}
}
