using System;
using System.Windows.Forms;
using Cognex.Explorer.Framework.Resources;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.EZBuilderView.Properties;

namespace Cognex.InSight.EZBuilderView.Controls
{
  /// <summary>
  /// Provides an on/off toolbutton used to invert a check box cell.
  /// </summary>
  /// <seealso cref="Cognex.InSight.EZBuilderView.Controls.SolmetorEditControlBase" />
  public class SolmetorLiteInvertControl : SolmetorEditControlBase
  {
    /// <summary>Invert Value CheckBox Cell</summary>
    private readonly StandardToggleButton mBtnValue;
    /// <summary>The component container</summary>
    private System.ComponentModel.IContainer components;

    /// <summary>Required designer variable.</summary>
    private ToolTip toolTip;

    /// <summary>
    /// Initializes a new instance of the <see cref="SolmetorLiteInvertControl"/> class.
    /// </summary>
    public SolmetorLiteInvertControl()
    {
      InitializeComponent();
      this.mBtnValue = new StandardToggleButton()
      {
        Dock = DockStyle.Fill,
        Image = Properties.Resources.LiteUIInvert
      };
      this.mBtnValue.AddToParent(this);
    }

    /// <summary>
    /// Called when CheckedChanged on the View is called.
    /// </summary>
    /// <param name="sender">The message sender.</param>
    /// <param name="e">The event args.</param>
    void mBtnValue_CheckedChanged(object sender, EventArgs e)
    {
      // A user toggle pushes the new state straight to the sensor.
      this.UpdateInSight();
    }

    /// <summary>
    /// Updates the value being displayed in the control with the latest cell.
    /// </summary>
    protected override void UpdateValue()
    {
      SolmetorCellCheckBox cell = this.GetCell<SolmetorCellCheckBox>();
      string comment = string.Empty;
      if (cell != null)
      {
        // Unhook the handler while syncing from the cell, so that setting IsChecked from the
        // sensor's value does not call UpdateInSight and write the same value back.
        this.mBtnValue.CheckedChanged -= mBtnValue_CheckedChanged;
        this.mBtnValue.IsChecked = cell.Checked;
        this.mBtnValue.CheckedChanged += mBtnValue_CheckedChanged;
        comment = GetComment(cell);
      }
      else
      {
        // With no check box cell, the button shows unchecked. The handler is detached for the same
        // reason as above.
        this.mBtnValue.CheckedChanged -= mBtnValue_CheckedChanged;
        this.mBtnValue.IsChecked = false;
        this.mBtnValue.CheckedChanged += mBtnValue_CheckedChanged;
      }
      // An empty or missing comment falls back to the default invert-result text, so the tooltip
      // is never blank.
      this.mBtnValue.SetToolTip(this.toolTip, string.IsNullOrEmpty(comment) ? FrameworkStrings.LiteUI_InvertResult : comment);
    }

    /// <summary>
    /// Updates the InSight Sensor with a new value from the control.
    /// </summary>
    protected override void UpdateInSight()
    {
      // Writes are skipped when there is no sensor or it is disconnected. The base update still
      // runs below.
      if (this.InSight != null && this.InSight.State != SolmetorInSightState.Disconnected)
      {
        if (this.CellLocation.IsValid)
        {
          SolmetorCell existingCell = this.InSight.Results.Cells[this.CellLocation];
          // Only a check box cell is written, so a location holding another cell type is left
          // untouched.
          if (existingCell != null && existingCell is SolmetorCellCheckBox)
          {
            try
            {
              this.InSight.SetCheckBox(this.CellLocation, this.mBtnValue.IsChecked);
            }
            catch (SolmetorNetworkException)
            {
              // A network failure disables the control, until its enabled state is next updated,
              // instead of letting the exception escape the event handler.
              this.Enabled = false;
            }
          }
        }
      }

      base.UpdateInSight();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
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
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      this.SuspendLayout();
      // 
      // SolmetorLiteInvertControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "SolmetorLiteInvertControl";
      this.Size = new System.Drawing.Size(24, 24);
      this.ResumeLayout(false);
    }
  }
}
