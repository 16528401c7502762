/*
 * Shows and edits the lines of a CogIOMCB device, one text-box row per line, and lets the user
 * switch a line to input or output. When the line's port has the other direction, SetInputLine or
 * SetOutputLine asks the user to confirm. On Yes, DisablePort disables every line in that port's
 * range and calls RemoveLines, which strips those lines from each job's discrete element lists and
 * from the input and output assignments kept by the job manager and by each job. Only then does it
 * flip the port direction and enable the requested line. The list view's Removed event writes
 * edited pulse widths and aliases back to the device.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text;

using Cognex.VisionPro;
using Cognex.VisionPro.QuickBuild.Implementation.Internal;
using Cognex.VisionPro.QuickBuild;
using Cognex.VisionPro.QuickBuild.IO;
using Cognex.VisionPro.QuickBuild.Controls;
using Cognex.VisionPro.QuickBuild.Controls.Resources;

#endregion

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
	/// <summary>
	/// Summary description for CogIOConfigGALSAREN.
	/// </summary>
	public class CogIOConfigGALSAREN : CogIOConfigDiscreteDevice
	{
		#region Private data members

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolTip toolTip1;

		/// <summary>
		/// Cached from Subject in UpdateView and null for a subject of any other type; the
		/// line-switching methods, removal helpers and Removed handler all read it.
		/// </summary>
		private CogIOMCB _ioMCB;

		#endregion

		#region Constructors

		public CogIOConfigGALSAREN() : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			IsGALSAREN = true;
		}

		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose(disposing);			
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.pulseWidthNumericUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// textBox1
			// 
			this.textBox1.Name = "textBox1";
			// 
			// biDirectionComboBox
			// 
			this.biDirectionComboBox.Name = "biDirectionComboBox";
			// 
			// ownerComboBox
			// 
			this.ownerComboBox.Name = "ownerComboBox";
			// 
			// polarityComboBox
			// 
			this.polarityComboBox.Name = "polarityComboBox";
			// 
			// ownerListBox
			// 
			this.ownerListBox.Name = "ownerListBox";
			// 
			// pulseWidthNumericUpDown
			// 
			this.pulseWidthNumericUpDown.Name = "pulseWidthNumericUpDown";
			// 
			// CogIOConfigGALSAREN
			// 
			this.Name = "CogIOConfigGALSAREN";
			((System.ComponentModel.ISupportInitialize)(this.pulseWidthNumericUpDown)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region ICogAcqSettingsUserControl members

		/// <summary>
		/// The handler is detached here and attached again in SubjectChanged, so it is attached at
		/// most once for the current subject.
		/// </summary>
		protected override void SubjectChanging()
		{
			ListView.Items.Clear();
			ListView.Removed -= new CogIOListView.SubControlRemoved(cogListView1SubControl_Removed);
			base.SubjectChanging ();
		}
		protected override void SubjectChanged()
		{
			if( Subject != null )
				ListView.Removed += new CogIOListView.SubControlRemoved(cogListView1SubControl_Removed);
			UpdateView();
			base.SubjectChanged ();
		}

		#region private UI methods
		protected override void UpdateView ()
		{
			if( Subject == null )
				return;
			// The device is cached before the rows are rebuilt, because row building and every
			// later edit go through this field.
			_ioMCB = Subject as CogIOMCB;
			try
			{
				ListView.Items.Clear();
				UpdateMeasurementComputingFields();
				UpdateOwnerComboBox();
			}
				// Report errors to the user, so they don't have to deal with them
			catch (Exception ex)
			{
				CogQBMessages.CogShowOKMessage(ex.Message, _titleString); // rysms00007678
			}
		}//UpdateView
		#endregion // private UI methods
		#endregion // ICogAcqSettingsUserControl members

		#region Internal members

		// CogIOConfigGALSAREN
		/// <summary>
		/// Set the selected line to an input line
		/// </summary>
		/// <param name="line"></param>
		/// <returns></returns>
		internal bool SetInputLine(int line)
		{
			// Nothing changes unless the line's port is not already input-only. Otherwise the user
			// must agree before the whole port is cleared and switched.
			if( _ioMCB.GetPortDirection(_ioMCB.GetPortFromLine(line)) != CogIOMCBPortDirectionConstants.InputOnly)
			{
				DialogResult dr = MessageBox.Show(
					BuildMessage(line, true), 
					CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOExplorerName"), 
					MessageBoxButtons.YesNo);

				if(dr == DialogResult.Yes)
				{
					// The port is disabled and its line references are removed before the
					// direction changes, so no job keeps a reference to a line whose direction has
					// flipped.
					DisablePort(_ioMCB.GetPortFromLine(line));
					_ioMCB.SetPortDirection(
					  _ioMCB.GetPortFromLine(line), CogIOMCBPortDirectionConstants.InputOnly
					);
				}
				else
				{
					// On No the port and the line are left unchanged, and false tells the caller
					// the switch did not happen.
					return false;
				}
			}
			// This runs both when the port already had the right direction and after a confirmed
			// switch; the refresh then shows the lines disabled by DisablePort.
			_ioMCB.SetLineEnabled(line, true);
			RefreshAllItems();
			return true;
		}

		/// <summary>
		/// Set the selected line to an output line
		/// </summary>
		/// <param name="line"></param>
		/// <returns></returns>
		internal bool SetOutputLine(int line)
		{
			// Mirror of SetInputLine for output: the same confirm, disable-port, set-direction and
			// enable-line sequence, but the port is checked against and set to output-only.
			if( _ioMCB.GetPortDirection(_ioMCB.GetPortFromLine(line)) != CogIOMCBPortDirectionConstants.OutputOnly)
			{
				DialogResult dr = MessageBox.Show(
					BuildMessage(line, false), 
					CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOExplorerName"), 
					MessageBoxButtons.YesNo);

				if(dr == DialogResult.Yes)
				{
					DisablePort(_ioMCB.GetPortFromLine(line));
					_ioMCB.SetPortDirection(
					  _ioMCB.GetPortFromLine(line), CogIOMCBPortDirectionConstants.OutputOnly
					);
				}
				else
				{
					return false;
				}
			}
			_ioMCB.SetLineEnabled(line, true);
			RefreshAllItems();
			return true;
		}

		private bool CanRemoveCogIOInputLine(CogIOInputLineInfo info, int min, int max)
		{
			// An unassigned (null) entry is never removed.
			if (info == null)
				return false;

			// An entry that names a different device or device index is left alone, even when its
			// line number is in range.
			if (info.DeviceIndex != _ioMCB.DeviceIndex || info.DeviceName != _ioMCB.DeviceName)
				return false;

			if (info.InputLine >= min && info.InputLine <= max)
				return true;

			return false;
		} // CanRemoveCogIOInputLine
      	#region Private members

		private void RemoveCogIOInputLines(int min, int max)
		{
			// Each global input assignment is cleared, by setting it to null, when it points into
			// the range on this device.
			if (CanRemoveCogIOInputLine(JobManager.IOInfoList.DiscreteInfoList.InputLineInfoList.EStop, min, max))
				JobManager.IOInfoList.DiscreteInfoList.InputLineInfoList.EStop = null;
			
			if (CanRemoveCogIOInputLine(JobManager.IOInfoList.DiscreteInfoList.InputLineInfoList.OnLine, min, max))
				JobManager.IOInfoList.DiscreteInfoList.InputLineInfoList.OnLine = null;
			
			if (CanRemoveCogIOInputLine(JobManager.IOInfoList.DiscreteInfoList.InputLineInfoList.RunContinuously, min, max))
				JobManager.IOInfoList.DiscreteInfoList.InputLineInfoList.RunContinuously = null;
			
			if (CanRemoveCogIOInputLine(JobManager.IOInfoList.DiscreteInfoList.InputLineInfoList.RunOnce, min, max))
				JobManager.IOInfoList.DiscreteInfoList.InputLineInfoList.RunOnce = null;
			
			// Jobs hold only their own RunContinuously and RunOnce input assignments. Jobs without
			// IO info lists are skipped.
			for (int i = 0; i < JobManager.JobCount; i++)
			{
				CogJob job = JobManager.Job(i);
				if (job.IOInfoList != null && job.IOInfoList.DiscreteInfoList != null)
				{
					if (CanRemoveCogIOInputLine(job.IOInfoList.DiscreteInfoList.InputLineInfoList.RunContinuously, min, max))
						job.IOInfoList.DiscreteInfoList.InputLineInfoList.RunContinuously = null;
					
					if (CanRemoveCogIOInputLine(job.IOInfoList.DiscreteInfoList.InputLineInfoList.RunOnce, min, max))
						job.IOInfoList.DiscreteInfoList.InputLineInfoList.RunOnce = null;	
				}
			}
		} //RemoveCogIOInputLines

		private bool CanRemoveCogIOOutputLine(CogIOOutputLineInfo line, int min, int max)
		{
			if (line == null)
				return false;

			// The device is compared with the subject cast to CogIODiscreteDevice, not with the
			// cached field.
			CogIODiscreteDevice dev = Subject as CogIODiscreteDevice;

			// As with inputs, the line must be on the same device and index and inside the
			// inclusive range.
			if (line.DeviceIndex != dev.DeviceIndex || line.DeviceName != dev.DeviceName)
				return false;

			if (line.OutputLine >= min && line.OutputLine <= max)
				return true;

			return false;
		} //CanRemoveCogIOOutputLine

		private void RemoveCogIOOutputLines(int min, int max)
		{
			// Clears each job's acquire-complete, data-ready, pulsed and level job-running, and
			// move-part outputs when they fall in the range.
			for(int i = 0; i < JobManager.JobCount; i++)
			{
				CogJob job = JobManager.Job(i);

				if(job.IOInfoList != null && job.IOInfoList.DiscreteInfoList != null)
				{
					if (CanRemoveCogIOOutputLine(job.IOInfoList.DiscreteInfoList.OutputLineInfoList.AcqCompleteInfo, min, max))
						job.IOInfoList.DiscreteInfoList.OutputLineInfoList.AcqCompleteInfo = null;

					if (CanRemoveCogIOOutputLine(job.IOInfoList.DiscreteInfoList.OutputLineInfoList.DataReadyInfo, min, max))
						job.IOInfoList.DiscreteInfoList.OutputLineInfoList.DataReadyInfo = null;

					if (CanRemoveCogIOOutputLine(job.IOInfoList.DiscreteInfoList.OutputLineInfoList.PulsedJobRunningInfo, min, max))
						job.IOInfoList.DiscreteInfoList.OutputLineInfoList.PulsedJobRunningInfo = null;

					if (CanRemoveCogIOOutputLine(job.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo, min, max))
						job.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo = null;

					if (CanRemoveCogIOOutputLine(job.IOInfoList.DiscreteInfoList.OutputLineInfoList.MovePartInfo, min, max))
						job.IOInfoList.DiscreteInfoList.OutputLineInfoList.MovePartInfo = null;
				}
			}

			// The manager-wide heartbeat and level job-running outputs are checked after the
			// per-job outputs.
			if (CanRemoveCogIOOutputLine(JobManager.IOHeartbeat, min, max))
                JobManager.IOHeartbeat = null;

			if (CanRemoveCogIOOutputLine(JobManager.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo, min, max))
				JobManager.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo = null;

		} // RemoveCogIOOutputLines

		private void RemoveLines(int min, int max)
		{
			for(int i = 0; i < JobManager.JobCount; i++)
			{
				CogJob job = JobManager.Job(i);

				if(job.IOInfoList != null && job.IOInfoList.DiscreteInfoList != null)
				{
					// Looks for the job's discrete info entry whose device resolves to the cached
					// CogIOMCB.
					foreach (CogIODiscreteInfo discreteInfo in job.IOInfoList.DiscreteInfoList)
					{
						try
						{
							CogIODevice dev = JobManager.IODeviceList.GetDiscreteDevice(discreteInfo.DeviceName, discreteInfo.DeviceIndex);
							if ((dev as CogIOMCB) == _ioMCB)
							{
								// Walking backwards lets the loop remove by index without shifting
								// the entries still to be visited.
								for(int j = discreteInfo.DiscreteElementList.Count-1; j > -1; j-- )
								{
									CogIODiscreteElement disElem = (CogIODiscreteElement)(discreteInfo.DiscreteElementList[j]);
									if(disElem.Line >= min && disElem.Line <= max)
									{
										discreteInfo.DiscreteElementList.Remove(j);
										// A real-time queue link is removed only when no other I/O
										// entry of the job still uses the same property.
										if (CogIOHelper.PropertyUsedCount(job, disElem.Property) == 0)  // rysms00007682
										{
											CogIOHelper.RemoveRealTimeQueueLink(job, disElem.Property, _titleString);
										}				
									}
								}
								// An entry left with no elements is dropped from the job's list.
								if(discreteInfo.DiscreteElementList.Count == 0)
								{
									job.IOInfoList.DiscreteInfoList.Remove(discreteInfo);
								}	
								// Only the first entry that matches the device is processed per
								// job, and the loop ends right after it.
								break;
							}
						}
						catch
						{
						}
					}
				}
			}
			// After the element lists, the named input and output assignments held by the jobs and
			// the job manager are cleared for the same range.
			RemoveCogIOOutputLines(min, max);
			RemoveCogIOInputLines(min, max);
		} //RemoveLines
   
		private void DisablePort(CogIOMCBPortNumberConstants portNumber)
		{
			switch(portNumber)
			{
				case CogIOMCBPortNumberConstants.Zero:
					for(int j = 0; j < 8; j++)
					{
						_ioMCB.SetLineEnabled(j, false);
					}
					RemoveLines(0, 7);
					break;
				case CogIOMCBPortNumberConstants.One:
					for(int j = 8; j < 16; j++)
					{
						_ioMCB.SetLineEnabled(j, false);
					}
					RemoveLines(8, 15);
					break;
				case CogIOMCBPortNumberConstants.Two:
					for(int j = 16; j < 20; j++)
					{
						_ioMCB.SetLineEnabled(j, false);
					}
					RemoveLines(16, 19);
					break;
				case CogIOMCBPortNumberConstants.Three:
					for(int j = 20; j < 24; j++)
					{
						_ioMCB.SetLineEnabled(j, false);
					}
					RemoveLines(20, 23);
					break;
				// A port number outside these four has no effect.
				default:
					break;
			}
		}//DisablePort

		private string BuildMessage(int line, bool input)
		{
			string from;
			if(line < 8 )
				from = " 0 - 7 ";
			else if(line < 16 )
				from = " 8 - 15 ";
			else if(line < 20 )
				from = " 16 - 19 ";
			else
				from = " 20 - 23 ";

			// The second and third format arguments swap with the requested direction, and the
			// fourth is the localized unused text.
			return string.Format(
				CogLocalizer.GetString(typeof(CogResourceKeys), "RkGALSARENChanges"),
				from,
				input?CogLocalizer.GetString(typeof(CogResourceKeys), "Rk_inputString"):CogLocalizer.GetString(typeof(CogResourceKeys), "Rk_outputString"), 
				!input?CogLocalizer.GetString(typeof(CogResourceKeys), "Rk_inputString"):CogLocalizer.GetString(typeof(CogResourceKeys), "Rk_outputString"), 
				CogLocalizer.GetString(typeof(CogResourceKeys), "Rk_unUsedString"));
		} //BuildMessage
		
		#endregion // Private members

		#region Private UI methods

		private void UpdateMeasurementComputingFields()
		{
			int lineNum;

			CogIOListViewItem.DiscreteIOLineType lineType;
			// One row is built for each line from 0 to NumLines minus 1. Each uses the text-box
			// editor, and the bidirectional flag comes from UpdateRow.
			int iLineCount = _ioMCB.NumLines;
			for(lineNum = 0; lineNum < iLineCount; lineNum++ )
			{
				lineType = UpdateRow(lineNum);
				AddRow((int)View.TextBox, lineType == CogIOListViewItem.DiscreteIOLineType.BiDirection, lineNum, lineType);
			}
		} // UpdateMeasurementComputingFields

		#endregion //Private UI methods
       
		#endregion // Private members

		#region Private event members

		#region Control

		/// <summary>
		/// Runs when the list view removes an in-cell editor. It detaches the editor's Leave
		/// handler, then commits a pulse-width or alias edit to the device.
		/// </summary>
		private void cogListView1SubControl_Removed(object sender, System.EventArgs e)
		{
			CogIOSubControlData controlData = sender as CogIOSubControlData;

			ComboBox cb = controlData.ViewControl as ComboBox;
			if (cb != null)
				cb.Leave -= new EventHandler(ListView.ViewControl_LostFocus);

			CheckedListBox cl = controlData.ViewControl as CheckedListBox;
			if (cl != null)
				cl.Leave -= new EventHandler(ListView.ViewControl_LostFocus);

			TextBox tb = controlData.ViewControl as TextBox;
			if (tb != null)
				tb.Leave -= new EventHandler(ListView.ViewControl_LostFocus);

			NumericUpDown nud = controlData.ViewControl as NumericUpDown;
			if (nud != null)
				nud.Leave -= new EventHandler(ListView.ViewControl_LostFocus);

			// Now these are done AFTER the exit of a control.
			CogIOListViewItem listItem = controlData.ViewItem as CogIOListViewItem;
			// Only a NumericUpDown in the pulse-width column counts as a pulse edit.
			// Convert.ToInt32 rounds the decimal value to the nearest integer, with ties to even.
			if(nud != null && controlData.Column == (int) CogIOConfigDiscreteDevice.Column.Pulsewidth)
			{

				// We are NumericUpDown.
				int pulseWidthValue = System.Convert.ToInt32( nud.Value );
				controlData.ViewItem.SubItems[controlData.Column].Text = nud.Value.ToString();
				// Unlike the CogIO8600 path, the device is addressed by line number alone.
				// Heartbeat pulses that share the row's owner then take the new width, and every
				// row is refreshed.
				_ioMCB.SetLinePulseWidth(listItem.Line, pulseWidthValue);
				SynchronizeHeartbeatPulses(((CogIOListViewItem)controlData.ViewItem).SubItems[(int) CogIOConfigDiscreteDevice.Column.OwnerSubElement].Text, 
					pulseWidthValue);
				RefreshAllItems();  // rysms00007750
			}
			else if (tb != null)
			{
				//We are a text box.
				controlData.ViewItem.SubItems[controlData.Column].Text = tb.Text;
				// Any other text box edit is stored as the line's alias.
				_ioMCB.SetLineAlias(listItem.Line, tb.Text);
			}
		} // cogListView1SubControl_Removed

		#endregion // Control
		#endregion // Private event members
	}
}
