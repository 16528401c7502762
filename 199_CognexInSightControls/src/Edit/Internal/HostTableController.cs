using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using Cognex.InSight;
using Cognex.InSight.Sensor;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Explorer.Resources;
using Cognex.InSight.Controls.Resources;


namespace Cognex.InSight.Controls.Edit.Internal
{
	public class HostTableController
	{
		private SolmetorNetworkSettings mNetworkSettings;
		private SolmetorHostTableCollection mHostTable;
		private readonly IHostTableView mView;
		private SolmetorHostTableCollection mViewHostTable;
		private SolmetorInSight mInSight;
		private string mHelpKeyword;

		private bool mAllowIconToBeSpecified = true;
		/// <summary>
		/// This value limits only how far the Add button is enabled, and a larger number can still
		/// be set through MaxEntries.
		/// </summary>
		private int mMaxEntries = 32;	// Default.  Applies only to the Insight Explorer
										// Hosts dialog which must never exceed 32 entries.

		public HostTableController(IHostTableView view)
		{
			mView = view;

			mView.Add += new EventHandler(mView_Add);
			mView.Edit += new EventHandler(mView_Edit);
			mView.Remove += new EventHandler(mView_Remove);
			mView.SelectionChanged += new EventHandler(mView_SelectionChanged);
			mView.Accept += new EventHandler(mView_Accept);
			this.AllowIconToBeSpecified = true;
		}


		#region Association view helper methods

		private void InitializeView()
		{
			List<HostTableItem> lvItems = new List<HostTableItem>();
			for (int i = 0; i < mViewHostTable.Count; i++)
			{
				lvItems.Add(this.CreateItem(mViewHostTable[i]));
			}
			mView.Items = lvItems;
		}


		private HostTableItem CreateItem(SolmetorHost newHost)
		{
			string iconString = string.Empty;
			SolmetorHostTableEntry entry = newHost as SolmetorHostTableEntry;
			if (entry != null)
			{
				string autoText = string.Empty;
				if (entry.AutoResolve)
				{
					// Literal English text, not a localized resource, put in front of the icon
					// text.
					autoText = "Auto Resolve or ";
				}
				iconString = string.Format("{0}{1}", autoText, SolmetorHostIconTypeItem.GetText(entry.IconType));
			}
			if (string.IsNullOrEmpty(iconString))
				iconString = SolmetorHostIconTypeItem.GetText(SolmetorSensorIconType.Generic);

			HostTableItem itm = new HostTableItem()
			{
				HostName = newHost.Name,
				IPAddress = newHost.IPAddressString,
				Icon = iconString,
			};
			return itm;
		}

		#endregion

		public bool AllowIconToBeSpecified
		{
			get { return mAllowIconToBeSpecified; }
			set
			{
				mAllowIconToBeSpecified = value;
				mView.IsIconEditable = value;
			}
		}

		/// <summary>
		/// Set SolmetorNetworkSettings to display host collections of SolmetorNetworkSettings
		/// </summary>
		public SolmetorNetworkSettings NetworkSettings
		{
			get { return mNetworkSettings; }
			set
			{
				mNetworkSettings = value;
				if (mNetworkSettings != null)
				{
					mView.ShowFavorHostTableOverDns = true;
					mView.FavorHostTableOverDns = mNetworkSettings.HostTableFavored;
					// The view edits the settings' own collection in place; mHostTable is left
					// unchanged on this path.
					mViewHostTable = mNetworkSettings.HostTable;
					this.InitializeView();
					this.SetButtonEnabledStates(mView.SelectedCount);
				}
			}
		}


		/// <summary>
		/// Set SolmetorHostTableCollection to display host collections of SolmetorSensors
		/// </summary>
		public SolmetorHostTableCollection HostTableCollection
		{
			get { return mHostTable; }
			set
			{
				mHostTable = value;
				mViewHostTable = value;
				if (mHostTable != null)
				{
					mView.ShowFavorHostTableOverDns = false;
					this.InitializeView();
					this.SetButtonEnabledStates(mView.SelectedCount);
				}
			}
		}

		/// <summary>
		/// Set the maximum number of entries that can be added.
		/// </summary>
		public int MaxEntries
		{
			get { return mMaxEntries; }
			set
			{
				if (mMaxEntries != value)
				{
					mMaxEntries = value;
					this.SetButtonEnabledStates(mView.SelectedCount);
				}
			}
		}

		/// <summary>
		/// SolmetorInsight must be supplied to support Add/Edit dialog.  This is so the dialog can 
		/// construct one of its controls.
		/// </summary>
		public SolmetorInSight InSight
		{
			get { return mInSight; }
			set { mInSight = value; }
		}

		/// <summary>
		/// Set the keyword to associate with F1 (Help) command from this dialog and
		/// its subsequent Add/Edit dialogs for displaying help.  Can be set to null.
		/// </summary>
		public string HelpKeyword
		{
			get { return mHelpKeyword; }
			set { mHelpKeyword = value; }
		}

		#region View Event Handlers

		void mView_Add(object sender, EventArgs e)
		{
			using (AddEditHostDialog dlg = new AddEditHostDialog())
			{
				dlg.AllowIconToBeSpecified = this.mAllowIconToBeSpecified;
				// The entry is added to the table only after OK, so a cancelled dialog leaves the
				// table untouched.
				SolmetorHostTableEntry newHost = new SolmetorHostTableEntry("", null);
				dlg.InSight = mInSight;
				dlg.HostTable = mViewHostTable;
				dlg.AddMode = true;
				dlg.Subject = newHost;
				dlg.HelpKeyword = mHelpKeyword;
				dlg.ShowDialog();

				if (dlg.DialogResult == DialogResult.OK)
				{
					mViewHostTable.Add(newHost);
					mView.Items.Add(this.CreateItem(newHost));
				}

				this.SetButtonEnabledStates(mView.SelectedCount);
			}//using
		}

		//
		// Only the first selected item is edited
		//
		void mView_Edit(object sender, EventArgs e)
		{
			HostTableItem viewItem = mView.SelectedItems.FirstOrDefault();
			if (viewItem != null)
			{
				// Rows are mapped back to entries by host name, which relies on names being unique
				// (enforced by the add/edit check).
				SolmetorHostTableEntry subject = mViewHostTable[viewItem.HostName];
				if (subject != null)
				{
					using (AddEditHostDialog dlg = new AddEditHostDialog())
					{
						dlg.AllowIconToBeSpecified = this.mAllowIconToBeSpecified;
						dlg.InSight = mInSight;
						dlg.Subject = subject;
						dlg.HostTable = mViewHostTable;
						dlg.AddMode = false;
						dlg.HelpKeyword = mHelpKeyword;
						dlg.ShowDialog();

						if (dlg.DialogResult == DialogResult.OK)
						{
							// Looked up again by the name that may have just been changed, because
							// the old name no longer finds the entry.
							subject = mViewHostTable[dlg.Subject.Name];
							mView.Update(viewItem, this.CreateItem(subject));
						}
					}//using
				}
			}

			this.SetButtonEnabledStates(mView.SelectedCount);
		}

		//
		// the list box must allow multi-select for mass deleting
		// 
		void mView_Remove(object sender, EventArgs e)
		{
			if (mView.SelectedCount > 0)
			{
				string strDialog = Cognex.InSight.Explorer.Resources.Resource.ConfirmHostTableEntryDeleteMessage;
				if (mView.SelectedCount > 1)
				{
					strDialog = EditControls.ConfirmHostTableEntryDeleteMultipleMessage;
				}

				if (SolmetorMessageBox.Show(strDialog
										, Resource.GeneralStringConfirmDelete
										, SolmetorMessageBoxButtons.YesNo
										, SolmetorMessageBoxIcons.Question) == SolmetorDialogResult.Yes)
				{
					// If a row has no matching entry, it is still removed from the view.
					foreach (HostTableItem viewItem in mView.SelectedItems)
					{
						SolmetorHostTableEntry subject = mViewHostTable[viewItem.HostName];
						if (subject != null)
						{
							mViewHostTable.Remove(subject);
						}
						mView.Items.Remove(viewItem);
					}
				}
			}

			this.SetButtonEnabledStates(mView.SelectedCount);
		}

		void mView_SelectionChanged(object sender, EventArgs e)
		{
			this.SetButtonEnabledStates(mView.SelectedCount);
		}

		void mView_Accept(object sender, EventArgs e)
		{
			if (mNetworkSettings != null)
			{
				mNetworkSettings.HostTableFavored = mView.FavorHostTableOverDns;
			}
		}

		#endregion View Event Handlers

		private void SetButtonEnabledStates(int selectedItemsCount)
		{
			if (selectedItemsCount > 0)
			{
				mView.EditEnabled = true;
				mView.DeleteEnabled = true;
			}
			else
			{
				mView.EditEnabled = false;
				mView.DeleteEnabled = false;
			}

			// Add is disabled once the count reaches the limit; for example, with 32 entries and
			// the default limit of 32 it is off. It also stays off until a table has been
			// assigned.
			mView.AddEnabled = (mViewHostTable != null && mViewHostTable.Count < mMaxEntries);
		}
	}
}
