/*
 * Lets the user edit a list of subnet definitions: a caller sets SubNets, the list box shows one
 * row per entry in list order, and add, details and delete change the private list and then
 * rebuild the rows. Add and details open a details screen and apply its Subnet only when that
 * screen closes with OK, while delete first asks for confirmation. Because rows are rebuilt in
 * list order, a row index equals the list index.
 */
using Cognex.Telvaren.Controls;
using System;
using System.Collections.Generic;
using Cognex.Telvaren.UserInterface;
using System.ComponentModel;

namespace Cognex.Telvaren.PlugIn.Embedded.RemoteSubnet
{
    using Strings = Cognex.Telvaren.VisionView.Strings;
	public partial class RemoteSubnetConfigScreen : TelvarenScreen
	{
		private TelvarenOKCancelPresenter _closePresenter;
		private TelvarenGroupAlignmentPresenter _alignmentPresenter;
		/// <summary>
		/// Source of truth for the rows in lstSubnets; row order follows this list.
		/// </summary>
		private List<SubnetDef> _subnets = new List<SubnetDef>();

		/// <summary>
		/// Constructor
		/// </summary>
		public RemoteSubnetConfigScreen()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			_closePresenter = new TelvarenOKCancelPresenter(this, btnOk, btnCancel, btnOk_Click, null, true);
			_alignmentPresenter = new TelvarenGroupAlignmentPresenter(this, grpPanel, false);
		}

		public SubnetDef[] SubNets
		{
			get { return _subnets.ToArray(); }
			set
			{
				// A new list is built, so later adds and removes do not change the caller's array.
				_subnets = new List<SubnetDef>(value);
				RefreshList();
			}
		}

		private void RefreshList()
		{
			lstSubnets.BeginUpdate();
			try
			{
				lstSubnets.Items.Clear();
				foreach (SubnetDef subnet in _subnets)
				{
					lstSubnets.AddTextItem(subnet.Label);
				}
			}
			finally
			{
				lstSubnets.EndUpdate();
			}
			// Button states are recomputed after the rebuild so they match the current selection.
			UpdateControls();
		}

		private void UpdateControls()
		{
			btnAdd.Enabled = true;
			// Delete needs at least one selected row, Details exactly one.
			btnDelete.Enabled = lstSubnets.SelectedItems.Length > 0;
			btnDetails.Enabled = lstSubnets.SelectedItems.Length == 1;
		}

		private void lstSubnets_SelectionChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}

		#region Button Event Handlers

		private void btnOk_Click(object sender, CancelEventArgs e)
		{
		}

		#region Private methods

		private void btnAdd_Click(object sender, EventArgs e)
		{
			SubnetDef addedSubnet = new SubnetDef(null, null, "255.255.255.0", true, null, true);
			RemoteSubnetDetailsScreen scrnDetails = new RemoteSubnetDetailsScreen(addedSubnet);
			ScreenContainer.ShowScreen(scrnDetails, delegate(TelvarenDialogResult result)
			{
				if (result == TelvarenDialogResult.OK)
				{
					_subnets.Add(scrnDetails.Subnet);
					RefreshList();
					// The new subnet is last, so with 3 existing entries it lands in row 3, which
					// is selected and scrolled into view.
					lstSubnets.SelectItemInRow(_subnets.Count - 1, true);
					lstSubnets.MakeRowVisible(_subnets.Count - 1, false);
				}
			});
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			if (lstSubnets.SelectedRows.Length == 0)
			{
				return;
			}
			// Only the first selected row is used; its index is captured before the confirmation
			// and removed after OK.
			int selectedIndex = lstSubnets.SelectedRows[0];
			SubnetDef subnet = _subnets[selectedIndex];
			TelvarenMessageBox.Show(this, string.Format(Cognex.Telvaren.VisionView.Strings.Subnet0WillBeRemoved, subnet.Label),
				Cognex.Telvaren.VisionView.Strings.AreYouSure, System.Windows.Forms.MessageBoxButtons.OKCancel, delegate(TelvarenDialogResult result)
				{
					if (result == TelvarenDialogResult.OK)
					{
						_subnets.RemoveAt(selectedIndex);
						RefreshList();
					}
				});
		}

		private void btnDetails_Click(object sender, EventArgs e)
		{
			if (lstSubnets.SelectedRows.Length == 0)
			{
				return;
			}
			int index = lstSubnets.SelectedRows[0];
			RemoteSubnetDetailsScreen scrnDetails = new RemoteSubnetDetailsScreen(_subnets[index]);
			ScreenContainer.ShowScreen(scrnDetails, delegate(TelvarenDialogResult result)
			{
				if (result == TelvarenDialogResult.OK)
				{
					// The edited subnet replaces the entry at the same index, so list order is
					// kept and that row is reselected.
					_subnets[index] = scrnDetails.Subnet;
					RefreshList();
					lstSubnets.SelectItemInRow(index, true);
					lstSubnets.MakeRowVisible(index, false);
				}
			});
		}

		#endregion

		#endregion

	}
}
