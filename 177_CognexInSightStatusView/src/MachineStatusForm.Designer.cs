using Cognex.InSight.Controls.UI;
using Telerik.WinControls.UI;
namespace Cognex.InSight.StatusView
{
    /// <summary>
    /// Summary description for MachineStatusForm.
    /// </summary>
    public partial class MachineStatusForm : ViewForm
    {
        private System.ComponentModel.Container components = null;
        private MachineStatusControl machineStatusControl0;
        private MachineStatusControl machineStatusControl1;
        private MachineStatusControl machineStatusControl2;
        private MachineStatusControl machineStatusControl3;
        private MachineStatusControl machineStatusControl4;
        private MachineStatusControl machineStatusControl5;
        private MachineStatusControl machineStatusControl6;
        private MachineStatusControl machineStatusControl7;
        private System.Windows.Forms.Timer m_Timer;
        private Panel panel1;
        private TextBox tbDiagnosticLog;
        private Label lblDiagnosticLog;
        private readonly Cognex.InSight.Internal.SolmetorMachineStatusClient m_StatusClient = new Cognex.InSight.Internal.SolmetorMachineStatusClient();
        private RadSplitContainer radSplitContainer1;
        private SplitPanel splitPanel1;
        private SplitPanel splitPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_Timer != null)
                {
                    m_Timer.Stop();
                    m_Timer.Dispose();
                }
                m_StatusClient.Disconnect();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MachineStatusForm));
            this.panel1 = new Cognex.InSight.Controls.UI.Panel();
            this.machineStatusControl1 = new Cognex.InSight.StatusView.MachineStatusControl();
            this.machineStatusControl7 = new Cognex.InSight.StatusView.MachineStatusControl();
            this.machineStatusControl6 = new Cognex.InSight.StatusView.MachineStatusControl();
            this.machineStatusControl5 = new Cognex.InSight.StatusView.MachineStatusControl();
            this.machineStatusControl4 = new Cognex.InSight.StatusView.MachineStatusControl();
            this.machineStatusControl3 = new Cognex.InSight.StatusView.MachineStatusControl();
            this.machineStatusControl2 = new Cognex.InSight.StatusView.MachineStatusControl();
            this.machineStatusControl0 = new Cognex.InSight.StatusView.MachineStatusControl();
            this.tbDiagnosticLog = new Cognex.InSight.Controls.UI.TextBox();
            this.lblDiagnosticLog = new Cognex.InSight.Controls.UI.Label();
            this.radSplitContainer1 = new Telerik.WinControls.UI.RadSplitContainer();
            this.splitPanel1 = new Telerik.WinControls.UI.SplitPanel();
            this.splitPanel2 = new Telerik.WinControls.UI.SplitPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbDiagnosticLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDiagnosticLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSplitContainer1)).BeginInit();
            this.radSplitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel1)).BeginInit();
            this.splitPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel2)).BeginInit();
            this.splitPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.machineStatusControl1);
            this.panel1.Controls.Add(this.machineStatusControl7);
            this.panel1.Controls.Add(this.machineStatusControl6);
            this.panel1.Controls.Add(this.machineStatusControl5);
            this.panel1.Controls.Add(this.machineStatusControl4);
            this.panel1.Controls.Add(this.machineStatusControl3);
            this.panel1.Controls.Add(this.machineStatusControl2);
            this.panel1.Controls.Add(this.machineStatusControl0);
            this.panel1.Name = "panel1";
            // 
            // machineStatusControl1
            // 
            resources.ApplyResources(this.machineStatusControl1, "machineStatusControl1");
            this.machineStatusControl1.Name = "machineStatusControl1";
            this.machineStatusControl1.Status = null;
            // 
            // machineStatusControl7
            // 
            resources.ApplyResources(this.machineStatusControl7, "machineStatusControl7");
            this.machineStatusControl7.Name = "machineStatusControl7";
            this.machineStatusControl7.Status = null;
            // 
            // machineStatusControl6
            // 
            resources.ApplyResources(this.machineStatusControl6, "machineStatusControl6");
            this.machineStatusControl6.Name = "machineStatusControl6";
            this.machineStatusControl6.Status = null;
            // 
            // machineStatusControl5
            // 
            resources.ApplyResources(this.machineStatusControl5, "machineStatusControl5");
            this.machineStatusControl5.Name = "machineStatusControl5";
            this.machineStatusControl5.Status = null;
            // 
            // machineStatusControl4
            // 
            resources.ApplyResources(this.machineStatusControl4, "machineStatusControl4");
            this.machineStatusControl4.Name = "machineStatusControl4";
            this.machineStatusControl4.Status = null;
            // 
            // machineStatusControl3
            // 
            resources.ApplyResources(this.machineStatusControl3, "machineStatusControl3");
            this.machineStatusControl3.Name = "machineStatusControl3";
            this.machineStatusControl3.Status = null;
            // 
            // machineStatusControl2
            // 
            resources.ApplyResources(this.machineStatusControl2, "machineStatusControl2");
            this.machineStatusControl2.Name = "machineStatusControl2";
            this.machineStatusControl2.Status = null;
            // 
            // machineStatusControl0
            // 
            resources.ApplyResources(this.machineStatusControl0, "machineStatusControl0");
            this.machineStatusControl0.Name = "machineStatusControl0";
            this.machineStatusControl0.Status = null;
            // 
            // tbDiagnosticLog
            // 
            resources.ApplyResources(this.tbDiagnosticLog, "tbDiagnosticLog");
            this.tbDiagnosticLog.Multiline = true;
            this.tbDiagnosticLog.Name = "tbDiagnosticLog";
            this.tbDiagnosticLog.ReadOnly = true;
            this.tbDiagnosticLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbDiagnosticLog.TabStop = true;
            // 
            // lblDiagnosticLog
            // 
            resources.ApplyResources(this.lblDiagnosticLog, "lblDiagnosticLog");
            this.lblDiagnosticLog.BackColor = System.Drawing.Color.Transparent;
            this.lblDiagnosticLog.Name = "lblDiagnosticLog";
            // 
            // radSplitContainer1
            // 
            this.radSplitContainer1.Controls.Add(this.splitPanel1);
            this.radSplitContainer1.Controls.Add(this.splitPanel2);
            resources.ApplyResources(this.radSplitContainer1, "radSplitContainer1");
            this.radSplitContainer1.Name = "radSplitContainer1";
            // 
            // radSplitContainer1.RootElement
            // 
            this.radSplitContainer1.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.radSplitContainer1.SplitterWidth = 4;
            this.radSplitContainer1.TabStop = false;
            // 
            // splitPanel1
            // 
            this.splitPanel1.Controls.Add(this.panel1);
            resources.ApplyResources(this.splitPanel1, "splitPanel1");
            this.splitPanel1.Name = "splitPanel1";
            // 
            // splitPanel1.RootElement
            // 
            this.splitPanel1.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.splitPanel1.SizeInfo.AutoSizeScale = new System.Drawing.SizeF(0F, 0.1798028F);
            this.splitPanel1.SizeInfo.SplitterCorrection = new System.Drawing.Size(0, 73);
            this.splitPanel1.TabStop = false;
            // 
            // splitPanel2
            // 
            this.splitPanel2.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.splitPanel2, "splitPanel2");
            this.splitPanel2.Name = "splitPanel2";
            // 
            // splitPanel2.RootElement
            // 
            this.splitPanel2.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.splitPanel2.SizeInfo.AutoSizeScale = new System.Drawing.SizeF(0F, -0.1798028F);
            this.splitPanel2.SizeInfo.SplitterCorrection = new System.Drawing.Size(0, -73);
            this.splitPanel2.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tbDiagnosticLog, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblDiagnosticLog, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // MachineStatusForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.radSplitContainer1);
            this.Name = "MachineStatusForm";
            this.RootElement.ApplyShapeToControl = true;
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.MachineStatusForm_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbDiagnosticLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDiagnosticLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSplitContainer1)).EndInit();
            this.radSplitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel1)).EndInit();
            this.splitPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel2)).EndInit();
            this.splitPanel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
