using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.Controls.Authorization {
    partial class CertificateDisplayControl {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Cognex.InSight.Controls.Authorization.CertificateDisplayControl));
            this.tblMain = new System.Windows.Forms.TableLayoutPanel();
            this.pnlFlowValidDates = new System.Windows.Forms.FlowLayoutPanel();
            this.lblValidDate1 = new Cognex.InSight.Controls.UI.Label();
            this.lblValidFromDate = new Cognex.InSight.Controls.UI.Label();
            this.lblValidDate2 = new Cognex.InSight.Controls.UI.Label();
            this.lblValidToDate = new Cognex.InSight.Controls.UI.Label();
            this.tlbIssuedToBy = new System.Windows.Forms.TableLayoutPanel();
            this.lblIssuedTo = new Cognex.InSight.Controls.UI.Label();
            this.lblIssuedToStatic = new Cognex.InSight.Controls.UI.Label();
            this.lblIssuedByStatic = new Cognex.InSight.Controls.UI.Label();
            this.lblIssuedBy = new Cognex.InSight.Controls.UI.Label();
            this.tblMain.SuspendLayout();
            this.pnlFlowValidDates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblValidDate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblValidFromDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblValidDate2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblValidToDate)).BeginInit();
            this.tlbIssuedToBy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblIssuedTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIssuedToStatic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIssuedByStatic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIssuedBy)).BeginInit();
            this.SuspendLayout();
            // 
            // tblMain
            // 
            resources.ApplyResources(this.tblMain, "tblMain");
            this.tblMain.Controls.Add(this.pnlFlowValidDates, 0, 1);
            this.tblMain.Controls.Add(this.tlbIssuedToBy, 0, 0);
            this.tblMain.Name = "tblMain";
            // 
            // pnlFlowValidDates
            // 
            resources.ApplyResources(this.pnlFlowValidDates, "pnlFlowValidDates");
            this.pnlFlowValidDates.Controls.Add(this.lblValidDate1);
            this.pnlFlowValidDates.Controls.Add(this.lblValidFromDate);
            this.pnlFlowValidDates.Controls.Add(this.lblValidDate2);
            this.pnlFlowValidDates.Controls.Add(this.lblValidToDate);
            this.pnlFlowValidDates.Name = "pnlFlowValidDates";
            // 
            // lblValidDate1
            // 
            this.lblValidDate1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblValidDate1, "lblValidDate1");
            this.lblValidDate1.Name = "lblValidDate1";
            // 
            // lblValidFromDate
            // 
            this.lblValidFromDate.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblValidFromDate, "lblValidFromDate");
            this.lblValidFromDate.Name = "lblValidFromDate";
            // 
            // lblValidDate2
            // 
            this.lblValidDate2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblValidDate2, "lblValidDate2");
            this.lblValidDate2.Name = "lblValidDate2";
            // 
            // lblValidToDate
            // 
            this.lblValidToDate.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblValidToDate, "lblValidToDate");
            this.lblValidToDate.Name = "lblValidToDate";
            // 
            // tlbIssuedToBy
            // 
            resources.ApplyResources(this.tlbIssuedToBy, "tlbIssuedToBy");
            this.tlbIssuedToBy.Controls.Add(this.lblIssuedTo, 1, 0);
            this.tlbIssuedToBy.Controls.Add(this.lblIssuedToStatic, 0, 0);
            this.tlbIssuedToBy.Controls.Add(this.lblIssuedByStatic, 0, 1);
            this.tlbIssuedToBy.Controls.Add(this.lblIssuedBy, 1, 1);
            this.tlbIssuedToBy.Name = "tlbIssuedToBy";
            // 
            // lblIssuedTo
            // 
            resources.ApplyResources(this.lblIssuedTo, "lblIssuedTo");
            this.lblIssuedTo.BackColor = System.Drawing.Color.Transparent;
            this.lblIssuedTo.Name = "lblIssuedTo";
            // 
            // lblIssuedToStatic
            // 
            resources.ApplyResources(this.lblIssuedToStatic, "lblIssuedToStatic");
            this.lblIssuedToStatic.BackColor = System.Drawing.Color.Transparent;
            this.lblIssuedToStatic.Name = "lblIssuedToStatic";
            // 
            // lblIssuedByStatic
            // 
            this.lblIssuedByStatic.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblIssuedByStatic, "lblIssuedByStatic");
            this.lblIssuedByStatic.Name = "lblIssuedByStatic";
            // 
            // lblIssuedBy
            // 
            this.lblIssuedBy.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblIssuedBy, "lblIssuedBy");
            this.lblIssuedBy.Name = "lblIssuedBy";
            // 
            // CertificateDisplayControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tblMain);
            this.Name = "CertificateDisplayControl";
            this.tblMain.ResumeLayout(false);
            this.tblMain.PerformLayout();
            this.pnlFlowValidDates.ResumeLayout(false);
            this.pnlFlowValidDates.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblValidDate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblValidFromDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblValidDate2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblValidToDate)).EndInit();
            this.tlbIssuedToBy.ResumeLayout(false);
            this.tlbIssuedToBy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblIssuedTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIssuedToStatic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIssuedByStatic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIssuedBy)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tblMain;
        private Label lblIssuedToStatic;
        private Label lblIssuedTo;
        private Label lblIssuedByStatic;
        private Label lblIssuedBy;
        private System.Windows.Forms.FlowLayoutPanel pnlFlowValidDates;
        private Label lblValidDate1;
        private Label lblValidFromDate;
        private Label lblValidDate2;
        private Label lblValidToDate;
        private System.Windows.Forms.TableLayoutPanel tlbIssuedToBy;
    }
}
