#region Using directives
using System;
using System.Collections;
using System.ComponentModel;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
#endregion

namespace Cognex.VisionPro3D {
    [ToolboxItem(false)]
    public class Cog3DRangeImageCrossSectionDistancePointPointEditV2 : CogEditControlBaseV2 {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox cboPoint1;
        private System.Windows.Forms.Label lblPoint1;
        private System.Windows.Forms.Label lblPoint2;
        private System.Windows.Forms.ComboBox cboPoint2;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numXMax;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numXMin;
        private System.Windows.Forms.CheckBox chkDistanceEnable;
        private System.Windows.Forms.Label lblMax;
        private System.Windows.Forms.Label lblMin;
        private System.Windows.Forms.GroupBox grpTolerances;
        private System.Windows.Forms.ComboBox cboDistanceType;
        private System.Windows.Forms.Label lblDistanceType;

        public Cog3DRangeImageCrossSectionDistancePointPointEditV2() : this(false, false) {}
        
        #region Gates

        private readonly System.Collections.Generic.List<ICogGate> mGates = new System.Collections.Generic.List<ICogGate>();

        public Cog3DRangeImageCrossSectionDistancePointPointEditV2(bool subjectInUse, bool enableDelegateQueuing) 
            : base(false, enableDelegateQueuing) {

            InitializeComponent();
            LocalizeStrings();
 
            SubjectInUse = subjectInUse;
        }

        private ICogGate CreateGate(params string[] path) {
            AssertSafe();
            ICogGate result = new CogGate(this, Subject, path);
            mGates.Add(result);
            return result;
        }
        #endregion

        public Cog3DRangeImageCrossSectionDistancePointPoint Subject {
            get { return (Cog3DRangeImageCrossSectionDistancePointPoint)GetSubject(); }
            set { SetSubject(value); }
        }

        protected override void InitializeFromSubject() {
            base.InitializeFromSubject();
            if (Subject != null) {
                updateComboBoxContent();
            }
        }
        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e) {
            base.SubjectValuesChanged(sender, e);
            updateComboBoxContent();
        }
        private void updateComboBoxContent() {
            cboPoint1.Items.Clear();
            cboPoint2.Items.Clear();
            
            // Find all operators of the right type
            ArrayList operatorList = Subject.GetNamesOfOperatorsByType(
                Cog3DRangeImageCrossSectionOutputTypeConstants.Position3D);
            if (operatorList != null) {
                for(int i = 0; i < operatorList.Count; i++) {
                    if(operatorList[i].ToString() != Subject.Name) {
                        cboPoint1.Items.Add(operatorList[i]);
                        cboPoint2.Items.Add(operatorList[i]);
                    }
                }
            }
                       
            cboPoint1.Text = Subject.Point1;
            cboPoint2.Text = Subject.Point2;
        }
        
        private void cboPointOperators1_SelectedIndexChanged(object sender, System.EventArgs e) {
            if (Subject.Point1 != cboPoint1.Text) {
                Subject.Point1 = cboPoint1.Text;
            }
        }
        private void cboPointOperators2_SelectedIndexChanged(object sender, System.EventArgs e) {
            if (Subject.Point2 != cboPoint2.Text) {
                Subject.Point2 = cboPoint2.Text;
            }
        }
        private void LocalizeStrings() {
            lblMin.Text = LocalizeString("RkTolMin");
            lblMax.Text = LocalizeString("RkTolMax");
            chkDistanceEnable.Text = LocalizeString("RkTolDistance"); 
            grpTolerances.Text = LocalizeString("RkTolerances");

            SetToolTip(lblMin, "RkTolMinTT");
            SetToolTip(numXMin, "RkTolMinTT");
            SetToolTip(lblMax, "RkTolMaxTT");
            SetToolTip(numXMax, "RkTolMaxTT");
            SetToolTip(chkDistanceEnable, "RkTolDistanceTT");
            SetToolTip(grpTolerances, "RkTolerancesTT");
            
            lblPoint1.Text = LocalizeString("RkPoint1");
            lblPoint2.Text = LocalizeString("RkPoint2");
            lblDistanceType.Text = LocalizeString("RkDistanceType");
            
            SetToolTip(lblPoint1, "RkPoint1TT");
            SetToolTip(cboPoint1, "RkPoint1TT");
            SetToolTip(lblPoint2, "RkPoint2TT");
            SetToolTip(cboPoint2, "RkPoint2TT");
            SetToolTip(lblDistanceType, "RkDistanceTypeTT");
            SetToolTip(cboDistanceType, "RkDistanceTypeTT");
        }

        private static string LocalizeString(string key) {
            return CogLocalizer.GetString(typeof(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys), key);
        }

        private void SetToolTip(System.Windows.Forms.Control ctl, string rkey) {
            mToolTips.SetToolTip(ctl, LocalizeString(rkey));
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.cboPoint1 = new System.Windows.Forms.ComboBox();
            this.lblPoint1 = new System.Windows.Forms.Label();
            this.lblPoint2 = new System.Windows.Forms.Label();
            this.cboPoint2 = new System.Windows.Forms.ComboBox();
            this.numXMax = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numXMin = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.chkDistanceEnable = new System.Windows.Forms.CheckBox();
            this.lblMax = new System.Windows.Forms.Label();
            this.lblMin = new System.Windows.Forms.Label();
            this.grpTolerances = new System.Windows.Forms.GroupBox();
            this.cboDistanceType = new System.Windows.Forms.ComboBox();
            this.lblDistanceType = new System.Windows.Forms.Label();
            this.grpTolerances.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboPoint1
            // 
            this.cboPoint1.FormattingEnabled = true;
            this.cboPoint1.Location = new System.Drawing.Point(12, 20);
            this.cboPoint1.Name = "cboPoint1";
            this.cboPoint1.Size = new System.Drawing.Size(195, 21);
            this.cboPoint1.TabIndex = 13;
            this.cboPoint1.SelectedIndexChanged += new System.EventHandler(this.cboPointOperators1_SelectedIndexChanged);
            // 
            // lblPoint1
            // 
            this.lblPoint1.AutoSize = true;
            this.lblPoint1.Location = new System.Drawing.Point(9, 4);
            this.lblPoint1.Name = "lblPoint1";
            this.lblPoint1.Size = new System.Drawing.Size(122, 13);
            this.lblPoint1.TabIndex = 14;
            this.lblPoint1.Text = "~Point1 Operator Name:";
            // 
            // lblPoint2
            // 
            this.lblPoint2.AutoSize = true;
            this.lblPoint2.Location = new System.Drawing.Point(261, 4);
            this.lblPoint2.Name = "lblPoint2";
            this.lblPoint2.Size = new System.Drawing.Size(122, 13);
            this.lblPoint2.TabIndex = 15;
            this.lblPoint2.Text = "~Point2 Operator Name:";
            // 
            // cboPoint2
            // 
            this.cboPoint2.FormattingEnabled = true;
            this.cboPoint2.Location = new System.Drawing.Point(264, 20);
            this.cboPoint2.Name = "cboPoint2";
            this.cboPoint2.Size = new System.Drawing.Size(195, 21);
            this.cboPoint2.TabIndex = 16;
            this.cboPoint2.SelectedIndexChanged += new System.EventHandler(this.cboPointOperators2_SelectedIndexChanged);
            // 
            // numXMax
            // 
            this.mElectricProvider.SetElectric(this.numXMax, true);
            this.numXMax.Location = new System.Drawing.Point(165, 27);
            this.numXMax.Name = "numXMax";
            this.mPropertyProvider.SetPath(this.numXMax, "DistanceTolerance.Max");
            this.numXMax.Size = new System.Drawing.Size(62, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numXMax, Cognex.VisionPro.CogSubjectInUseModeConstants.ReadOnly);
            this.numXMax.TabIndex = 41;
            // 
            // numXMin
            // 
            this.mElectricProvider.SetElectric(this.numXMin, true);
            this.numXMin.Location = new System.Drawing.Point(89, 27);
            this.numXMin.Name = "numXMin";
            this.mPropertyProvider.SetPath(this.numXMin, "DistanceTolerance.Min");
            this.numXMin.Size = new System.Drawing.Size(62, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numXMin, Cognex.VisionPro.CogSubjectInUseModeConstants.ReadOnly);
            this.numXMin.TabIndex = 40;
            // 
            // chkDistanceEnable
            // 
            this.chkDistanceEnable.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkDistanceEnable, true);
            this.chkDistanceEnable.Location = new System.Drawing.Point(7, 27);
            this.chkDistanceEnable.Name = "chkDistanceEnable";
            this.mPropertyProvider.SetPath(this.chkDistanceEnable, "DistanceTolerance.Enabled");
            this.chkDistanceEnable.Size = new System.Drawing.Size(75, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkDistanceEnable, Cognex.VisionPro.CogSubjectInUseModeConstants.ReadOnly);
            this.chkDistanceEnable.TabIndex = 38;
            this.chkDistanceEnable.Text = "~Distance";
            this.chkDistanceEnable.UseVisualStyleBackColor = true;
            // 
            // lblMax
            // 
            this.lblMax.AutoSize = true;
            this.lblMax.Location = new System.Drawing.Point(165, 11);
            this.lblMax.Name = "lblMax";
            this.lblMax.Size = new System.Drawing.Size(34, 13);
            this.lblMax.TabIndex = 37;
            this.lblMax.Text = "~Max";
            // 
            // lblMin
            // 
            this.lblMin.AutoSize = true;
            this.lblMin.Location = new System.Drawing.Point(90, 11);
            this.lblMin.Name = "lblMin";
            this.lblMin.Size = new System.Drawing.Size(31, 13);
            this.lblMin.TabIndex = 36;
            this.lblMin.Text = "~Min";
            // 
            // grpTolerances
            // 
            this.grpTolerances.Controls.Add(this.lblMax);
            this.grpTolerances.Controls.Add(this.lblMin);
            this.grpTolerances.Controls.Add(this.chkDistanceEnable);
            this.grpTolerances.Controls.Add(this.numXMax);
            this.grpTolerances.Controls.Add(this.numXMin);
            this.grpTolerances.Location = new System.Drawing.Point(12, 125);
            this.grpTolerances.Name = "grpTolerances";
            this.grpTolerances.Size = new System.Drawing.Size(241, 60);
            this.grpTolerances.TabIndex = 44;
            this.grpTolerances.TabStop = false;
            this.grpTolerances.Text = "~Tolerances";
            // 
            // cboDistanceType
            // 
            this.mElectricProvider.SetElectric(this.cboDistanceType, true);
            this.cboDistanceType.FormattingEnabled = true;
            this.cboDistanceType.Location = new System.Drawing.Point(12, 80);
            this.cboDistanceType.Name = "cboDistanceType";
            this.mPropertyProvider.SetPath(this.cboDistanceType, "DistanceType");
            this.cboDistanceType.Size = new System.Drawing.Size(195, 21);
            this.mPropertyProvider.SetSubjectInUseMode(this.cboDistanceType, Cognex.VisionPro.CogSubjectInUseModeConstants.ReadOnly);
            this.cboDistanceType.TabIndex = 46;
            // 
            // lblDistanceType
            // 
            this.lblDistanceType.AutoSize = true;
            this.lblDistanceType.Location = new System.Drawing.Point(9, 64);
            this.lblDistanceType.Name = "lblDistanceType";
            this.lblDistanceType.Size = new System.Drawing.Size(86, 13);
            this.lblDistanceType.TabIndex = 45;
            this.lblDistanceType.Text = "~Distance Type:";
            // 
            // Cog3DRangeImageCrossSectionDistancePointPointEditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cboDistanceType);
            this.Controls.Add(this.lblDistanceType);
            this.Controls.Add(this.grpTolerances);
            this.Controls.Add(this.cboPoint2);
            this.Controls.Add(this.lblPoint2);
            this.Controls.Add(this.lblPoint1);
            this.Controls.Add(this.cboPoint1);
            this.Name = "Cog3DRangeImageCrossSectionDistancePointPointEditV2";
            this.Size = new System.Drawing.Size(472, 277);
            this.grpTolerances.ResumeLayout(false);
            this.grpTolerances.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
