namespace Cognex.InSight.Controls.Edit
{
   partial class AddEditRemoteSubnetControl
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
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddEditRemoteSubnetControl));
         this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
         this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
         this.label1 = new Cognex.InSight.Controls.UI.Label();
         this.txtName = new Cognex.InSight.Controls.UI.TextBox();
         this.label2 = new Cognex.InSight.Controls.UI.Label();
         this.txtIpAddress = new Cognex.InSight.Controls.UI.IPAddressEditBox();
         this.label3 = new Cognex.InSight.Controls.UI.Label();
         this.txtMask = new Cognex.InSight.Controls.UI.IPAddressEditBox();
         this.chkCustomGateway = new Cognex.InSight.Controls.UI.CheckBox();
         this.txtCustomGateway = new Cognex.InSight.Controls.UI.IPAddressEditBox();
         this.label4 = new Cognex.InSight.Controls.UI.Label();
         this.tableLayoutPanel1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtName)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.label2)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.label3)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.chkCustomGateway)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.label4)).BeginInit();
         this.SuspendLayout();
         // 
         // tableLayoutPanel1
         // 
         resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
         this.tableLayoutPanel1.Controls.Add(this.label1, 0, 1);
         this.tableLayoutPanel1.Controls.Add(this.txtName, 1, 1);
         this.tableLayoutPanel1.Controls.Add(this.label2, 0, 2);
         this.tableLayoutPanel1.Controls.Add(this.txtIpAddress, 1, 2);
         this.tableLayoutPanel1.Controls.Add(this.label3, 0, 3);
         this.tableLayoutPanel1.Controls.Add(this.txtMask, 1, 3);
         this.tableLayoutPanel1.Controls.Add(this.chkCustomGateway, 0, 4);
         this.tableLayoutPanel1.Controls.Add(this.txtCustomGateway, 1, 5);
         this.tableLayoutPanel1.Controls.Add(this.label4, 0, 5);
         this.tableLayoutPanel1.Name = "tableLayoutPanel1";
         // 
         // errorProvider
         // 
         this.errorProvider.ContainerControl = this;
         // 
         // label1
         // 
         resources.ApplyResources(this.label1, "label1");
         this.label1.BackColor = System.Drawing.Color.Transparent;
         this.label1.Name = "label1";
         this.label1.RootElement.AccessibleDescription = resources.GetString("label1.RootElement.AccessibleDescription");
         this.label1.RootElement.AccessibleName = resources.GetString("label1.RootElement.AccessibleName");
         this.label1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.RootElement.Alignment")));
         this.label1.RootElement.AngleTransform = ((float)(resources.GetObject("label1.RootElement.AngleTransform")));
         this.label1.RootElement.FlipText = ((bool)(resources.GetObject("label1.RootElement.FlipText")));
         this.label1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("label1.RootElement.Margin")));
         this.label1.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("label1.RootElement.Padding")));
         this.label1.RootElement.Text = resources.GetString("label1.RootElement.Text");
         this.label1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("label1.RootElement.TextOrientation")));
         // 
         // txtName
         // 
         resources.ApplyResources(this.txtName, "txtName");
         this.txtName.MaxLength = 64;
         this.txtName.Name = "txtName";
         this.txtName.RootElement.AccessibleDescription = resources.GetString("txtName.RootElement.AccessibleDescription");
         this.txtName.RootElement.AccessibleName = resources.GetString("txtName.RootElement.AccessibleName");
         this.txtName.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("txtName.RootElement.Alignment")));
         this.txtName.RootElement.AngleTransform = ((float)(resources.GetObject("txtName.RootElement.AngleTransform")));
         this.txtName.RootElement.FlipText = ((bool)(resources.GetObject("txtName.RootElement.FlipText")));
         this.txtName.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("txtName.RootElement.Margin")));
         this.txtName.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("txtName.RootElement.Padding")));
         this.txtName.RootElement.Text = resources.GetString("txtName.RootElement.Text");
         this.txtName.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("txtName.RootElement.TextOrientation")));
         // 
         // label2
         // 
         resources.ApplyResources(this.label2, "label2");
         this.label2.BackColor = System.Drawing.Color.Transparent;
         this.label2.Name = "label2";
         this.label2.RootElement.AccessibleDescription = resources.GetString("label2.RootElement.AccessibleDescription");
         this.label2.RootElement.AccessibleName = resources.GetString("label2.RootElement.AccessibleName");
         this.label2.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.RootElement.Alignment")));
         this.label2.RootElement.AngleTransform = ((float)(resources.GetObject("label2.RootElement.AngleTransform")));
         this.label2.RootElement.FlipText = ((bool)(resources.GetObject("label2.RootElement.FlipText")));
         this.label2.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("label2.RootElement.Margin")));
         this.label2.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("label2.RootElement.Padding")));
         this.label2.RootElement.Text = resources.GetString("label2.RootElement.Text");
         this.label2.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("label2.RootElement.TextOrientation")));
         // 
         // txtIpAddress
         // 
         resources.ApplyResources(this.txtIpAddress, "txtIpAddress");
         this.txtIpAddress.BackColor = System.Drawing.Color.White;
         this.txtIpAddress.EnableHostIPRanges = false;
         this.txtIpAddress.Name = "txtIpAddress";
         // 
         // label3
         // 
         resources.ApplyResources(this.label3, "label3");
         this.label3.BackColor = System.Drawing.Color.Transparent;
         this.label3.Name = "label3";
         this.label3.RootElement.AccessibleDescription = resources.GetString("label3.RootElement.AccessibleDescription");
         this.label3.RootElement.AccessibleName = resources.GetString("label3.RootElement.AccessibleName");
         this.label3.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.RootElement.Alignment")));
         this.label3.RootElement.AngleTransform = ((float)(resources.GetObject("label3.RootElement.AngleTransform")));
         this.label3.RootElement.FlipText = ((bool)(resources.GetObject("label3.RootElement.FlipText")));
         this.label3.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("label3.RootElement.Margin")));
         this.label3.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("label3.RootElement.Padding")));
         this.label3.RootElement.Text = resources.GetString("label3.RootElement.Text");
         this.label3.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("label3.RootElement.TextOrientation")));
         // 
         // txtMask
         // 
         resources.ApplyResources(this.txtMask, "txtMask");
         this.txtMask.BackColor = System.Drawing.Color.White;
         this.txtMask.EnableHostIPRanges = false;
         this.txtMask.Name = "txtMask";
         // 
         // chkCustomGateway
         // 
         resources.ApplyResources(this.chkCustomGateway, "chkCustomGateway");
         this.tableLayoutPanel1.SetColumnSpan(this.chkCustomGateway, 4);
         this.chkCustomGateway.Name = "chkCustomGateway";
         this.chkCustomGateway.RootElement.AccessibleDescription = resources.GetString("chkCustomGateway.RootElement.AccessibleDescription");
         this.chkCustomGateway.RootElement.AccessibleName = resources.GetString("chkCustomGateway.RootElement.AccessibleName");
         this.chkCustomGateway.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("chkCustomGateway.RootElement.Alignment")));
         this.chkCustomGateway.RootElement.AngleTransform = ((float)(resources.GetObject("chkCustomGateway.RootElement.AngleTransform")));
         this.chkCustomGateway.RootElement.FlipText = ((bool)(resources.GetObject("chkCustomGateway.RootElement.FlipText")));
         this.chkCustomGateway.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("chkCustomGateway.RootElement.Margin")));
         this.chkCustomGateway.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("chkCustomGateway.RootElement.Padding")));
         this.chkCustomGateway.RootElement.Text = resources.GetString("chkCustomGateway.RootElement.Text");
         this.chkCustomGateway.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("chkCustomGateway.RootElement.TextOrientation")));
         // 
         // txtCustomGateway
         // 
         resources.ApplyResources(this.txtCustomGateway, "txtCustomGateway");
         this.txtCustomGateway.BackColor = System.Drawing.Color.White;
         this.txtCustomGateway.EnableHostIPRanges = false;
         this.txtCustomGateway.Name = "txtCustomGateway";
         // 
         // label4
         // 
         resources.ApplyResources(this.label4, "label4");
         this.label4.BackColor = System.Drawing.Color.Transparent;
         this.label4.Name = "label4";
         this.label4.RootElement.AccessibleDescription = resources.GetString("label4.RootElement.AccessibleDescription");
         this.label4.RootElement.AccessibleName = resources.GetString("label4.RootElement.AccessibleName");
         this.label4.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("label4.RootElement.Alignment")));
         this.label4.RootElement.AngleTransform = ((float)(resources.GetObject("label4.RootElement.AngleTransform")));
         this.label4.RootElement.FlipText = ((bool)(resources.GetObject("label4.RootElement.FlipText")));
         this.label4.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("label4.RootElement.Margin")));
         this.label4.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("label4.RootElement.Padding")));
         this.label4.RootElement.Text = resources.GetString("label4.RootElement.Text");
         this.label4.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("label4.RootElement.TextOrientation")));
         // 
         // AddEditRemoteSubnetControl
         // 
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
         this.Controls.Add(this.tableLayoutPanel1);
         this.Name = "AddEditRemoteSubnetControl";
         resources.ApplyResources(this, "$this");
         this.tableLayoutPanel1.ResumeLayout(false);
         this.tableLayoutPanel1.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtName)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.label2)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.label3)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.chkCustomGateway)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.label4)).EndInit();
         this.ResumeLayout(false);
      }

      #endregion

      private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
      private UI.Label label1;
      private UI.TextBox txtName;
      private UI.Label label2;
      private UI.IPAddressEditBox txtIpAddress;
      private UI.Label label3;
      private UI.IPAddressEditBox txtMask;
      private UI.CheckBox chkCustomGateway;
      private UI.IPAddressEditBox txtCustomGateway;
      private System.Windows.Forms.ErrorProvider errorProvider;
      private UI.Label label4;

   }
}
