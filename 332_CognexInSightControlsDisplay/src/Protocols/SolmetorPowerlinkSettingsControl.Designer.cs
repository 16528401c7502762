namespace Cognex.InSight.Controls.Display.Protocols
{
   partial class SolmetorPowerlinkSettingsControl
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
      /// Required method for Designer support.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolmetorPowerlinkSettingsControl));
         this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
         this.label1 = new System.Windows.Forms.Label();
         this.numNodeID = new Cognex.InSight.Controls.UI.NumericEdit();
         this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
         this.tableLayoutPanel1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.numNodeID)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
         this.SuspendLayout();
         // 
         // tableLayoutPanel1
         // 
         resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
         this.tableLayoutPanel1.Controls.Add(this.label1, 1, 1);
         this.tableLayoutPanel1.Controls.Add(this.numNodeID, 2, 1);
         this.tableLayoutPanel1.Name = "tableLayoutPanel1";
         // 
         // label1
         // 
         resources.ApplyResources(this.label1, "label1");
         this.label1.Name = "label1";
         // 
         // numNodeID
         // 
         resources.ApplyResources(this.numNodeID, "numNodeID");
         this.numNodeID.Maximum = new decimal(new int[] { 2000000, 0, 0, 0 });
         this.numNodeID.Name = "numNodeID";
         // 
         // errorProvider
         // 
         this.errorProvider.ContainerControl = this;
         // 
         // SolmetorPowerlinkSettingsControl
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.tableLayoutPanel1);
         this.Name = "SolmetorPowerlinkSettingsControl";
         this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SolmetorPowerlinkSettingsControl_HelpRequested);
         this.tableLayoutPanel1.ResumeLayout(false);
         this.tableLayoutPanel1.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.numNodeID)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
         this.ResumeLayout(false);
      }

      #endregion

      private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
      private System.Windows.Forms.Label label1;
      private Cognex.InSight.Controls.UI.NumericEdit numNodeID;
      private System.Windows.Forms.ErrorProvider errorProvider;
   }
}
