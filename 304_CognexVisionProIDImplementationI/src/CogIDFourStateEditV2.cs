/*
 * Shows one drop-down for picking the four-state barcode variant, placed on the panel inherited
 * from CogIDEditBase. InitializeComponent creates a label and a combo box and binds the combo box
 * to the subject's "Type" property through mPropertyProvider. LocalizeStrings then replaces the
 * "~" placeholder label text with a localized string, attaches a table of display names keyed by
 * type constant to the combo box's Tag, and sets the tooltips. The base is built with
 * subject-in-use false, and the caller's value is applied only after both steps have run.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.ID;
using Cognex.VisionPro.ID.Implementation.Resources;

namespace Cognex.VisionPro.ID.Implementation.Internal
{
    /// <summary>
    /// Edit control for the 4 state family of barcodes.
    /// </summary>
    public class CogIDFourStateEditV2 : CogIDEditBase
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblFourStateType;
        private System.Windows.Forms.ComboBox cboFourStateType;

        /// <summary>
        /// Constructs a default control.
        /// </summary>
        public CogIDFourStateEditV2() : this(false, false)
		{
		}

        /// <summary>
        /// Constructs an edit control.
        /// </summary>
        /// <param name="subjectInUse">Initial value of <see cref="CogEditControlBaseV2.SubjectInUse"/>.</param>
        /// <param name="enableDelegateQueuing">Initial value of <see cref="CogEditControlBaseV2.DelegateQueuingEnabled"/>.</param>
        public CogIDFourStateEditV2(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing)
		{
			// InitializeComponent has to run before LocalizeStrings, which writes to
			// lblFourStateType and cboFourStateType; both fields stay null until
			// InitializeComponent creates them.
			InitializeComponent();
			LocalizeStrings();
			SubjectInUse = subjectInUse;
		}

		private void LocalizeStrings()
		{
			lblFourStateType.Text = LocalizeString("RkFourStateType");
			Hashtable fourStateTable = new Hashtable();
			// Indexer assignment, unlike Hashtable.Add, overwrites a repeated key instead of
			// throwing.
			fourStateTable[CogIDFourStateTypeConstants.AustraliaPost] = LocalizeString("RkAustraliaPost");
			fourStateTable[CogIDFourStateTypeConstants.UPU] = LocalizeString("RkUPU");
			fourStateTable[CogIDFourStateTypeConstants.JapanPost] = LocalizeString("RkJapanPost");
			fourStateTable[CogIDFourStateTypeConstants.IntelligentMailBarcode] = LocalizeString("RkIntelligentMailBarcode");
			cboFourStateType.Tag = fourStateTable;

			// Set the tool tips
			mToolTips.SetToolTip(lblFourStateType, LocalizeString("RkFourStateTypeTip"));
			mToolTips.SetToolTip(cboFourStateType, LocalizeString("RkFourStateTypeTip"));
		}
		
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
	    /// Required method for Designer support 
		/// </summary>
		private void InitializeComponent()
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
            this.mPropertyProvider.SetSubjectInUseMode(this.cboFourStateType, Cognex.VisionPro.CogSubjectInUseModeConstants.DoNotPutControlInUse);
            this.cboFourStateType.TabIndex = 1;
            // 
            // CogIDFourStateEditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CogIDFourStateEditV2";
            this.pnlBasePanel.ResumeLayout(false);
            this.pnlBasePanel.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
