/*
 * Edits the four-state type through a combo box bound to the Type property. LocalizeStrings stores
 * a Hashtable in the combo box's Tag that maps each CogBarcodeFourStateTypeConstants value to its
 * localized display text. It also gives the label and the combo box the same tool tip.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Resources = Cognex.VisionPro.Barcode.Controls.Resources;

namespace Cognex.VisionPro.Barcode.Implementation.Internal
{
	public class CogBarcodeParamsFourStateEditV2 : CogBarcodeParamsEditBase
	{
		IContainer components = null;

		private Label lblFourStateType;
		private ComboBox cboFourStateType;

		public CogBarcodeParamsFourStateEditV2()
			: this(false, false)
		{
		}

		public CogBarcodeParamsFourStateEditV2(bool subjectInUse, bool enableDelegateQueuing)
			: base(false, enableDelegateQueuing)
		{
			InitializeComponent();
			LocalizeStrings();

			SubjectInUse = subjectInUse;
		}

		void LocalizeStrings()
		{
			lblFourStateType.Text = LocalizeString(Resources.CogResourceKeys.Rk1096);

			// The table can only be built after InitializeComponent has created cboFourStateType.
			// Hashtable.Add throws if a key is added twice, so each enum value may appear only
			// once here.
			System.Collections.Hashtable valuesTable = new System.Collections.Hashtable();
			valuesTable.Add(CogBarcodeFourStateTypeConstants.Code11, LocalizeString(Resources.CogResourceKeys.Rk1098));
			valuesTable.Add(CogBarcodeFourStateTypeConstants.RM4SCC, LocalizeString(Resources.CogResourceKeys.Rk1099));
			valuesTable.Add(CogBarcodeFourStateTypeConstants.RoyalMailWithMOPS, LocalizeString(Resources.CogResourceKeys.Rk1235));
			valuesTable.Add(CogBarcodeFourStateTypeConstants.RoyalMailWithoutMOPS, LocalizeString(Resources.CogResourceKeys.Rk1245));
			this.cboFourStateType.Tag = valuesTable;

			mToolTips.SetToolTip(lblFourStateType, LocalizeString(Resources.CogResourceKeys.Rk1097));
			mToolTips.SetToolTip(cboFourStateType, LocalizeString(Resources.CogResourceKeys.Rk1097));
		}

		protected override void Dispose(bool disposing)
		{
			// Clean up any resources being used.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		void InitializeComponent()
		{
			this.lblFourStateType = new System.Windows.Forms.Label();
			this.cboFourStateType = new System.Windows.Forms.ComboBox();
			this.pnlBasePanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlBasePanel
			// 
			this.pnlBasePanel.Controls.Add(this.cboFourStateType);
			this.pnlBasePanel.Controls.Add(this.lblFourStateType);
			// 
			// lblFourStateType
			// 
			this.lblFourStateType.AutoSize = true;
			this.lblFourStateType.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblFourStateType.Location = new System.Drawing.Point(9, 0);
			this.lblFourStateType.Name = "lblFourStateType";
			this.lblFourStateType.Size = new System.Drawing.Size(93, 13);
			this.lblFourStateType.TabIndex = 0;
			this.lblFourStateType.Text = "~Four State Type:";
			// 
			// cboFourStateType
			// 
			this.cboFourStateType.Dock = System.Windows.Forms.DockStyle.Top;
			this.mElectricProvider.SetElectric(this.cboFourStateType, true);
			this.cboFourStateType.FormattingEnabled = true;
			this.cboFourStateType.Location = new System.Drawing.Point(9, 13);
			this.cboFourStateType.Name = "cboFourStateType";
			this.mPropertyProvider.SetPath(this.cboFourStateType, "Type");
			this.cboFourStateType.Size = new System.Drawing.Size(463, 21);
			this.mPropertyProvider.SetSubjectInUseMode(this.cboFourStateType, CogSubjectInUseModeConstants.IndirectlyUse);
			this.cboFourStateType.TabIndex = 1;
			// 
			// CogBarcodeParamsFourStateEditV2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "CogBarcodeParamsFourStateEditV2";
			this.pnlBasePanel.ResumeLayout(false);
			this.pnlBasePanel.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
