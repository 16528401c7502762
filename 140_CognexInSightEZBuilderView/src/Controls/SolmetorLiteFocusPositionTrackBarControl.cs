using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Explorer.Framework.Resources;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.EZBuilderView.Controls
{
  /// <summary>
  /// Slider control for Focus Position in Seagull. It derives from SolmetorEditControlBase.
  /// </summary>
  public class SolmetorLiteFocusPositionTrackBarControl : SolmetorEditControlBase
  {
    private const float mDefaultMinimum = 0;
    private const float mDefaultMaximum = 255;
    private const float mDefaultValue = 0;

    private readonly LiteUIValueTrackBar trbValue;

    // used to detect and ignore "set" on current value.
    private int mLastValue;

    private bool mSuppressUpdates = false;

    /// <summary>
    /// Default constructor.
    /// </summary>
    public SolmetorLiteFocusPositionTrackBarControl()
    {
      InitializeComponent();

      trbValue = new LiteUIValueTrackBar(true);
      trbValue.Dock = DockStyle.Fill;
      trbValue.ValueChanged += trbValue_ValueChanged;
      trbValue.AddToParent(this);
    }

    /// <summary>
    /// Gets the preferred width of the control.
    /// </summary>
    public override int PreferredWidth
    {
      get
      {
        return trbValue.GetPreferredWidth();
      }
    }

    #region Private initialization methods


    #region Methods for handling synchronization from cache and to sensor

    /// <summary>
    /// Update the control from cache.
    /// </summary>
    protected override void UpdateValue()
    {

      // Cache values are applied with slider notifications suspended, so that setting them is not
      // taken as a user change and written back to the camera.
      using (trbValue.SuspendNotifications())
      {
        var cell = this.GetCell<SolmetorCellEditInt>();
        if (cell != null)
        {
          if (!mSuppressUpdates)
          {
            trbValue.Minimum = cell.MinValue;
            trbValue.Maximum = cell.MaxValue;
            // A cell value outside its own range leaves the slider where it was rather than
            // forcing it onto an end.
            if (cell.MinValue <= cell.Value && cell.Value <= cell.MaxValue)
            {
              trbValue.Value = cell.Value;
            }
            // Recording the cell value lets UpdateInSight skip sending a value the camera already
            // holds.
            mLastValue = cell.Value;
          }
        }
        else
        {
          // With no cell, the slider shows a fixed 0 to 255 range at 0.
          trbValue.Minimum = mDefaultMinimum;
          trbValue.Maximum = mDefaultMaximum;
          trbValue.Value = mDefaultValue;

          // reset suppression, no windows to give feedback here.
          mSuppressUpdates = false;
        }

        trbValue.SetToolTip(string.Format(FrameworkStrings.FocusPosition, trbValue.Value));
      }
    }

    /// <summary>
    /// Commit any changes to the control.
    /// </summary>
    public override void Commit()
    {
      base.Commit();
      // Commit pushes a slider value the camera does not yet have.
      UpdateInSight();
    }
    #endregion

    /// <summary>
    /// Callback when the value changes.
    /// </summary>
    /// <param name="sender">The sender of the callback.</param>
    /// <param name="e">The parameter for the callback.</param>
    private void trbValue_ValueChanged(object sender, EventArgs e)
    {
      UpdateInSight();
    }

    #region Methods for handling synchronization from cache and to sensor
    /// <summary>
    /// Update the InSight object.
    /// </summary>
    protected override void UpdateInSight()
    {
      int newValue = Convert.ToInt32(trbValue.Value);
      if (newValue != mLastValue)
      {
        if (InSight != null && InSight.State != SolmetorInSightState.Offline)
        {
          if (CellLocation.IsValid)
          {
            SolmetorCell cell = InSight.Results.Cells[CellLocation];
            SolmetorCellEditInt cellInt = cell as SolmetorCellEditInt;
            if (cellInt != null)
            {
              try
              {

                // Out-of-range values are not sent and mLastValue is kept, so the next change or
                // Commit tries again.
                if (cellInt.MinValue <= newValue && newValue <= cellInt.MaxValue)
                {
                  InSight.SetInteger(CellLocation, newValue);
                  mLastValue = newValue;
                }
              }
              catch (SolmetorNetworkException)
              {
                // The control is disabled on network failure until its enabled state is next
                // updated, and mLastValue is not advanced.
                this.Enabled = false;
              }
            }
          }
        }

        // This runs for any changed value, even when offline or when nothing was written.
        base.UpdateInSight();
      }
    }
    #endregion

    #endregion

    #region Component Designer generated code

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ToolTip toolTip;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing && components != null )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    /// <summary> 
    /// Component Designer generated code 
    /// </summary> 
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      this.SuspendLayout();
      // 
      // SolmetorTrackBarIntControl
      // 
      this.Name = "SolmetorTrackBarIntControl";
      this.Size = new System.Drawing.Size(150, 21);
      this.ResumeLayout(false);
    }
    #endregion
  }
}
