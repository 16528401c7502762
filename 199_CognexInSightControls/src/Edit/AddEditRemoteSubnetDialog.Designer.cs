using System.ComponentModel;

namespace Cognex.InSight.Controls.Edit
{
   partial class AddEditRemoteSubnetDialog
   {
      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddEditRemoteSubnetDialog));
         this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
         this.ctrlAddEditSubnet = new AddEditRemoteSubnetControl();
         this.pnlOkayCancel = new UI.OkayCancelPanel();
         this.tableLayoutPanel1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
         this.SuspendLayout();
         // 
         // tableLayoutPanel1
         // 
         resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
         this.tableLayoutPanel1.Controls.Add(this.ctrlAddEditSubnet, 0, 0);
         this.tableLayoutPanel1.Controls.Add(this.pnlOkayCancel, 0, 1);
         this.tableLayoutPanel1.Name = "tableLayoutPanel1";
         // 
         // ctrlAddEditSubnet
         // 
         resources.ApplyResources(this.ctrlAddEditSubnet, "ctrlAddEditSubnet");
         this.ctrlAddEditSubnet.Name = "ctrlAddEditSubnet";
         this.ctrlAddEditSubnet.DataValidChange += new ControlDataValidEventHandler(this.ctrlAddEditSubnet_DataValidChange);
         // 
         // pnlOkayCancel
         // 
         resources.ApplyResources(this.pnlOkayCancel, "pnlOkayCancel");
         this.pnlOkayCancel.Name = "pnlOkayCancel";
         this.pnlOkayCancel.OkayErrorProviderMessage = "";
         this.pnlOkayCancel.OkayWarningProviderMessage = "";
         this.pnlOkayCancel.OkEnabled = true;
         this.pnlOkayCancel.OkErrorProviderMessage = "";
         this.pnlOkayCancel.OkVisible = true;
         // 
         // AddEditRemoteSubnetDialog
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.tableLayoutPanel1);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "AddEditRemoteSubnetDialog";
         this.RootElement.ApplyShapeToControl = true;
         this.Load += new System.EventHandler(this.AddEditRemoteSubnetDialog_Load);
         this.tableLayoutPanel1.ResumeLayout(false);
         this.tableLayoutPanel1.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
         this.ResumeLayout(false);

      }

      #endregion

      private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
      private AddEditRemoteSubnetControl ctrlAddEditSubnet;
      private Cognex.InSight.Controls.UI.OkayCancelPanel pnlOkayCancel;
   }
}
