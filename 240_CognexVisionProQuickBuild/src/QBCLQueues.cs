using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;

using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.ToolGroup;
using Cognex.VisionPro.QuickBuild.Implementation;
using Cognex.VisionPro.QuickBuild.Implementation.Internal;
using Cognex.VisionPro.QuickBuild.Controls.Resources;

namespace Cognex.VisionPro.QuickBuild
{
	public class CogUserQueue : CogJobQueues
	{
		const string showLastRunRecordLinkName = "ShowLastRunRecordForUserQueue";
		CheckBox chkShowImageAndGraphics = new CheckBox();
		/// <summary>
		/// CogUserQueue Constructor
		/// </summary>
		public CogUserQueue()
		{
			lblDescription.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RklblDescriptionCogJobQueues");
			// The user queue has no size setting, so the size label and spinner are hidden.
			lblRealtimeQueueSize.Visible = false;
			numResults.Visible = false;
			this.Icon = new System.Drawing.Icon(typeof(CogUserQueue), "Icons.manage-user-queue.ico");

			chkShowImageAndGraphics.Name = "chkShowImageAndGraphics";
			chkShowImageAndGraphics.Size = new System.Drawing.Size(262, 18);
			chkShowImageAndGraphics.TabIndex = 13;
			chkShowImageAndGraphics.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			chkShowImageAndGraphics.CheckedChanged += new System.EventHandler(this.chkShowImageAndGraphics_CheckedChanged);
			chkShowImageAndGraphics.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkChkShowImageAndGraphicsCogJobQueues");
			chkShowImageAndGraphics.Visible = true;
			Controls.Add(chkShowImageAndGraphics);
			chkShowImageAndGraphics.BringToFront();
			// The position is computed from the form width after adding, so the box sits 20 pixels
			// in from the right edge. The right anchor keeps it there when the form is resized.
			chkShowImageAndGraphics.Location = new System.Drawing.Point(this.Width - chkShowImageAndGraphics.Width - 20, 88);
		}

		/// <summary>
		/// Show tips on the controls in this control if true, else turn off tips
		/// </summary>
		/// <param name="show">true to show tips on controls in this dialog, false to turn off tips</param>
		protected override void ShowTips(bool show)
		{
			// An empty string removes the tip.
			toolTip1.SetToolTip(chkShowImageAndGraphics, (show ? CogLocalizer.GetString(typeof(CogResourceKeys), "RkChkShowImageAndGraphicsTipCogJobQueues") : ""));
		}

		/// <summary>
		/// Change state of UI controls
		/// </summary>
		/// <remarks>If true, this method enables user-interface controls for user queue, false disables controls.</remarks>
		protected override void ChangeControlsState(bool state)
		{
			dgvItems.Enabled = state;
			chkShowImageAndGraphics.Enabled = state;
			cboJobName.Enabled = state;
		}

		/// <summary>
		/// Displays user queue correcponding to the Job.
		/// </summary>
		/// <param name="job">CogJob whose results are being displayed.</param>
		protected override void FillInQueue(CogJob job)
		{
			// Setting the state below raises CheckedChanged only if it actually changes. Disabling
			// the box first makes the handler treat that change as a reload: it re-enables the box
			// and returns without adding or removing the last-run-record link. If the box is
			// already unchecked, no event fires, so it is left enabled.
			if (chkShowImageAndGraphics.CheckState != CheckState.Unchecked)
				chkShowImageAndGraphics.Enabled = false;
			chkShowImageAndGraphics.CheckState = CheckState.Unchecked;
			dgvItems.Rows.Clear();

			for (int i = 0; i < job.VisionToolLinkCount; i++)
			{
				CogVTLink link = job.VisionToolLink(i);
				if ((link.DestinationQueue & CogDestinationQueueConstants.User) == CogDestinationQueueConstants.User)
				{
					// The last-run-record link is shown through the checkbox, not as a grid row,
					// so it can't be renamed or removed from the list.
					if (link.LinkName == showLastRunRecordLinkName)
					{
						// Same rule as above: disable only when the state will really change, so
						// the handler swallows exactly this one programmatic change and does not
						// touch the job's links.
						if (chkShowImageAndGraphics.CheckState != CheckState.Checked)
							chkShowImageAndGraphics.Enabled = false;
						chkShowImageAndGraphics.CheckState = CheckState.Checked;
					}
					else
						dgvItems.Rows.Add(link.LinkName, link.SourcePath);
				}
			}

			// Editing is allowed only while the job is stopped. This call also sets the checkbox's
			// final Enabled state after the suppression trick above.
			ChangeControlsState(job.State == CogJobStateConstants.Stopped);
		}

		/// <summary>
		/// Displays a modal dialog which allows user to choose a property and add it to the list of links
		/// for the user queue.
		/// </summary>
		protected override void ShowEditResultsQueue()
		{
			mBrowser = new CogPropertyBrowser();

			CogJob job = mJobManager.Job(cboJobName.SelectedItem as string);
			mBrowser.Text = string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkMBrowserCogJobQueues"), job.Name);
			mBrowser.Subject = job.VisionTool as CogToolGroup;

			mBrowser.AddUserQueueEvent += new CogPropertyBrowser.CogAddToQueueEventHandler(mBrowser_AddUserQueueEvent);
			mBrowser.ShowRealTimeQueueButton(false);
			mBrowser.ShowDialog();
			// Detach before disposing so the browser holds no reference to this form. mBrowser is
			// cleared because the add handler reads it.
			mBrowser.AddUserQueueEvent -= new CogPropertyBrowser.CogAddToQueueEventHandler(mBrowser_AddUserQueueEvent);
			mBrowser.Dispose();
			mBrowser = null;
		}

		/// <summary>
		/// Remove NAME object from the collection
		/// </summary>
		/// <param name="name">object to remove</param>
		protected override void RemoveName(string name)
		{
			try
			{
				// Grid rows come only from links carrying the User bit, so the XOR below clears
				// that bit. A link that was User-only ends with no queue bits and is removed. A
				// link still marked Realtime stays.
				CogJob job = mJobManager.Job(cboJobName.SelectedItem as string);
				// Find the appropriate VT link
				CogVTLink oldLink = job.VisionToolLink(name);

				// Split off the User Queue bit
				oldLink.DestinationQueue = oldLink.DestinationQueue ^ CogDestinationQueueConstants.User;

				// If the VT Link is only associated with the Realtime queue, don't delete it
				if (oldLink.DestinationQueue != CogDestinationQueueConstants.Realtime)
					job.VisionToolLinkRemove(oldLink);
			}
			catch (Exception ex)
			{
				displayMessage(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkRemoveNameCogJobQueues"), ex.Message));
			}
		}

		/// <summary>
		/// Change name of old link to new link
		/// </summary>
		/// <param name="oldname">old link name</param>
		/// <param name="newname">new link name</param>
		protected override void RenameLink(string oldname, string newname)
		{
			try
			{
				CogJob job = mJobManager.Job(cboJobName.SelectedItem as string);
				
				// Find the appropriate VT Link with the old name allowing duplicate names
				CogVTLink link = job.VisionToolLink(oldname, CogDestinationQueueConstants.User);

				//rename the existing isolated link
				link.LinkName = newname;
			}
			catch (Exception ex)
			{
				displayMessage(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkRenameLink"), ex.Message));
			}
		}

		void mBrowser_AddUserQueueEvent(object sender, EventArgs e)
		{
			try
			{
				string path = CogToolTerminals.ConvertMemberInfosToPath(mBrowser.grid.SelectedProperty.Path);
				string nextname = GetNextLinkName();
				// A null or blank name cancels the add without a message.
				if(nextname == null || nextname.Trim() == "")
					return;

				CogJob job = mJobManager.Job(cboJobName.SelectedItem as string);

				//Try to find a link that corresponds to this path, if a link does exist, simply add the
				//user queue bit to it
				//if a link with the path does not appear, create a new link
				CogVTLink link = null;
				try
				{
					// Links are looked up by name, not by path. When no link has this name the
					// lookup throws, and the catch below creates a new link. When a link exists
					// under another queue, only this queue's bit is added, and its existing path
					// is kept.
					link = job.VisionToolLink(nextname);

					//if the link appears
					if (link != null && link.LinkName == nextname)
					{
						if ((link.DestinationQueue & CogDestinationQueueConstants.User) == CogDestinationQueueConstants.User)
						{
							displayMessage(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkMBrowser_AddUserQueueEvent1CogJobQueues"), nextname));
							return;
						}
						else
							link.DestinationQueue |= CogDestinationQueueConstants.User;
					}
				}
				catch
				{
					// In dependent mode the link goes to the job manager's owned dependent instead
					// of the selected job.
					if (!this.DependentMode)
						job.VisionToolLinkAdd(new CogVTLinkResult(nextname, job.VisionTool, path, CogDestinationQueueConstants.User));
					else
						mJobManager.OwnedDependent.VisionToolLinkAdd(new CogVTLinkResult(nextname, mJobManager.OwnedDependent.VisionTool, path, CogDestinationQueueConstants.User));
				}
				// The row is added on both paths, but not when the name is already in this queue,
				// because that branch returns first.
				dgvItems.Rows.Add(nextname, path);
			}
			catch (CogNotStoppedException)
			{
				displayMessage(CogLocalizer.GetString(typeof(CogResourceKeys), "RkMBrowser_AddUserQueueEvent2CogJobQueues"));
			}
			catch (Exception ex)
			{
				displayMessage(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkMBrowser_AddUserQueueEvent3CogJobQueues"), ex.Message));
			}
		}

		private void chkShowImageAndGraphics_CheckedChanged(object sender, System.EventArgs e)
		{
			// A disabled box here means FillInQueue changed the state while loading. Re-enable it
			// and skip the link change so that loading a job never edits it.
			if (!chkShowImageAndGraphics.Enabled)
			{
				chkShowImageAndGraphics.Enabled = true;
				return;
			}

			try
			{
				CogJob job = mJobManager.Job(cboJobName.SelectedItem as string);
				// Checking adds a last-run-record link under the fixed name. Unchecking removes it
				// by that same name.
				if (chkShowImageAndGraphics.Checked)
					job.VisionToolLinkAdd(new CogVTLinkLastRunRecords(showLastRunRecordLinkName, job.VisionTool, CogDestinationQueueConstants.User));
				else
					job.VisionToolLinkRemove(showLastRunRecordLinkName);
			}
			catch (Exception ex)
			{
				displayMessage(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkChkShowImageAndGraphics_CheckedChangedCogJobQueues"), ex.Message));
			}
		}
	}

	public class CogRealtimeQueue : CogJobQueues
	{
		/// <summary>
		/// CogRealtime Constructor
		/// </summary>
		public CogRealtimeQueue()
		{
			lblDescription.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkLblDescription2CogJobQueues");
			numResults.ValueChanged += new System.EventHandler(this.numResults_ValueChanged);
			numResults.Leave += new System.EventHandler(this.numResults_Leave);
			this.Icon = new System.Drawing.Icon(typeof(CogRealtimeQueue), "Icons.manage-realtime-queues.ico");
		}

		/// <summary>
		/// select job specified after list of jobs is available
		/// </summary>
		/// <param name="job">a CogJob which become the selected job after empty window</param>
		public void selectJob(CogJob job)
		{
			// IndexOf returns -1 when the job name is not listed, and SelectedIndex = -1 leaves no
			// job selected.
			this.cboJobName.SelectedIndex = this.cboJobName.Items.IndexOf(job.Name);
		}
		#region        Event Handlers
		/// <summary>
		/// Change state of UI controls
		/// </summary>
		/// <remarks>If true, this method enables user-interface controls for real-time queue, false disables controls.</remarks>
		protected override void ChangeControlsState(bool state)
		{
			dgvItems.Enabled = state;
			numResults.Enabled = state;
		}

		/// <summary>
		/// Displays real-time queue correcponding to the Job.
		/// </summary>
		/// <param name="job">CogJob whose results are being displayed.</param>
		protected override void FillInQueue(CogJob job)
		{
			dgvItems.Rows.Clear();
			for (int i = 0; i < job.VisionToolLinkCount; i++)
			{
				CogVTLink link = job.VisionToolLink(i);
				if ((link.DestinationQueue & CogDestinationQueueConstants.Realtime) == CogDestinationQueueConstants.Realtime)
				{
					dgvItems.Rows.Add(link.LinkName, link.SourcePath);
				}
			}
			// A non-null Tag tells numResults_ValueChanged to ignore this load, so showing a job
			// never writes its capacity back.
			numResults.Tag = "1";
			numResults.Value = job.OwnedIndependent.RealTimeQueueCapacity;
			numResults.Tag = null;

			ChangeControlsState(job.State == CogJobStateConstants.Stopped);
		}

		/// <summary>
		/// Displays a modal dialog which allows user to choose a property and add it to the list of links
		/// for the real-time queue.
		/// </summary>
		protected override void ShowEditResultsQueue()
		{
			mBrowser = new CogPropertyBrowser();

			CogJob job = mJobManager.Job(cboJobName.SelectedItem as string);
			mBrowser.Text = string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkMBrowserShowEditResultsQueueCogJobQueues"), job.Name);
			mBrowser.Subject = job.VisionTool as CogToolGroup;

			mBrowser.AddRealTimeQueueEvent += new CogPropertyBrowser.CogAddToQueueEventHandler(mBrowser_AddRealTimeQueueEvent);
			mBrowser.ShowUserQueueButton(false);
			mBrowser.ShowDialog();
			// Detach before disposing. mBrowser is cleared because the add handler reads it.
			mBrowser.AddRealTimeQueueEvent -= new CogPropertyBrowser.CogAddToQueueEventHandler(mBrowser_AddRealTimeQueueEvent);
			mBrowser.Dispose();
			mBrowser = null;
		}

		/// <summary>
		/// Remove NAME object from the collection
		/// </summary>
		/// <param name="name">object to remove</param>
		protected override void RemoveName(string name)
		{
			try
			{
				// Grid rows come only from links carrying the Realtime bit, so the XOR below
				// clears it. A link still marked User is kept, and any other result removes the
				// link.
				CogJob job = mJobManager.Job(cboJobName.SelectedItem as string);
				// Find the appropriate VT link
				CogVTLink oldLink = job.VisionToolLink(name);

				// split off the Realtime Queue bit
				oldLink.DestinationQueue = oldLink.DestinationQueue ^ CogDestinationQueueConstants.Realtime;

				// If the VT Link is only associated with the User queue, don't delete it
				if (oldLink.DestinationQueue != CogDestinationQueueConstants.User)
					job.VisionToolLinkRemove(oldLink);
			}
			catch (Exception ex)
			{
				displayMessage(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkRemoveName2CogJobQueues"), ex.Message));
			}
		}

		/// <summary>
		/// Change name of old link to new link
		/// </summary>
		/// <param name="oldname">old link name</param>
		/// <param name="newname">new link name</param>
		protected override void RenameLink(string oldname, string newname)
		{
			try
			{
				CogJob job = mJobManager.Job(cboJobName.SelectedItem as string);
				
				// Find the appropriate VT Link with the old name allowing duplicate names
				CogVTLink link = job.VisionToolLink(oldname, CogDestinationQueueConstants.Realtime);

				//rename the existing isolated link
				link.LinkName = newname;
			}
			catch (Exception ex)
			{
				displayMessage(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkRenameLink"), ex.Message));
			}
		}

		void mBrowser_AddRealTimeQueueEvent(object sender, EventArgs e)
		{
			try
			{
				string path = CogToolTerminals.ConvertMemberInfosToPath(mBrowser.grid.SelectedProperty.Path);
				string nextname = GetNextLinkName();

				CogJob job = mJobManager.Job(cboJobName.SelectedItem as string);

				//Try to find a link that corresponds to this path, if a link does exist, simply add the
				//real time queue bit to it
				//if a link with the path does not appear, create a new link
				CogVTLink link = null;
				try
				{
					// Links are looked up by name, not by path. When no link has this name the
					// lookup throws, and the catch below creates a new link. When the link is
					// already in the user queue, only the real-time bit is added.
					link = job.VisionToolLink(nextname);

					//if the link appears
					if (link != null && link.LinkName == nextname)
					{
						if ((link.DestinationQueue & CogDestinationQueueConstants.Realtime) == CogDestinationQueueConstants.Realtime)
						{
							displayMessage(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkMBrowser_AddRealTimeQueueEvent1CogJobQueues"), nextname));
							return;
						}
						else
							link.DestinationQueue |= CogDestinationQueueConstants.Realtime;
					}
				}
				catch
				{
					// In dependent mode the link goes to the owned dependent instead of the
					// selected job.
					if (!this.DependentMode)
						job.VisionToolLinkAdd(new CogVTLinkResult(nextname, job.VisionTool, path, CogDestinationQueueConstants.Realtime));
					else
						mJobManager.OwnedDependent.VisionToolLinkAdd(new CogVTLinkResult(nextname, mJobManager.OwnedDependent.VisionTool, path, CogDestinationQueueConstants.Realtime));
				}
				dgvItems.Rows.Add(nextname, path);
			}
			catch (CogNotStoppedException)
			{
				displayMessage(CogLocalizer.GetString(typeof(CogResourceKeys), "RkMBrowser_AddRealTimeQueueEvent2CogJobQueues"));
			}
			catch (Exception ex)
			{
				displayMessage(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkMBrowser_AddRealTimeQueueEvent3CogJobQueues"), ex.Message));
			}
		}

		private void numResults_ValueChanged(object sender, System.EventArgs e)
		{
			// Skip changes made while the control is disabled or while FillInQueue is loading a
			// value.
			if (!numResults.Enabled || numResults.Tag != null)
				return;

			CogJob job = mJobManager.Job(cboJobName.SelectedItem as string);
			// The capacity is written only while the job is stopped. Otherwise the new value is
			// silently not applied.
			if (job.State == CogJobStateConstants.Stopped)
				job.OwnedIndependent.RealTimeQueueCapacity = Convert.ToInt32(numResults.Value);
		}

		private void numResults_Leave(object sender, System.EventArgs e)
		{
			// Runs the same guarded update when focus leaves the control.
			numResults_ValueChanged(sender, e);
		}

		#endregion
	}
}
