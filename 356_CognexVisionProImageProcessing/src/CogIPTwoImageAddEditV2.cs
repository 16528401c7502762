/*
 * Provides a designer-visible edit control for a two-image add tool, built on the shared two-image
 * edit base. The base class reads the tool's input images and regions through the overridden
 * properties, and sends image alignments back through the overridden setters; both go through
 * Subject and its RunParams. Overflow mode is chosen with three radio buttons that the designer
 * code binds to RunParams.OverflowMode. Construction builds the controls first and then replaces
 * their text and tooltips with localized strings.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro.ImageProcessing.Implementation.Resources;

namespace Cognex.VisionPro.ImageProcessing
{
	[ToolboxBitmap(typeof(CogIPTwoImageAddEditV2))]
	[ToolboxItem(true)]
	public class CogIPTwoImageAddEditV2 : CogIPTwoImageEditBaseV2
	{
		public CogIPTwoImageAddEditV2()
			: base()
		{
			// Must run before LocalizeStrings, which writes to the group box and radio buttons
			// this creates; reversing the order would dereference null fields.
			InitializeComponent();
			LocalizeStrings();
		}

		//=========================================================================
		// Public interface members
		//=========================================================================

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CogIPTwoImageAddTool Subject
		{
			// The 'as' cast yields null when no subject is set or the subject is another tool
			// type, so every getter below then returns null.
			get { return GetSubject() as CogIPTwoImageAddTool; }
			set { SetSubject(value); }
		}

		//=========================================================================
		// Protected interface members
		//=========================================================================

		protected override void SetImageAAlignment(double x, double y)
		{
			AssertSafe();

			// With no subject the alignment is silently dropped rather than stored.
			if (RunParams != null)
			{
				RunParams.ImageAAlignmentX = x;
				RunParams.ImageAAlignmentY = y;
			}
		}

		protected override void SetImageBAlignment(double x, double y)
		{
			AssertSafe();

			if (RunParams != null)
			{
				RunParams.ImageBAlignmentX = x;
				RunParams.ImageBAlignmentY = y;
			}
		}


		protected override ICogImage InputImageA
		{
			get
			{
				AssertSafe();
				if (Subject == null)
				{
					return null;
				}
				return Subject.InputImageA;
			}
		}

		protected override ICogImage InputImageB
		{
			get
			{
				AssertSafe();
				if (Subject == null)
				{
					return null;
				}
				return Subject.InputImageB;
			}
		}

		protected override ICogRegion RegionA
		{
			get
			{
				AssertSafe();
				if (Subject == null)
				{
					return null;
				}
				return Subject.RegionA;
			}
		}

		protected override ICogRegion RegionB
		{
			get
			{
				AssertSafe();
				if (Subject == null)
				{
					return null;
				}
				return Subject.RegionB;
			}
		}

		protected override void OnHelpClick()
		{
			ShowBrowsigatorHelp("CogIPTwoImageAddEditV2",
				CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkBrowsigatorCogIPTwoImageAddEditV2"),
				"ControlReference.chm",
				"Cognex.IPTwoImageAdd.html");
		}


		//=========================================================================
		// Private implementation
		//=========================================================================

		private void LocalizeStrings()
		{
			// Settings tab
			this.grpOverflowMode.Text = LocalizeString("RkIPOneImage1097");
			this.radOverflowModeBounded.Text = LocalizeString("RkIPTwoImageAdd1008");
			this.radOverflowModeWrap.Text = LocalizeString("RkIPOneImage1099");
			this.radOverflowModeShift.Text = LocalizeString("RkIPTwoImageAdd1012");

			this.mToolTips.SetToolTip(this.grpOverflowMode, LocalizeString("RkIPOneImage1098"));
			this.mToolTips.SetToolTip(this.radOverflowModeBounded, LocalizeString("RkIPTwoImageAdd1009"));
			this.mToolTips.SetToolTip(this.radOverflowModeWrap, LocalizeString("RkIPOneImage1100"));
			this.mToolTips.SetToolTip(this.radOverflowModeShift, LocalizeString("RkIPTwoImageAdd1013"));
		}

		/// <summary>
		/// Shared null-safe path to the tool's parameters, used by both alignment setters.
		/// </summary>
		private CogIPTwoImageAdd RunParams
		{
			get
			{
				AssertSafe();
				if (Subject == null) return null;
				return Subject.RunParams;
			}
		}

		protected override void Dispose(bool disposing)
		{
			// components is only disposed when disposing is true; base.Dispose still runs on both
			// paths.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox grpOverflowMode;
		private System.Windows.Forms.RadioButton radOverflowModeShift;
		private System.Windows.Forms.RadioButton radOverflowModeWrap;
		private System.Windows.Forms.RadioButton radOverflowModeBounded;

		/// <summary>
		/// Each radio button is bound to RunParams.OverflowMode, Wrap with value 1 and Shift with
		/// value 2; Bounded is bound with no explicit value.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogIPTwoImageAddEditV2));
			this.grpOverflowMode = new System.Windows.Forms.GroupBox();
			this.radOverflowModeShift = new System.Windows.Forms.RadioButton();
			this.radOverflowModeWrap = new System.Windows.Forms.RadioButton();
			this.radOverflowModeBounded = new System.Windows.Forms.RadioButton();
			((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).BeginInit();
			this.tabControl.SuspendLayout();
			this.tpgSettings.SuspendLayout();
			this.grpOverflowMode.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			//
			// tbrButtons
			//
			this.tbrButtons.Size = new System.Drawing.Size(748, 28);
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
			//
			// tabControl
			//
			this.tabControl.Size = new System.Drawing.Size(489, 385);
			//
			// tpgSettings
			//
			this.tpgSettings.Controls.Add(this.grpOverflowMode);
			this.tpgSettings.Size = new System.Drawing.Size(481, 359);
			//
			// grpOverflowMode
			//
			this.grpOverflowMode.Controls.Add(this.radOverflowModeShift);
			this.grpOverflowMode.Controls.Add(this.radOverflowModeWrap);
			this.grpOverflowMode.Controls.Add(this.radOverflowModeBounded);
			this.grpOverflowMode.Location = new System.Drawing.Point(9, 12);
			this.grpOverflowMode.Name = "grpOverflowMode";
			this.grpOverflowMode.Size = new System.Drawing.Size(200, 100);
			this.grpOverflowMode.TabIndex = 0;
			this.grpOverflowMode.TabStop = false;
			this.grpOverflowMode.Text = "~Overflow Mode";
			//
			// radOverflowModeShift
			//
			this.radOverflowModeShift.AutoSize = true;
			this.mElectricProvider.SetElectric(this.radOverflowModeShift, true);
			this.mElectricProvider.SetElectricIconHidden(this.radOverflowModeShift, true);
			this.radOverflowModeShift.Location = new System.Drawing.Point(22, 65);
			this.radOverflowModeShift.Name = "radOverflowModeShift";
			this.mPropertyProvider.SetPath(this.radOverflowModeShift, "RunParams.OverflowMode");
			this.radOverflowModeShift.Size = new System.Drawing.Size(53, 17);
			this.radOverflowModeShift.TabIndex = 3;
			this.radOverflowModeShift.TabStop = true;
			this.radOverflowModeShift.Text = "~Shift";
			this.radOverflowModeShift.UseVisualStyleBackColor = true;
			this.mPropertyProvider.SetValue(this.radOverflowModeShift, 2);
			//
			// radOverflowModeWrap
			//
			this.radOverflowModeWrap.AutoSize = true;
			this.mElectricProvider.SetElectric(this.radOverflowModeWrap, true);
			this.mElectricProvider.SetElectricIconHidden(this.radOverflowModeWrap, true);
			this.radOverflowModeWrap.Location = new System.Drawing.Point(22, 42);
			this.radOverflowModeWrap.Name = "radOverflowModeWrap";
			this.mPropertyProvider.SetPath(this.radOverflowModeWrap, "RunParams.OverflowMode");
			this.radOverflowModeWrap.Size = new System.Drawing.Size(58, 17);
			this.radOverflowModeWrap.TabIndex = 2;
			this.radOverflowModeWrap.TabStop = true;
			this.radOverflowModeWrap.Text = "~Wrap";
			this.radOverflowModeWrap.UseVisualStyleBackColor = true;
			this.mPropertyProvider.SetValue(this.radOverflowModeWrap, 1);
			//
			// radOverflowModeBounded
			//
			this.radOverflowModeBounded.AutoSize = true;
			this.mElectricProvider.SetElectric(this.radOverflowModeBounded, true);
			this.radOverflowModeBounded.Location = new System.Drawing.Point(22, 19);
			this.radOverflowModeBounded.Name = "radOverflowModeBounded";
			this.mPropertyProvider.SetPath(this.radOverflowModeBounded, "RunParams.OverflowMode");
			this.radOverflowModeBounded.Size = new System.Drawing.Size(75, 17);
			this.radOverflowModeBounded.TabIndex = 1;
			this.radOverflowModeBounded.TabStop = true;
			this.radOverflowModeBounded.Text = "~Bounded";
			this.radOverflowModeBounded.UseVisualStyleBackColor = true;
			//
			// CogIPTwoImageAddEditV2
			//
			this.Name = "CogIPTwoImageAddEditV2";
			((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.tpgSettings.ResumeLayout(false);
			this.grpOverflowMode.ResumeLayout(false);
			this.grpOverflowMode.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
