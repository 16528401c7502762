using System.Windows.Forms;

namespace Cognex.InSight.EZBuilderView.Controls
{
  /// <summary>
  /// A control used to display a string value. 
  /// </summary>
  /// <seealso cref="Cognex.InSight.EZBuilderView.Controls.SolmetorFloatStringDisplayControl" />
  public class SolmetorStringDisplayControl : SolmetorFloatStringDisplayControl
  {

    /// <summary>Required designer variable.</summary>
    private System.ComponentModel.IContainer components;
    private ToolTip toolTip1;
    private Cognex.InSight.Controls.UI.Label lblValue;

    /// <summary>
    /// Initializes a new instance of the <see cref="SolmetorStringDisplayControl"/> class.
    /// </summary>
    public SolmetorStringDisplayControl()
    {
      InitializeComponent();
      // Set after InitializeComponent so it overrides any designer border setting.
      this.BorderStyle = BorderStyle.Fixed3D;
    }

    /// <summary>Gets the preferred width of a control.</summary>
    /// <value>The preferred width.</value>
    public override int PreferredWidth
    {
      get
      {
        // Width follows the label's content rather than the fixed designer size.
        return CalculatePreferredWidth(this.lblValue);
      }
    }

    /// <summary>
    /// Updates the value being displayed in the control with the latest cell.
    /// </summary>
    protected override void UpdateValue()
    {
      // Base update runs first, then the label text and its tooltip are refreshed.
      base.UpdateValue();
      this.UpdateValue(this.lblValue, this.toolTip1);
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      // The container owns toolTip1, so this disposes it. The label is disposed through Controls
      // by the base.
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.lblValue = new Cognex.InSight.Controls.UI.Label();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.SuspendLayout();
      // 
      // lblValue
      // 
      this.lblValue.AutoSize = false;
      this.lblValue.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblValue.Location = new System.Drawing.Point(0, 0);
      this.lblValue.Name = "lblValue";
      this.lblValue.Size = new System.Drawing.Size(204, 21);
      this.lblValue.TabIndex = 2;
      // 
      // SolmetorStringDisplayControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.lblValue);
      this.Name = "SolmetorStringDisplayControl";
      this.Size = new System.Drawing.Size(204, 21);
      this.ResumeLayout(false);

    }
  }
}
