/*
 * Edits the color, line style and screen-pixel line width of an ICogDrawingStyle subject. The
 * constructor builds the controls, localizes their labels and tooltips, and then applies the
 * in-use flag. mPropertyProvider binds each control to a subject property by path name. When a
 * subject is set, InitializeFromSubject copies its current values into the controls before the
 * base finishes initialization.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Dimensioning;

namespace Cognex.VisionPro.Dimensioning
{
	[ToolboxItem(false)]
	internal class CogDrawingStyleEditV2 : CogEditControlBaseV2
	{
		private System.ComponentModel.IContainer components = null;
		private TableLayoutPanel tlpDrawStyle;
		private Label lbColor;
		private Label lbLineWidth;
		private Label lbLineStyle;
		private CogNumericUpDown numLineWidth;
		private CogLineStylePicker cbLineStyle;
		private CogColorPicker cpSelected;

		/// <summary>
		/// The base always receives false for the in-use flag. The caller's value is applied only
		/// after InitializeComponent has registered each control's in-use mode.
		/// </summary>
		internal CogDrawingStyleEditV2(bool subjectInUse = false, bool enableDelegateQueuing = false) : base(false, enableDelegateQueuing)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Add your post-InitializeComponent constructor code after this line
			LocalizeGUI();
			SubjectInUse = subjectInUse;
		}

		internal ICogDrawingStyle Subject
		{
			get
			{
				// The "as" cast yields null when no subject is set or it is not an
				// ICogDrawingStyle. InitializeFromSubject then leaves the controls at their
				// designer defaults.
				return GetSubject() as ICogDrawingStyle;
			}
			set
			{
				SetSubject(value);
			}
		}

		protected string LocalizeString(string key)
		{
			// Keys are resolved against the dimensioning resource-keys type, so each key must
			// exist there.
			return CogLocalizer.GetString(typeof(Cognex.VisionPro.Dimensioning.Implementation.Resources.CogControlsResourceKeys), key);
		}

		protected override void InitializeFromSubject()
		{
			// use the subject's values to initialize the controls
			if (Subject != null)
			{
				cpSelected.Value = Subject.OutputColor;
				cbLineStyle.Value = Subject.OutputLineStyle;
				// The control's range is 1 to 200.
				numLineWidth.Value = Subject.OutputLineWidthInScreenPixels;
			}

			// do after controls have been updated based on the subject
			base.InitializeFromSubject();
		}
		/// <summary>
		/// Each label and its control share one tooltip key, so both show the same tip.
		/// </summary>
		private void LocalizeGUI()
		{
			lbColor.Text = LocalizeString("RkDrawColor");
			lbLineStyle.Text = LocalizeString("RkDrawLineStyle");
			lbLineWidth.Text = LocalizeString("RkDrawLineWidth");

			mToolTips.SetToolTip(lbColor, LocalizeString("RkTipDrawColor"));
			mToolTips.SetToolTip(cpSelected, LocalizeString("RkTipDrawColor"));
			mToolTips.SetToolTip(lbLineWidth, LocalizeString("RkTipDrawLineWidth"));
			mToolTips.SetToolTip(numLineWidth, LocalizeString("RkTipDrawLineWidth"));
			mToolTips.SetToolTip(lbLineStyle, LocalizeString("RkTipDrawLineStyle"));
			mToolTips.SetToolTip(cbLineStyle, LocalizeString("RkTipDrawLineStyle"));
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
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tlpDrawStyle = new System.Windows.Forms.TableLayoutPanel();
			this.lbColor = new System.Windows.Forms.Label();
			this.lbLineWidth = new System.Windows.Forms.Label();
			this.lbLineStyle = new System.Windows.Forms.Label();
			this.numLineWidth = new CogNumericUpDown();
			this.cbLineStyle = new CogLineStylePicker();
			this.cpSelected = new CogColorPicker();
			this.tlpDrawStyle.SuspendLayout();
			this.SuspendLayout();
			// 
			// mElectricProvider
			// 
			this.mElectricProvider.Active = true;
			// 
			// tlpDrawStyle
			// 
			this.tlpDrawStyle.AutoSize = true;
			this.tlpDrawStyle.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tlpDrawStyle.ColumnCount = 2;
			this.tlpDrawStyle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpDrawStyle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpDrawStyle.Controls.Add(this.lbColor, 0, 0);
			this.tlpDrawStyle.Controls.Add(this.lbLineWidth, 0, 1);
			this.tlpDrawStyle.Controls.Add(this.lbLineStyle, 0, 2);
			this.tlpDrawStyle.Controls.Add(this.numLineWidth, 1, 1);
			this.tlpDrawStyle.Controls.Add(this.cbLineStyle, 1, 2);
			this.tlpDrawStyle.Controls.Add(this.cpSelected, 1, 0);
			this.tlpDrawStyle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpDrawStyle.Location = new System.Drawing.Point(0, 0);
			this.tlpDrawStyle.Name = "tlpDrawStyle";
			this.tlpDrawStyle.RowCount = 3;
			this.tlpDrawStyle.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpDrawStyle.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpDrawStyle.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpDrawStyle.Size = new System.Drawing.Size(196, 62);
			this.tlpDrawStyle.TabIndex = 0;
			// 
			// lbColor
			// 
			this.lbColor.AutoSize = true;
			this.lbColor.Location = new System.Drawing.Point(5, 5);
			this.lbColor.Margin = new System.Windows.Forms.Padding(5, 5, 3, 0);
			this.lbColor.Name = "lbColor";
			this.lbColor.Size = new System.Drawing.Size(38, 13);
			this.lbColor.TabIndex = 0;
			this.lbColor.Text = "~Color";
			// 
			// lbLineWidth
			// 
			this.lbLineWidth.AutoSize = true;
			this.lbLineWidth.Location = new System.Drawing.Point(5, 26);
			this.lbLineWidth.Margin = new System.Windows.Forms.Padding(5, 5, 3, 0);
			this.lbLineWidth.Name = "lbLineWidth";
			this.lbLineWidth.Size = new System.Drawing.Size(62, 13);
			this.lbLineWidth.TabIndex = 1;
			this.lbLineWidth.Text = "~Line width";
			// 
			// lbLineStyle
			// 
			this.lbLineStyle.AutoSize = true;
			this.lbLineStyle.Location = new System.Drawing.Point(5, 46);
			this.lbLineStyle.Margin = new System.Windows.Forms.Padding(5, 5, 3, 0);
			this.lbLineStyle.Name = "lbLineStyle";
			this.lbLineStyle.Size = new System.Drawing.Size(58, 13);
			this.lbLineStyle.TabIndex = 2;
			this.lbLineStyle.Text = "~Line style";
			// 
			// numLineWidth
			// 
			this.mElectricProvider.SetElectric(this.numLineWidth, true);
			this.numLineWidth.Location = new System.Drawing.Point(90, 21);
			this.numLineWidth.Margin = new System.Windows.Forms.Padding(20, 0, 5, 0);
			this.numLineWidth.Maximum = 200D;
			this.numLineWidth.Minimum = 1D;
			this.numLineWidth.Name = "numLineWidth";
			this.mPropertyProvider.SetPath(this.numLineWidth, "OutputLineWidthInScreenPixels");
			this.numLineWidth.Size = new System.Drawing.Size(101, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numLineWidth, CogSubjectInUseModeConstants.Visualization);
			this.numLineWidth.TabIndex = 3;
			this.numLineWidth.Value = 1D;
			// 
			// cbLineStyle
			// 
			this.cbLineStyle.AutoSize = true;
			this.cbLineStyle.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.mElectricProvider.SetElectric(this.cbLineStyle, true);
			this.cbLineStyle.Location = new System.Drawing.Point(90, 41);
			this.cbLineStyle.Margin = new System.Windows.Forms.Padding(20, 0, 5, 0);
			this.cbLineStyle.Name = "cbLineStyle";
			this.mPropertyProvider.SetPath(this.cbLineStyle, "OutputLineStyle");
			this.cbLineStyle.Size = new System.Drawing.Size(101, 21);
			this.mPropertyProvider.SetSubjectInUseMode(this.cbLineStyle, CogSubjectInUseModeConstants.Visualization);
			this.cbLineStyle.TabIndex = 4;
			this.cbLineStyle.Value = CogGraphicLineStyleConstants.Solid;
			// 
			// cpSelected
			// 
			this.mElectricProvider.SetElectric(this.cpSelected, true);
			this.cpSelected.Location = new System.Drawing.Point(90, 0);
			this.cpSelected.Margin = new System.Windows.Forms.Padding(20, 0, 5, 0);
			this.cpSelected.Name = "cpSelected";
			this.mPropertyProvider.SetPath(this.cpSelected, "OutputColor");
			this.cpSelected.Size = new System.Drawing.Size(101, 21);
			this.mPropertyProvider.SetSubjectInUseMode(this.cpSelected, CogSubjectInUseModeConstants.Visualization);
			this.cpSelected.TabIndex = 5;
			this.cpSelected.Value = CogColorConstants.Black;
			// 
			// CogDrawingStyleEditV2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.tlpDrawStyle);
			this.Name = "CogDrawingStyleEditV2";
			this.ShowToolTips = true;
			this.Size = new System.Drawing.Size(196, 62);
			this.tlpDrawStyle.ResumeLayout(false);
			this.tlpDrawStyle.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

	}
}
