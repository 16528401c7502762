/*
 * Adds a label and a combo box to the basic barcode-parameter editor, with the combo box bound
 * through the property provider to the subject's Type path. After the designer code creates both
 * controls, LocalizeString sets the label text and the tooltips. It also builds a table that pairs
 * each PDF type constant with its localized name and stores it in the combo box's Tag. The
 * caller's SubjectInUse value is applied last.
 */
#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using Cognex.VisionPro;

#endregion

namespace Cognex.VisionPro.Barcode.Implementation.Internal
{
    public class CogBarcodeParamsPDF417EditV2 : Cognex.VisionPro.Barcode.Implementation.Internal.CogBarcodeParamsEditBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ComboBox cboPDF417Type;
        private Label lblPDF417Type;

        public CogBarcodeParamsPDF417EditV2()
            : this(false, false) { }

        /// <summary>
        /// SubjectInUse is passed to the base as false and set from the argument only after the
        /// controls are created and localized.
        /// </summary>
        public CogBarcodeParamsPDF417EditV2(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing)
        {
            InitializeComponent();
            LocalizeString();
            this.SubjectInUse = subjectInUse;
        }

        private void LocalizeString()
        {
            this.lblPDF417Type.Text = CogBarcodeParamsEditBase.LocalizeString("Rk1240");
            // Keys are the enum values Standard, Truncated and Micro. Hashtable.Add throws on a
            // repeated key, so each constant may appear only once.
            Hashtable ht = new Hashtable();
            ht.Add(CogBarcodePDFTypeConstants.Standard, CogBarcodeParamsEditBase.LocalizeString("Rk1241"));
            ht.Add(CogBarcodePDFTypeConstants.Truncated, CogBarcodeParamsEditBase.LocalizeString("Rk1242"));
            ht.Add(CogBarcodePDFTypeConstants.Micro, CogBarcodeParamsEditBase.LocalizeString("Rk1243"));
            // The table is attached to the combo box's Tag. This code puts no entries into the
            // combo box's Items.
            this.cboPDF417Type.Tag = ht;
            // The label and the combo box use the same tooltip text key.
            this.mToolTips.SetToolTip(lblPDF417Type, CogBarcodeParamsEditBase.LocalizeString("Rk1244"));
            this.mToolTips.SetToolTip(cboPDF417Type, CogBarcodeParamsEditBase.LocalizeString("Rk1244"));
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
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
            this.cboPDF417Type = new System.Windows.Forms.ComboBox();
            this.lblPDF417Type = new System.Windows.Forms.Label();
            this.pnlBasePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBasePanel
            // 
            this.pnlBasePanel.Controls.Add(this.cboPDF417Type);
            this.pnlBasePanel.Controls.Add(this.lblPDF417Type);
            // 
            // cboPDF417Type
            // 
            this.cboPDF417Type.Dock = System.Windows.Forms.DockStyle.Top;
            this.mElectricProvider.SetElectric(this.cboPDF417Type, true);
            this.cboPDF417Type.FormattingEnabled = true;
            this.cboPDF417Type.Location = new System.Drawing.Point(9, 13);
            this.cboPDF417Type.Name = "cboPDF417Type";
            this.mPropertyProvider.SetPath(this.cboPDF417Type, "Type");
            this.cboPDF417Type.Size = new System.Drawing.Size(463, 21);
            this.mPropertyProvider.SetSubjectInUseMode(this.cboPDF417Type, Cognex.VisionPro.CogSubjectInUseModeConstants.EnabledByDelegateQueuing);
            this.cboPDF417Type.TabIndex = 3;
            // 
            // lblPDF417Type
            // 
            this.lblPDF417Type.AutoSize = true;
            this.lblPDF417Type.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblPDF417Type.Location = new System.Drawing.Point(9, 0);
            this.lblPDF417Type.Name = "lblPDF417Type";
            this.lblPDF417Type.Size = new System.Drawing.Size(83, 13);
            this.lblPDF417Type.TabIndex = 2;
            this.lblPDF417Type.Text = "~PDF417 Type:";
            // 
            // CogBarcodeParamsPDF417EditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CogBarcodeParamsPDF417EditV2";
            this.pnlBasePanel.ResumeLayout(false);
            this.pnlBasePanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
