/*
 * Lets the user pick the table that a database writer block writes to. The dialog is seeded with
 * the block's current table, and the block is updated only if the dialog is confirmed with a
 * different table.
 */
using System;
using System.Composition;
using System.Runtime.CompilerServices;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Sequences.IDE.Internal.Windows;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
	/// <summary>
	/// Editor for database writer blocks
	/// </summary>
	[Export(typeof(IObjectEditor))]
    internal class DatabaseWriterBlockObjectEditor : ObjectEditor<DataBaseWriterBlock>
	{
		/// <summary>
		/// Open Editors view
		/// </summary>
		/// <param name="subject">Subject to assign</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Open(IApplicationComponent subject, string path = "")
		{
			var vm = new DatabaseWriterConfiguration();
			var table = ((DataBaseWriterBlock)subject).SelectedTable;
			vm.SelectedTable = table;
			// Only a dialog result equal to true applies the choice; any other result leaves the
			// block unchanged.
			if (WindowManager.ShowCenteredDialog(vm) == true)
			{
				// An unchanged table skips the setter; string.Equals also counts two null tables
				// as equal.
				if (string.Equals(table, vm.SelectedTable))
				{
					return;
				}

				((DataBaseWriterBlock)subject).SelectedTable = vm.SelectedTable;
			}
		}
	}
}
