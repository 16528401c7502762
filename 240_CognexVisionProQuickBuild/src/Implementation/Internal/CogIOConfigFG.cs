/*
 * Displays and edits the discrete I/O lines of a frame-grabber I/O device as rows in the inherited
 * list view. SubjectChanged hooks the list view's Removed event and calls UpdateView. UpdateView
 * caches the subject as a CogIOFrameGrabber and builds rows in one of two ways: a CogIO8600 gets
 * fixed input and output blocks, and any other grabber gets one run of lines whose editor depends
 * on strobe or trigger ability. When an in-cell editor is removed, the Removed handler writes the
 * edited pulse width or alias back to the device.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.ComponentModel;

using Cognex.VisionPro;
using Cognex.VisionPro.QuickBuild.Implementation.Internal;
using Cognex.VisionPro.QuickBuild;
using Cognex.VisionPro.QuickBuild.IO;
using Cognex.VisionPro.QuickBuild.Controls;

#endregion

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
	/// <summary>
	/// Summary description for CogIOConfigFG.
	/// </summary>
	public class CogIOConfigFG : CogIOConfigDiscreteDevice
	{
		#region Private data members

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolTip toolTip1;

		/// <summary>
		/// Set from Subject on each UpdateView and null if the subject is not a CogIOFrameGrabber;
		/// SetPolarity and the Removed handler depend on it being set first.
		/// </summary>
		private CogIOFrameGrabber _ioFrameGrabber;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor; creates the IO config FrameGrabber UI control.
		/// </summary>
		public CogIOConfigFG() : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Marks this panel as the frame-grabber variant. The GALSAREN panel sets this to true.
			IsGALSAREN = false;
		}

		#endregion
		
		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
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
			// CogIOConfigFG
			// 
			this.Name = "CogIOConfigFG";
			((System.ComponentModel.ISupportInitialize)(this.pulseWidthNumericUpDown)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region ICogAcqSettingsUserControl members

		/// <summary>
		/// Clearing the rows and detaching the Removed handler here, then attaching it again in
		/// SubjectChanged, keeps the handler from being attached twice when the subject changes
		/// repeatedly.
		/// </summary>
		protected override void SubjectChanging()
		{
			ListView.Items.Clear();
			ListView.Removed -= new CogIOListView.SubControlRemoved(cogListView1SubControl_Removed);
			base.SubjectChanging ();
		}
		protected override void SubjectChanged()
		{
			// The handler is attached only for a real subject, so with a null subject no editor
			// changes are written back.
			if( Subject != null )
				ListView.Removed += new CogIOListView.SubControlRemoved(cogListView1SubControl_Removed);
			UpdateView();
			base.SubjectChanged ();
		}

		#region private UI methods
		protected override void UpdateView()
		{
			if( Subject == null )
				return;

			ListView.Items.Clear();
			// Subject is cast again on every rebuild, so the cached device always matches the
			// subject currently shown.
			_ioFrameGrabber = Subject as CogIOFrameGrabber;
			try
			{
				// The CogIO8600 variant needs per-direction line calls, so its rows are built by a
				// separate routine.
				if (Is8600)
				{
					update8600Fields();
				}
				else
				{
					UpdateFrameGrabberFields();
				}

				UpdateOwnerComboBox();
			}
			catch (Exception ex)
			{
				// Any failure while building rows is shown in a message box rather than
				// propagated, which leaves the view partly filled.
				CogQBMessages.CogShowOKMessage(ex.Message, _titleString); // rysms00007678
			}
		} //UpdateView
		#endregion // private UI methods
		#endregion // ICogAcqSettingsUserControl members

		#region Internal members

		// CogIOConfigFG
		internal void SetPolarity(int line, CogIOLinePolarity polarity, CogIOListViewItem.DiscreteIOLineType lineType)
		{
			// The generic call takes only the line; the CogIO8600 overload also needs to know
			// whether the line is input-only, because its input and output lines share numbers.
			if (Is8600==false)
			{
				_ioFrameGrabber.SetLinePolarity(line, polarity);
			}
			else
			{
				_ioFrameGrabber.SetLinePolarity(
				  line, polarity, lineType==CogIOListViewItem.DiscreteIOLineType.InputOnly
				);
			}
		}

		#endregion // Internal members

		#region Private members

		private bool Is8600
		{
			get
			{
				// The type test yields false when no device is cached.
				return (_ioFrameGrabber is CogIO8600);
			}
		}

        private bool IsDualLVDSMode
        {
            get
            {
                // A non-8600 device can never be in dual-tap LVDS mode, so it reports false.
                CogIO8600 io8600 = _ioFrameGrabber as CogIO8600;
                if (io8600 == null)
                {
                    return false;
                }

                return (io8600.IOConfig == CogIOFrameGrabberConfigType.OutputOutputDualTapLVDS);
            }
        }

		private void update8600Fields()
		{
			string funcReturnString = "";
			CogIO8600 io8600 = _ioFrameGrabber as CogIO8600;

            // In dual tap LVDS mode, prevent user from modifying IO controls since they are hard-configured in this mode.
            int startingInputLine = (io8600.IOConfig==CogIOFrameGrabberConfigType.OutputOutputDualTapLVDS) ? 2 : 0; 

			int iLineCount = _ioFrameGrabber.GetInputLineCount(false) + startingInputLine;
			for(int i = startingInputLine; i < iLineCount; i++ )
			{
				// The second argument asks for the input-side status; the output loop passes false
				// for the same line numbers.
				CogIOLineStatus locked = io8600.GetLineStatus(i, true);				
				_fieldNames[(int)CogIOConfigDiscreteDevice.Column.Label] = _inputString + " " + i.ToString();
				_fieldNames[(int)CogIOConfigDiscreteDevice.Column.Status] = 
					locked==CogIOLineStatus.NotConfigured?_unUsedString:_inputString;
				_fieldNames[(int)CogIOConfigDiscreteDevice.Column.Description] = 
					_ioFrameGrabber.GetLineAlias(i, true);

				string actualElement = "";
				_fieldNames[(int)CogIOConfigDiscreteDevice.Column.OwnerElement] = 
					GetInputOwnerFieldNames(i, out actualElement);
				_fieldNames[(int)CogIOConfigDiscreteDevice.Column.OwnerSubElement] = actualElement;

				// The pulse-width and polarity cells are enabled only for pulse owners, and they
				// are read-only when the line status says read-only.
				FillPulseWidthPolarity(i, // rysms00009752
					IsPulseName(actualElement), 
					true, 
					locked == CogIOLineStatus.ConfiguredAsReadOnly);

				AddRow((int)CogIOConfigDiscreteDevice.View.TextBox, false, i, // rysms00009752
					CogIOListViewItem.DiscreteIOLineType.InputOnly); 
			}

			funcReturnString = "";
			iLineCount = _ioFrameGrabber.GetOutputLineCount(false) + startingInputLine;
			for(int i = startingInputLine; i < iLineCount; i++ )
			{
				CogIOLineStatus locked = io8600.GetLineStatus(i, false);
				// Only enabled lines get owner text; disabled lines get blank owner cells.
				if (IsLineEnabled(locked))
				{
					_fieldNames[(int)CogIOConfigDiscreteDevice.Column.OwnerElement] = 
						GetOwnerFieldName(i); 
					funcReturnString = GetOutputFieldString(i);
					// Pulse names and the level job-running text are shown as they are, and any
					// other owner string is passed through CogIOHelper.FilterToolPropertyPath
					// before display.
					_fieldNames[(int)CogIOConfigDiscreteDevice.Column.OwnerSubElement] = IsPulseName(funcReturnString) ?
					funcReturnString
						:
						funcReturnString == _levelJobRunningString ?
						_levelJobRunningString
						:
						CogIOHelper.FilterToolPropertyPath(funcReturnString); // rysms00007046 // rysms00009752
				}
				else
				{
					// Resetting the string is required because it is passed to IsPulseName below;
					// otherwise a disabled line would inherit the previous line's pulse state.
					funcReturnString = "";
					_fieldNames[(int)CogIOConfigDiscreteDevice.Column.OwnerElement] = "";
					_fieldNames[(int)CogIOConfigDiscreteDevice.Column.OwnerSubElement] = "";
				}
				
				
				_fieldNames[(int)CogIOConfigDiscreteDevice.Column.Label] = _outputString + " " + i.ToString();
				_fieldNames[(int)CogIOConfigDiscreteDevice.Column.Status] =
					locked==CogIOLineStatus.OutputNotConfigured?_unUsedString:_outputString;
				_fieldNames[(int)CogIOConfigDiscreteDevice.Column.Description] = 
					_ioFrameGrabber.GetLineAlias(i, false);

				FillPulseWidthPolarity(i, // rysms00009752
					IsPulseName(funcReturnString),
					false, 
					locked == CogIOLineStatus.OutputConfiguredAsReadOnly);

				AddRow((int)CogIOConfigDiscreteDevice.View.TextBox, false, i, 
					CogIOListViewItem.DiscreteIOLineType.OutputOnly); // rysms00009752
			}
		}

		private void UpdateFrameGrabberFields()
		{
			int lineNum;

			CogIOListViewItem.DiscreteIOLineType lineType;
			int iLineCount = _ioFrameGrabber.GetBiDirectionalLineCount(true) + 
				_ioFrameGrabber.GetInputLineCount(true) + _ioFrameGrabber.GetOutputLineCount(true) + _ioFrameGrabber.GetStartingIOLine;
			for(lineNum = _ioFrameGrabber.GetStartingIOLine; lineNum < iLineCount; lineNum++ )
			{
				// UpdateRow fills the row's field values and reports whether the line is input,
				// output or bidirectional.
				lineType = UpdateRow(lineNum);
				int selView;
				// Strobe capability is checked first, so a line able to do both strobe and trigger
				// gets the strobe option editor.
				if (_ioFrameGrabber.CanBeStrobeLine(lineNum))
				{
					selView = (int)View.TriggerOptionComboBox;
				}
				else if (_ioFrameGrabber.CanBeTriggerLine(lineNum))
				{
					selView = (int)View.TriggerModeComboBox;
				}
				else
				{
					selView = (int)View.TextBox;
				}
				
				AddRow(selView, lineType == CogIOListViewItem.DiscreteIOLineType.BiDirection, lineNum, lineType);
			}
		} // UpdateFrameGrabberFields

		#endregion // Private members

		#region Event 
		/// <summary>
		/// Runs when the list view removes an in-cell editor. It first detaches that editor's Leave
		/// handler, then writes the edited value back to the row and to the device.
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

			// Now these are done AFTER the exit event of a control.
			CogIOListViewItem listItem = controlData.ViewItem as CogIOListViewItem;
			// Only a NumericUpDown in the pulse-width column is treated as a pulse edit.
			// Convert.ToInt32 on a decimal rounds to the nearest integer, with ties to even, so
			// 2.5 becomes 2.
			if(nud != null && controlData.Column == (int) CogIOConfigDiscreteDevice.Column.Pulsewidth)
			{
				// We are NumericUpDown.
				int pulseWidthValue = System.Convert.ToInt32( nud.Value );
				controlData.ViewItem.SubItems[controlData.Column].Text = nud.Value.ToString();
				// The CogIO8600 overload also takes the input-only flag, which selects the input
				// or output line with that number.
				if (Is8600 == false)
				{
					_ioFrameGrabber.SetLinePulseWidth(listItem.Line, pulseWidthValue);
				}
				else
				{
					_ioFrameGrabber.SetLinePulseWidth(
						listItem.Line, 
						pulseWidthValue,
						listItem.LineType==CogIOListViewItem.DiscreteIOLineType.InputOnly
					);
				}
				// The owner sub-element text identifies the owner so that matching heartbeat
				// pulses can take the same width. Every row is then refreshed to show any widths
				// that changed.
				SynchronizeHeartbeatPulses(((CogIOListViewItem)controlData.ViewItem).SubItems[(int) CogIOConfigDiscreteDevice.Column.OwnerSubElement].Text, pulseWidthValue);
				RefreshAllItems();  // rysms00007750
			}
			else if (tb != null)
			{
				// We are a text box.
				controlData.ViewItem.SubItems[controlData.Column].Text = tb.Text;
				// Any other text box is taken to be an alias edit, which goes to the device
				// through the overload that matches the device type.
				if (Is8600 == false)
				{
					_ioFrameGrabber.SetLineAlias(listItem.Line, tb.Text);
				}
				else
				{
					_ioFrameGrabber.SetLineAlias(
						listItem.Line, tb.Text, listItem.LineType==CogIOListViewItem.DiscreteIOLineType.InputOnly);
				}
			}
		}
		#endregion Event
	}
}
