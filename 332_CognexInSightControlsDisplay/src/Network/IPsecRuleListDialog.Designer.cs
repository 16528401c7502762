using Resource = Cognex.InSight.Explorer.Resources.Resource;

namespace Cognex.InSight.Controls.Display.Network
{
    partial class IPsecRuleListDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null; // required component var

        /// <summary>
        /// Initializes the component
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IPsecRuleListDialog));
            this.ctrlIpSecRuleList = new Cognex.InSight.Controls.Display.Network.IPsecRuleListControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlOkCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ctrlIpSecRuleList
            // 
            resources.ApplyResources(this.ctrlIpSecRuleList, "ctrlIpSecRuleList");
            this.ctrlIpSecRuleList.InSight = null;
            this.ctrlIpSecRuleList.Name = "ctrlIpSecRuleList";
            this.ctrlIpSecRuleList.SelectedItemIndex = 0;
            this.ctrlIpSecRuleList.ShowSelectedItem = false;
            this.ctrlIpSecRuleList.Subject = null;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.pnlOkCancel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.ctrlIpSecRuleList, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // pnlOkCancel
            // 
            resources.ApplyResources(this.pnlOkCancel, "pnlOkCancel");
            this.pnlOkCancel.Name = "pnlOkCancel";
            this.pnlOkCancel.OkayErrorProviderMessage = "";
            this.pnlOkCancel.OkayWarningProviderMessage = "";
            this.pnlOkCancel.OkEnabled = true;
            this.pnlOkCancel.OkErrorProviderMessage = "";
            this.pnlOkCancel.OkVisible = true;
            this.pnlOkCancel.ShowCancelAsClose = false;
            // 
            // IPsecRuleListDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IPsecRuleListDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        private IPsecRuleListControl ctrlIpSecRuleList;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Cognex.InSight.Controls.UI.OkayCancelPanel pnlOkCancel;
    }
}
