/*
 * Provides the frame grabber acquisition editor: AcqFifoEdit hosts an AcqFifoCtl sub-control and
 * keeps it in step with the edited AcqFifoTool. The tool's Operator is pushed into the sub-control
 * by UpdateSubject, and acqFifoCtl_SubjectChanged writes the sub-control's choice back into the
 * tool. Toolbar buttons for live display and 3D display are enabled only while the subject is not
 * in use, and live display also needs an operator with a frame grabber. Starting live display
 * opens a LiveDisplayForm and disables run, open, save and reset until that form closes.
 * InitializeComponent must run before the constructor rearranges the toolbar.
 */
using MivaNix;
using CancelEventArgs = System.ComponentModel.CancelEventArgs;
using Cognex.VisionProUI.Controls.Implementation.Internal;
using Cognex.VisionProUI.Implementation;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.VisionProUI.Controls
{
	/// <summary>
	/// Acquisition user control.
	/// </summary>
	public partial class AcqFifoCtl : EditControlBase
	{
		#region Public Definition

		/// <summary>
		/// Event for new acqFifo
		/// </summary>
		public delegate void NewAcqFifoHandler(object sender, System.EventArgs args);

		#endregion Public Definition
	}

	/// <summary>
	/// Frame Grabber Acquisition Edit Control
	/// </summary>
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(AcqFifoEdit))]
	[ToolToToolEditorMap(typeof(MivaNix.Acquisition.AcqFifoTool),
		typeof(Cognex.VisionProUI.Controls.AcqFifoEdit), typeof(Properties.Resources), "AcqFifoEdit", null)]
	public class AcqFifoEdit : Controls.ToolEditControlBase
	{
		#region Private Member Variables

		/// <summary>
		/// Non-null only while a live display form is open; it is cleared by StopLiveDisplay and by
		/// the form's Closing handler, and Dispose disposes it if it is still set.
		/// </summary>
		private Implementation.Internal.LiveDisplayForm _liveDisplayForm = null;

		#endregion Private Member Variables

		#region Constructors and Destructor

		/// <summary>
		/// Constructor
		/// </summary>
		public AcqFifoEdit()
			: base(true)
		{
			InitializeComponent();
			// InitializeComponent appends the 3D button to the toolbar, so it is looked up by name
			// and moved to index 10, then left disabled.
			ToolStripItem track = TbrButtons.Items["tbb3DDisplay"];
			TbrButtons.Items.Remove( track );
			TbrButtons.Items.Insert( 10, track );
			track.Enabled = false;

			acqFifoCtl.ShowAcqFifoSubControls();

			// With floating results removed, the live display button goes in at index 10; it needs
			// an operator that has a frame grabber and a subject that is not in use.
			TbrButtons.Items.Remove( TbbFloatingResults );
			TbrButtons.Items.Insert( 10, tbbLiveDisplay );
			tbbLiveDisplay.Enabled = (acqFifoCtl.Subject != null && acqFifoCtl.Subject.FrameGrabber != null &&
                                     !SubjectInUse);
			acqFifoCtl.EnableFrameGrabber(Subject != null);
		}

		#endregion Constructors and Destructor

		#region Public Properties

		/// <summary>
		/// An Acquisition Subject.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MivaNix.Acquisition.AcqFifoTool Subject
		{
			get { return GetSubject() as MivaNix.Acquisition.AcqFifoTool; }
			set
			{
				// Assigning the same tool again returns early, so SetSubject and its
				// reinitialization are not repeated.
				if (VisionProUI.Implementation.Internal.StaticUtilities.IsSameReference(GetSubject(), value)) return;


				SetSubject(value);

				acqFifoCtl.EnableFrameGrabber(value != null);

				// A tool with no operator shows the reset status text in the state label.
				if (Subject != null && Subject.Operator == null)
					this.LblControlState.Text = Properties.Resources.RkResetAcqFIFORkStatusBar1;
			}
		}

		#endregion Public Properties

		#region Private methods
		private void DisplayMessage(string msg)
		{
			MessageBox.Show(this, msg, "AcqFifoEdit");
		}

		private void Refresh3DDisplay()
		{

		}

		#endregion Private methods

		#region Protected methods

		/// <summary>
		/// Initialize the Acquisition Tool from Subject
		/// </summary>
		protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject();

			// Warns, naming the tool, when the tool has an operator that has no frame grabber.
			if ( Subject != null && Subject.Operator != null && Subject.Operator.FrameGrabber == null)
				DisplayMessage(string.Format(
					Properties.Resources.RkLoadAcqFifoTool,
					Subject.Name));

			// The operator is handed to acqFifoCtl before its FIFO controls are initialized, so
			// they start from the current operator.
			this.UpdateSubject();

			acqFifoCtl.InitializeFifoControls(!this.SubjectInUse);
			if (Subject != null)
				acqFifoCtl.AcqFifoSubControlEnabled(!this.SubjectInUse);

			if (Subject != null)
			{
				// ip is 1 when the tool holds an output image; in that case the 3D button is
				// disabled, otherwise its state is left as it was.
				int ip = Subject.OutputImage != null ? 1 : 0;

				var track = TbrButtons.Items["tbb3DDisplay"];

				if (ip != 0)
				{
					track.Enabled = false;
				}
			}

			Refresh3DDisplay();
		}

		/// <summary>
		/// Refresh the acquisition controls when the subject's values change.
		/// </summary>
		protected override void SubjectValuesChanged(object sender, MivaNix.ChangedEventArgs e)
		{
			base.SubjectValuesChanged(sender, e);
			// A value change may replace the operator, so it is sent to the sub-control again.
			this.UpdateSubject();
		}

		/// <summary>
		/// Enable/Disable the Edit Control.
		/// </summary>
		protected override void SubjectInUseChanged()
		{
			base.SubjectInUseChanged();
			// While the subject is in use, live display, 3D display and the FIFO sub-controls are
			// all disabled.
			this.tbbLiveDisplay.Enabled = !this.SubjectInUse;
			this.tbb3DDisplay.Enabled = !this.SubjectInUse;
			acqFifoCtl.AcqFifoSubControlEnabled(!this.SubjectInUse);
		}

		/// <summary>
		/// Access the AcqFifoEdit's help information
		/// </summary>
		protected override void OnHelpClick()
		{
			ShowBrowsigatorHelp("AcqFifoEdit", Properties.Resources.RkBrowsigatorAcqFifo);
		}

		/// <summary>
		/// Turn the tooltips on or off.
		/// </summary>
		protected override void ShowToolTipsChanged()
		{
			base.ShowToolTipsChanged();
			acqFifoCtl.ShowToolTips = ShowToolTips;
		}
		#endregion


		private void UpdateSubject()
		{
			// A null tool passes null to the sub-control, which also disables live display below.
			acqFifoCtl.Subject = Subject == null ? null : Subject.Operator;

			this.tbbLiveDisplay.Enabled = (acqFifoCtl.Subject != null &&
                                          acqFifoCtl.Subject.FrameGrabber != null &&
                                          !SubjectInUse);
		}

		/// <summary>
		/// Update the name field when subject is updated.
		/// </summary>
		private void acqFifoCtl_SubjectChanged(object sender, System.EventArgs e)
		{
			if (Subject != null)
			{
				// This is the reverse of UpdateSubject: the operator picked in the sub-control
				// becomes the tool's operator, and clearing it shows the reset status text.
				Subject.Operator = acqFifoCtl.Subject;
				this.LblControlState.Text = Subject.Operator == null  ? Properties.Resources.RkResetAcqFIFORkStatusBar1 : "";
			}
			this.tbbLiveDisplay.Enabled = (acqFifoCtl.Subject != null  &&
                                          acqFifoCtl.Subject.FrameGrabber != null &&
                                          !SubjectInUse);
		}

		private void UnsubscribeToolStripEvents()
		{
			this.tbbLiveDisplay.Click -= new System.EventHandler(this.TbbLiveDisplay_Click);
		}

		/// <summary>
		/// Handle clicks on the toolstrip buttons.
		/// </summary>
		protected override void tbrButtons_ButtonClick(object sender, ToolStripItemClickedEventArgs e)
		{

			// A click on the 3D button while the subject is in use returns before the base
			// handler; every other click, including 3D when not in use, reaches the base handler.
			if (((string)e.ClickedItem.Tag) == "3DDisplay")
			{
				if (SubjectInUse)
					return;

				On3DDisplayClick();
			}
	
			base.tbrButtons_ButtonClick(sender, e);
		}

		private void On3DDisplayClick()
		{
			if (SubjectInUse)
				return;

			try
			{
				// The wait cursor lasts only for the refresh; any exception is reported in a
				// message box with a hand icon instead of propagating.
				using (new WaitCursor())
				{
					Refresh3DDisplay();
				}
			}
			catch (Exception exc)
			{
				MessageBox.Show(exc.Message, "3D Display", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void m3DDisplayForm_FormClosed(object sender, FormClosedEventArgs e)
		{

		}

		/// <summary>
		/// Specify the live display mode
		/// </summary>
		/// <param name="show">live or not</param>
		private void LiveDisplay(bool show)
		{
			// Checked is set first so it mirrors the requested state; StartLiveDisplay clears it
			// again if the form cannot be opened.
			this.tbbLiveDisplay.Checked = show;
			if (show)
			{
				StartLiveDisplay();
			}
			else
			{
				StopLiveDisplay();
			}
		}

		/// <summary>
		/// Start live display 
		/// </summary>
		private void StartLiveDisplay()
		{
			try
			{
				// The form works on the sub-control's operator, and its Closing handler restores
				// the buttons however the form is closed.
				_liveDisplayForm = new Implementation.Internal.LiveDisplayForm(acqFifoCtl.Subject);
				_liveDisplayForm.Closing += new CancelEventHandler(mLiveDisplay_Closing);
				_liveDisplayForm.Show();

				LiveDisplayButtonStates(false);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "AcqFifoEdit");
				this.tbbLiveDisplay.Checked = false;
			}
		}

		/// <summary>
		/// stop live display
		/// </summary>
		private void StopLiveDisplay()
		{
			//note that the close will set mLiveDisplay to null
			_liveDisplayForm.Close();
			// Clearing here as well leaves the field null after this call whether or not Closing
			// ran.
			_liveDisplayForm = null;
		}

		/// <summary>
		/// Set the state of the Live Display button
		/// </summary>
		/// <param name="state"></param>
		private void LiveDisplayButtonStates(bool state)
		{
			this.TbbElectric.Enabled = state;
			this.TbbRun.Enabled = state;
			this.TbbOpen.Enabled = state;
			this.TbbSave.Enabled = state;
			this.TbbSaveAs.Enabled = state;
			this.TbbReset.Enabled = state;
			acqFifoCtl.InitializeFifoControls(state);
			// Passing false disables the editing buttons and checks live display; passing true
			// reverses both, so the button stays checked exactly while live display runs.
			tbbLiveDisplay.Checked = !state;
		}

		/// <summary>
		/// Called when the live display form is closing
		/// unwire the event.
		/// </summary>
		private void mLiveDisplay_Closing(object sender, CancelEventArgs e)
		{
			LiveDisplayButtonStates(true);
			_liveDisplayForm = null;
		}

		/// <summary>
		/// Toggle the live display.
		/// </summary>
		private void TbbLiveDisplay_Click(object sender, System.EventArgs e)
		{
			// CheckOnClick has already toggled Checked when Click fires, so Checked is the newly
			// requested state.
			this.LiveDisplay(this.tbbLiveDisplay.Checked);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}

				// The click handler is detached and any open live form is disposed before the base
				// class disposes the rest.
				UnsubscribeToolStripEvents();
				if (_liveDisplayForm != null)
					_liveDisplayForm.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer generated code

		private System.ComponentModel.IContainer components;
		private AcqFifoCtl acqFifoCtl;
		private ToolStripButton tbbLiveDisplay;
		protected ToolStripSeparator tbbSep4;
		private ToolStripButton tbb3DDisplay;
		private ToolStripSeparator tbbSep5;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AcqFifoEdit));
			this.acqFifoCtl = new Cognex.VisionProUI.Controls.AcqFifoCtl();
			this.tbbLiveDisplay = new System.Windows.Forms.ToolStripButton();
			this.tbbSep4 = new System.Windows.Forms.ToolStripSeparator();
			this.tbbSep5 = new System.Windows.Forms.ToolStripSeparator();
			this.tbb3DDisplay = new System.Windows.Forms.ToolStripButton();
			this.TabControl.SuspendLayout();
			this.TpgSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.MainSplitContainer)).BeginInit();
			this.MainSplitContainer.Panel1.SuspendLayout();
			this.MainSplitContainer.Panel2.SuspendLayout();
			this.MainSplitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// TbrButtons
			// 
			this.TbrButtons.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbb3DDisplay});
			// 
			// MRecordCollectionDisplay
			// 
			this.MRecordCollectionDisplay.Size = new System.Drawing.Size(289, 400);
			// 
			// TabControl
			// 
			this.TabControl.ItemSize = new System.Drawing.Size(50, 1);
			this.TabControl.Size = new System.Drawing.Size(542, 400);
			// 
			// TpgSettings
			// 
			this.TpgSettings.Controls.Add(this.acqFifoCtl);
			this.TpgSettings.Location = new System.Drawing.Point(4, 5);
			this.TpgSettings.Margin = new System.Windows.Forms.Padding(0);
			this.TpgSettings.Size = new System.Drawing.Size(534, 391);
			this.TpgSettings.Text = "";
			// 
			// MainSplitContainer
			// 
			this.MainSplitContainer.Size = new System.Drawing.Size(835, 400);
			this.MainSplitContainer.SplitterDistance = 542;
			// 
			// acqFifoCtl
			// 
			this.acqFifoCtl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.acqFifoCtl.Location = new System.Drawing.Point(0, 0);
			this.acqFifoCtl.Margin = new System.Windows.Forms.Padding(0);
			this.acqFifoCtl.Name = "acqFifoCtl";
			this.acqFifoCtl.Size = new System.Drawing.Size(534, 391);
			this.acqFifoCtl.Subject = null;
			this.acqFifoCtl.TabIndex = 0;
			this.acqFifoCtl.SubjectChanged += new System.EventHandler(this.acqFifoCtl_SubjectChanged);
			// 
			// tbbLiveDisplay
			// 
			this.tbbLiveDisplay.Image = global::Cognex.VisionProUI.Controls.Properties.Resources.Toolbar_LiveDisplay;
			this.tbbLiveDisplay.Name = "tbbLiveDisplay";
			this.tbbLiveDisplay.CheckOnClick = true;
			this.tbbLiveDisplay.Tag = "LiveDisplay";
			this.tbbLiveDisplay.ToolTipText = "Live Display";
			this.tbbLiveDisplay.Click += new System.EventHandler(this.TbbLiveDisplay_Click);
			// 
			// tbbSep4
			// 
			this.tbbSep4.Name = "tbbSep4";
			// 
			// tbbSep5
			// 
			this.tbbSep5.Name = "tbbSep5";
			// 
			// tbb3DDisplay
			// 
			this.tbb3DDisplay.Image = global::Cognex.VisionProUI.Controls.Properties.Resources.Toolbar_3dDisplay;
			this.tbb3DDisplay.Name = "tbb3DDisplay";
			this.tbb3DDisplay.Tag = "3DDisplay";
			this.tbb3DDisplay.ToolTipText = "3D Display";
			// 
			// AcqFifoEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "AcqFifoEdit";
			this.Size = new System.Drawing.Size(835, 445);
			this.TabControl.ResumeLayout(false);
			this.TpgSettings.ResumeLayout(false);
			this.MainSplitContainer.Panel1.ResumeLayout(false);
			this.MainSplitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.MainSplitContainer)).EndInit();
			this.MainSplitContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
