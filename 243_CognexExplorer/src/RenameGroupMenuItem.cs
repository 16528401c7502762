/*
 * Menu item with an F2 hint, labelled from the rename-group resource, whose click starts in-place
 * editing of the grid cell it was built for.
 */
namespace Cognex.Explorer {
	using System;
	using System.Diagnostics.Contracts;
	using Telerik.WinControls.UI;

	internal class RenameGroupMenuItem : ThemedRadMenuItem {
		public RenameGroupMenuItem(GridViewCellInfo cell) {
			Contract.Requires(cell != null);
			Cell = cell;
			HintText = "F2";
			Text = Resources.Explorer.NetworkGridRenameGroup;
		}

		public GridViewCellInfo Cell { get; }

		protected override void OnClick(EventArgs e) {
			Cell.BeginEdit();
		}
	}
}
