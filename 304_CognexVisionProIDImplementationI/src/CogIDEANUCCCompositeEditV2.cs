/*
 * A Windows Forms editor built on the base ID editor that adds a labelled combo box, bound by the
 * property provider to the subject's DataTransmissionType property. The constructor builds the
 * controls and localizes the label and both tool tips. It then stores in the combo box's Tag a
 * Hashtable that maps each CogIDDataTransmissionConstants value to its display string, and only
 * after that applies the subject-in-use flag.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.ID;
using Cognex.VisionPro.ID.Implementation.Resources;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.ID.Implementation.Internal
{
    public class CogIDEANUCCCompositeEditV2 : CogIDEditBase
    {
        #region Private data members
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.ComboBox cboDataTransmissionType;
        private System.Windows.Forms.Label lblDataTransmissionType;

        #endregion

        #region Interface
        public CogIDEANUCCCompositeEditV2() : this(false, false)
        {  
        }

        public CogIDEANUCCCompositeEditV2(Boolean subjectInUse, Boolean enableDelegateQueuing) : base(false, enableDelegateQueuing)
        {
            InitializeComponent();
            LocalizeStrings();
            SubjectInUse = subjectInUse;
        }

        private void LocalizeStrings()
        {
            lblDataTransmissionType.Text = LocalizeString(CogIDControlsResourceKeys.RkDataTransmission);
            
            mToolTips.SetToolTip(lblDataTransmissionType, LocalizeString(CogIDControlsResourceKeys.RkDataTransmissionTip));
            mToolTips.SetToolTip(cboDataTransmissionType, LocalizeString(CogIDControlsResourceKeys.RkDataTransmissionTip));


            // data transmission strings
            Hashtable hash = new Hashtable();
            // Each constant is a key and its localized name is the value. Hashtable.Add throws on
            // a duplicate key, so each constant can be added only once.
            hash.Add(CogIDDataTransmissionConstants.LinearAnd2D, LocalizeString(CogIDControlsResourceKeys.RkLinearAnd2D));
            hash.Add(CogIDDataTransmissionConstants.LinearOnly, LocalizeString(CogIDControlsResourceKeys.RkLinearOnly));
            // The combo box gets no items in this class; its only link to the localized names is
            // this map held in Tag.
            this.cboDataTransmissionType.Tag = hash;
        }
        #endregion

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Unlike the sibling editors, this one scales by font from base dimensions of 6 by 13.
        /// </summary>
        private void InitializeComponent()
        {
            this.cboDataTransmissionType = new System.Windows.Forms.ComboBox();
            this.lblDataTransmissionType = new System.Windows.Forms.Label();
            this.pnlBasePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBasePanel
            // 
            this.pnlBasePanel.Controls.Add(this.lblDataTransmissionType);
            this.pnlBasePanel.Controls.Add(this.cboDataTransmissionType);
            // 
            // cboDataTransmissionType
            // 
            this.mElectricProvider.SetElectric(this.cboDataTransmissionType, true);
            this.cboDataTransmissionType.FormattingEnabled = true;
            this.cboDataTransmissionType.Location = new System.Drawing.Point(16, 20);
            this.cboDataTransmissionType.Name = "cboDataTransmissionType";
            this.mPropertyProvider.SetPath(this.cboDataTransmissionType, "DataTransmissionType");
            this.cboDataTransmissionType.Size = new System.Drawing.Size(139, 21);
            this.mPropertyProvider.SetSubjectInUseMode(this.cboDataTransmissionType, CogSubjectInUseModeConstants.Mutable);
            this.cboDataTransmissionType.TabIndex = 0;
            // 
            // lblDataTransmissionType
            // 
            this.lblDataTransmissionType.AutoSize = true;
            this.lblDataTransmissionType.Location = new System.Drawing.Point(13, 4);
            this.lblDataTransmissionType.Name = "lblDataTransmissionType";
            this.lblDataTransmissionType.Size = new System.Drawing.Size(131, 13);
            this.lblDataTransmissionType.TabIndex = 1;
            this.lblDataTransmissionType.Text = "~Data Transmission Type:";
            // 
            // CogIDEANUCCCompositeEditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CogIDEANUCCCompositeEditV2";
            this.pnlBasePanel.ResumeLayout(false);
            this.pnlBasePanel.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
