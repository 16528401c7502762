/*
 * Shows a composite region's position, size, rotation and curve in six numeric spin editors, plus
 * an operation drop-down, and passes edits on to a CompositeEditController. The property setters
 * clamp each value into its editor's range through SetSpinValue. Any editor change, including one
 * made by a setter, sends all six current values to OnRegionModified. UpdateLimits copies the
 * ranges from the controller, so it needs the constructor that takes a controller.
 */
using System;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.Controls.Display.Internal
{
  internal partial class CompositeEditRegionControl : UserControl
  {
    /// <summary>
    /// Stays null after the parameterless constructor, and the UI handlers then skip forwarding.
    /// </summary>
    readonly CompositeEditController mController = null;

    public CompositeEditRegionControl()
    {
      InitializeComponent();

      CompositeEditController.FillOperationCombo(mComboOperation);
    }

    internal CompositeEditRegionControl(CompositeEditController controller)
    {
      InitializeComponent();
      CompositeEditController.FillOperationCombo(mComboOperation);
      mController = controller;
    }

    public void UpdateLimits()
    {
      // mSpinY takes the column range and backs X, while mSpinX takes the row range and backs Y;
      // this throws if mController is null.
      mSpinY.Minimum = (decimal)mController.MinimumColumn;
      mSpinY.Maximum = (decimal)mController.MaximumColumn;

      mSpinX.Minimum = (decimal)mController.MinimumRow;
      mSpinX.Maximum = (decimal)mController.MaximumRow;

      mSpinWidth.Minimum = (decimal)mController.MinimumWidth;
      mSpinWidth.Maximum = (decimal)mController.MaximumWidth;

      mSpinHeight.Minimum = (decimal)mController.MinimumHeight;
      mSpinHeight.Maximum = (decimal)mController.MaximumHeight;

      mSpinRotation.Minimum = (decimal)mController.MinimumRotation;
      mSpinRotation.Maximum = (decimal)mController.MaximumRotation;

      mSpinCurve.Minimum = (decimal)mController.MinimumCurve;
      mSpinCurve.Maximum = (decimal)mController.MaximumCurve;

    }// end: UpdateLimits()

    private void SetSpinValue(NumericEdit UpDownCtrl, float value)
    {
      // Clamps before assigning, so 70000 under the designer's default maximum of 65000 becomes
      // 65000. The cast throws OverflowException for NaN, infinity or values beyond decimal's
      // range.
      decimal v = (decimal)value;
      v = Math.Min(v, UpDownCtrl.Maximum);
      v = Math.Max(v, UpDownCtrl.Minimum);

      UpDownCtrl.Value=v;

    }// end: SetSpinValue

    #region Region parms mgmt

    public float X
    {
      get
      {
        return (float)mSpinY.Value;
      }
      set
      {
        SetSpinValue(mSpinY, value);
      }
    }

    public float Y
    {
      get
      {
        return (float)mSpinX.Value;
      }
      set
      {
        SetSpinValue(mSpinX, value);
      }
    }

    public float Wide
    {
      get
      {
        return (float)mSpinWidth.Value;
      }
      set
      {
        SetSpinValue(mSpinWidth, value);
      }
    }

    public float High
    {
      get
      {
        return (float)mSpinHeight.Value;
      }
      set
      {
        SetSpinValue(mSpinHeight, value);
      }
    }

    public float Rotation
    {
      get
      {
        return (float)mSpinRotation.Value;
      }
      set
      {
        SetSpinValue(mSpinRotation, value);
      }
    }

    public float Curve
    {
      get
      {
        return (float)mSpinCurve.Value;
      }
      set
      {
        SetSpinValue(mSpinCurve, value);
      }
    }

    #endregion

    #region Operation

    public SolmetorCompositeOperation Operation
    {
      get
      {
        return CompositeEditController.GetSelectedOperation(mComboOperation);
      }
      set
      {
        CompositeEditController.SetSelectedOperation(mComboOperation, value);
      }
    }
    #endregion

    #region UI Handlers

    /// <summary>
    /// All six spin editors share this handler, so changing any single value reports the whole
    /// region, read back through the properties.
    /// </summary>
    private void Spin_RegionModified(object sender, EventArgs e)
    {
      if(mController != null)
      {
        mController.OnRegionModified(X, Y, Wide, High, Rotation, Curve);
      }
    }

    /// <summary>
    /// Reads the new selection through Operation, which maps the combo's current item back to a
    /// SolmetorCompositeOperation.
    /// </summary>
    private void mComboOperation_SelectedIndexChanged(object sender, EventArgs e)
    {
      if(mController != null)
      {
        mController.OnOperationChanged(Operation);
      }
    }

    #endregion

    #region Region IDisposable Members

    protected override void Dispose(bool disposing)
    {
      // Releases the designer's component container, if one was created, before the base control
      // disposes its child controls.
      if(disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion
  }
}
