using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro3D;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation.Resources;
#pragma warning disable 618
namespace Cognex.VisionPro
{
	[ToolboxBitmap(typeof(CogAcqFifoEditV2), "Bitmaps.CogAcqFifoEdit.bmp"), ToolboxItem(true)]
	public class CogAcqFifoEditV2 : CogToolEditControlBaseV2
	{
		private const long cRunStatusFlag = 2048L;

		private CogLiveDisplay mLiveDisplay;
		private Cog3DDisplayV2Form m3DDisplayV2Form;

		// Component designer variable
		private IContainer components = null;

		private CogAcqFifoCtlV2 cogAcqFifoCtlV21;
		private ToolBarButton tbbLiveDisplay;
		protected ToolBarButton tbbSep4;
		private ToolBarButton tbb3DDisplay;
		private ToolBarButton tbbSep5;

		public CogAcqFifoEditV2() : base(true)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			m3DDisplayV2Form = null;

			// Move 3D Display from last to index 10
			ToolBarButton tbb3dDisplay = tbrButtons.Buttons["tbb3DDisplay"];
			tbrButtons.Buttons.Remove(tbb3dDisplay);
			tbrButtons.Buttons.Insert(10, tbb3dDisplay);
			tbb3dDisplay.Enabled = false;

			RegisterComponent(cogAcqFifoCtlV21);

			cogAcqFifoCtlV21.ShowAcqFifoV2SubControls();

			tbrButtons.Buttons.Remove(tbbFloatingResults);
			tbrButtons.Buttons.Insert(10, tbbLiveDisplay);

            tbbLiveDisplay.Enabled = cogAcqFifoCtlV21.Subject != null
                && cogAcqFifoCtlV21.Subject.FrameGrabber != null
                && !cogAcqFifoCtlV21.IsTrevistaDevice
				&& !SubjectInUse;

			cogAcqFifoCtlV21.EnableFrameGrabber(Subject != null);
		}

        // Call this when subject changes
		private void Refresh3DDisplay()
		{
			if (m3DDisplayV2Form == null)
				return;

			Cog3DDisplayV2WF display = m3DDisplayV2Form.Display;
			display.Clear();
			m3DDisplayV2Form.Show();

			if (Subject != null && Subject.OutputVisionData != null)
			{
                PellaRioDataContainer visDataContainer = Subject.OutputVisionData as PellaRioDataContainer;
                if (visDataContainer == null || visDataContainer.Count == 0)
                    return;

                IPellaRioData visData = visDataContainer["PointCloud"];
                if (visData == null)
                    return;
                Cognex.VisionPro3D.Cog3DVisionDataGraphicBase g3D = Cognex.VisionPro3D.Cog3DGraphicFactory.Create(visData, false);
                
                if (g3D != null)
                {
                    display.Add(g3D, "__default");
                    display.FitView();
                }
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CogAcqFifoTool Subject
		{
			get
			{
				return GetSubject() as CogAcqFifoTool;
			}
			set
			{
				if (GetSubject() == value)
					return;

				SetSubject(value);
				cogAcqFifoCtlV21.EnableFrameGrabber(value != null);
                if (Subject != null && Subject.Operator == null)
                    lblControlState.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkResetAcqFIFORkStatusBar1");
			}
		}

		protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject();
			if ((Subject != null) && (Subject.Operator != null) && (Subject.Operator.FrameGrabber == null))
				displayMessage(string.Format(CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkLoadAcqFifoTool"), Subject.Name));

			updateSubject();

			cogAcqFifoCtlV21.InitializeFIFOcontrols(!SubjectInUse);

			if (Subject != null)
			{
				cogAcqFifoCtlV21.AcqFifoV2SubControlEnabled(!SubjectInUse);
			}

            if (Subject != null)
            {
                bool hasOutputImage = (Subject.OutputImage != null);
                bool hasOutputRangeImage = (Subject.OutputVisionData != null);

                ToolBarButton tbb3dDisplay = tbrButtons.Buttons["tbb3DDisplay"];

                if (hasOutputImage)
                {
                    tbb3dDisplay.Enabled = false;
                }
                else if (hasOutputRangeImage)
                {
                    tbb3dDisplay.Enabled = true;
                }
            }
            Refresh3DDisplay();
		}

		protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
		{
			base.SubjectValuesChanged(sender, e);
			if ((e.StateFlags & cRunStatusFlag) != 0)
			{
                if (Subject != null)
                {
                    bool hasOutputImage = (Subject.OutputImage != null);
                    bool hasOutputRangeImage = (Subject.OutputVisionData != null);

                    ToolBarButton tbb3dDisplay = tbrButtons.Buttons["tbb3DDisplay"];

                    if (hasOutputImage)
                    {
                        tbb3dDisplay.Enabled = false;
                    }
                    else if (hasOutputRangeImage)
                    {
                        tbb3dDisplay.Enabled = true;
                    }
                }
                Refresh3DDisplay();
			}

			updateSubject();
		}

		protected override void SubjectInUseChanged()
		{
			base.SubjectInUseChanged();
			tbbLiveDisplay.Enabled = !SubjectInUse && !cogAcqFifoCtlV21.IsTrevistaDevice;
			tbb3DDisplay.Enabled = !SubjectInUse;
			cogAcqFifoCtlV21.AcqFifoV2SubControlEnabled(!SubjectInUse);
		}

		protected override void OnHelpClick()
		{
			ShowBrowsigatorHelp("CogAcqFifoEditV2", CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkBrowsigatorAcqFifo"), "ControlReference.chm", "CognexCore.AcqFifoReference.html");
		}

		protected override void ShowToolTipsChanged()
		{
			base.ShowToolTipsChanged();
			cogAcqFifoCtlV21.ShowToolTips = ShowToolTips;
		}

		private void updateSubject()
		{
			cogAcqFifoCtlV21.Subject = (Subject == null) ? null : Subject.Operator;
            tbbLiveDisplay.Enabled = cogAcqFifoCtlV21.Subject != null
                && cogAcqFifoCtlV21.Subject.FrameGrabber != null
                && !cogAcqFifoCtlV21.IsTrevistaDevice
				&& !SubjectInUse;
		}

		private void cogAcqFifoCtlV21_SubjectChanged(object sender, System.EventArgs e)
		{
			if (Subject != null)
			{
				Subject.Operator = cogAcqFifoCtlV21.Subject;
                lblControlState.Text = (Subject.Operator == null) ?
                    CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkResetAcqFIFORkStatusBar1") : "";
            }
			tbbLiveDisplay.Enabled = cogAcqFifoCtlV21.Subject != null && cogAcqFifoCtlV21.Subject.FrameGrabber != null && !cogAcqFifoCtlV21.IsTrevistaDevice && !SubjectInUse;
		}
		#region Windows Form Designer generated code

		protected override void tbrButtons_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			if (e.Button == tbbLiveDisplay)
			{
				LiveDisplay(e.Button.Pushed);
				return;
			}
			else if ((string)e.Button.Tag == "3DDisplay")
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

			if (m3DDisplayV2Form != null)
				return;

			try
			{
				using (CogWaitCursor waiter = new CogWaitCursor())
				{
					m3DDisplayV2Form = new Cog3DDisplayV2Form();
					m3DDisplayV2Form.Text = "CogAcqFifoTool";
					m3DDisplayV2Form.FormClosed += m3DDisplayV2Form_FormClosed;

					Refresh3DDisplay();
				}
				
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "3D Display", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void m3DDisplayV2Form_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (m3DDisplayV2Form != null)
			{
				m3DDisplayV2Form.FormClosed -= new FormClosedEventHandler(m3DDisplayV2Form_FormClosed);
				m3DDisplayV2Form.Display.Clear();
				m3DDisplayV2Form.Display.Dispose();
				m3DDisplayV2Form = null;
			}
		}

		private void LiveDisplay(bool show)
		{
			tbbLiveDisplay.Pushed = show;

			if (show)
				StartLiveDisplay();
			else
				StopLiveDisplay();
		}

		private void StartLiveDisplay()
		{
			try
			{
				mLiveDisplay = new CogLiveDisplay(cogAcqFifoCtlV21.Subject);
				mLiveDisplay.Closing += new System.ComponentModel.CancelEventHandler(mLiveDisplay_Closing);
				mLiveDisplay.Show();
				LiveDisplayButtonStates(false);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "CogAcqFifoEditV2");
				tbbLiveDisplay.Pushed = false;
			}
		}

		private void StopLiveDisplay()
		{
			if (mLiveDisplay != null)
				mLiveDisplay.Close();
			mLiveDisplay = null;
		}

		private void LiveDisplayButtonStates(bool state)
		{
			tbbElectric.Enabled = state;
			tbbRun.Enabled = state;
			tbbOpen.Enabled = state;
			tbbSave.Enabled = state;
			tbbSaveAs.Enabled = state;
			tbbReset.Enabled = state;
			cogAcqFifoCtlV21.InitializeFIFOcontrols(state);
			tbbLiveDisplay.Pushed = !state;
		}

		private void mLiveDisplay_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			LiveDisplayButtonStates(true);
		}

		private void displayMessage(string msg)
		{
			MessageBox.Show(this, msg, "CogAcqFifoEditV2");
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
            if (disposing)
            {
	            if (m3DDisplayV2Form != null)
		            m3DDisplayV2Form.Dispose();
	            m3DDisplayV2Form = null;

                if (components != null) 
				{
					components.Dispose();
				}
				if (mLiveDisplay != null)
				{
					mLiveDisplay.Dispose();
				}
            }
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Cognex.VisionPro.CogAcqFifoEditV2));
			this.cogAcqFifoCtlV21 = new CogAcqFifoCtlV2();

			this.tbbLiveDisplay = new System.Windows.Forms.ToolBarButton();
			this.tbbSep4 = new System.Windows.Forms.ToolBarButton();
			this.tbbSep5 = new System.Windows.Forms.ToolBarButton();
			this.tbb3DDisplay = new System.Windows.Forms.ToolBarButton();
			((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).BeginInit();
			this.tabControl.SuspendLayout();
			this.tpgSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).BeginInit();
			this.mainSplitContainer.Panel1.SuspendLayout();
			this.mainSplitContainer.Panel2.SuspendLayout();
			this.mainSplitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// sbrStatus
			// 
			this.sbrStatus.Location = new System.Drawing.Point(0, 428);
			this.sbrStatus.Size = new System.Drawing.Size(835, 17);
			// 
			// tbrButtons
			// 
			this.tbrButtons.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.tbb3DDisplay});
			this.tbrButtons.Size = new System.Drawing.Size(835, 28);
			// 
			// sbpStatusMessage
			// 
			this.sbpStatusMessage.Width = 588;
			// 
			// imlButtons
			// 
			this.imlButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlButtons.ImageStream")));
			this.imlButtons.Images.SetKeyName(0, "");
			this.imlButtons.Images.SetKeyName(1, "");
			this.imlButtons.Images.SetKeyName(2, "");
			this.imlButtons.Images.SetKeyName(3, "");
			this.imlButtons.Images.SetKeyName(4, "");
			this.imlButtons.Images.SetKeyName(5, "");
			this.imlButtons.Images.SetKeyName(6, "");
			this.imlButtons.Images.SetKeyName(7, "");
			this.imlButtons.Images.SetKeyName(8, "");
			this.imlButtons.Images.SetKeyName(9, "");
			this.imlButtons.Images.SetKeyName(10, "");
			this.imlButtons.Images.SetKeyName(11, "LiveVideo.ico");
            this.imlButtons.Images.SetKeyName(12, "RangeImageDisplay.ico");
			// 
			// mCogRecordsDisplay
			// 
			this.mCogRecordsDisplay.Size = new System.Drawing.Size(289, 400);
			// 
			// tabControl
			// 
			this.tabControl.ItemSize = new System.Drawing.Size(50, 1);
			this.tabControl.Size = new System.Drawing.Size(542, 400);
			// 
			// tpgSettings
			// 
			this.tpgSettings.Controls.Add(this.cogAcqFifoCtlV21);
			this.tpgSettings.Location = new System.Drawing.Point(4, 5);
			this.tpgSettings.Margin = new System.Windows.Forms.Padding(0);
			this.tpgSettings.Size = new System.Drawing.Size(534, 391);
			this.tpgSettings.Text = "";
			// 
			// lblControlState
			// 
			this.lblControlState.Location = new System.Drawing.Point(8, 356);
			// 
			// mainSplitContainer
			// 
			this.mainSplitContainer.Size = new System.Drawing.Size(835, 400);
			this.mainSplitContainer.SplitterDistance = 542;
			// 
			// cogAcqFifoCtlV21
			// 
			this.cogAcqFifoCtlV21.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cogAcqFifoCtlV21.Location = new System.Drawing.Point(0, 0);
			this.cogAcqFifoCtlV21.Margin = new System.Windows.Forms.Padding(0);
			this.cogAcqFifoCtlV21.Name = "cogAcqFifoCtlV21";
			this.cogAcqFifoCtlV21.Size = new System.Drawing.Size(534, 391);
			this.cogAcqFifoCtlV21.Subject = null;
			this.cogAcqFifoCtlV21.TabIndex = 0;
			this.cogAcqFifoCtlV21.SubjectChanged += new System.EventHandler(this.cogAcqFifoCtlV21_SubjectChanged);
			// 
			// tbbLiveDisplay
			// 
			this.tbbLiveDisplay.ImageIndex = 11;
			this.tbbLiveDisplay.Name = "tbbLiveDisplay";
			this.tbbLiveDisplay.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.tbbLiveDisplay.Tag = "LiveDisplay";
			this.tbbLiveDisplay.ToolTipText = "Live Display";
			// 
			// tbbSep4
			// 
			this.tbbSep4.Name = "tbbSep4";
			this.tbbSep4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbSep5
			// 
			this.tbbSep5.Name = "tbbSep5";
			this.tbbSep5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbb3DDisplay
			// 
			this.tbb3DDisplay.ImageKey = "RangeImageDisplay.ico";
			this.tbb3DDisplay.Name = "tbb3DDisplay";
			this.tbb3DDisplay.Tag = "3DDisplay";
			this.tbb3DDisplay.ToolTipText = "3D Display";
			// 
			// CogAcqFifoEditV2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "CogAcqFifoEditV2";
			this.Size = new System.Drawing.Size(835, 445);
			((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.tpgSettings.ResumeLayout(false);
			this.mainSplitContainer.Panel1.ResumeLayout(false);
			this.mainSplitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).EndInit();
			this.mainSplitContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
