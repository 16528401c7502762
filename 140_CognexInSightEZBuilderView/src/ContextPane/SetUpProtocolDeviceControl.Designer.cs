namespace Cognex.InSight.EZBuilderView.ContextPane
{
  partial class SetUpProtocolDeviceControl
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.tabControl = new Cognex.InSight.Controls.UI.TabControl();
      ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
      this.SuspendLayout();
      // 
      // tabControl
      // 
      this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabControl.Location = new System.Drawing.Point(0, 0);
      this.tabControl.Name = "tabControl";
      this.tabControl.Size = new System.Drawing.Size(533, 150);
      this.tabControl.TabIndex = 0;
      this.tabControl.Text="radPageView1";
      // 
      // SetUpProtocolDeviceControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tabControl);
      this.Name = "SetUpProtocolDeviceControl";
      this.Size = new System.Drawing.Size(533, 150);
      ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion

    private Cognex.InSight.Controls.UI.TabControl tabControl;
  }
}
