using System;
using System.Windows.Forms;
using System.ComponentModel;
using Cognex.VisionPro.Implementation.Resources;

namespace Cognex.VisionPro.Implementation
{
  /// <summary>
  /// Button that switches a linked numeric control between default and alternate units. In
  /// alternate mode this instance is the control's ValueConverter, so subclasses must make the two
  /// conversion methods inverses of each other.
  /// </summary>
  public abstract class CogUnitToggleButton : Button, ICogDoubleConverter
  {
    private bool mInAlternateUnitsMode;
    private ICogNumericControl mNumericControl;
    private bool mIncrementInAlternateUnits;

    //
    // Summary:
    //     Creates a new CogUnitToggleButton
    public CogUnitToggleButton()
    {
    }
    //
    // Summary:
    //     Handles what happens to this control and possibly other controls when the state
    //     of this control changes.
    //
    // Parameters:
    //   showAlternateUnitsStyle:
    protected virtual void OnRefreshGui(bool showAlternateUnitsStyle)
    {
    }
    //
    // Summary:
    //     Calls to delete then re-insert the numeric control.
    protected void RefreshNumericControl()
    {
      // The same control is detached and then attached again, so the converter or ValueScale is
      // reapplied from the current flags. With no linked control, both steps do nothing.
      this.OnNumericControlChanging(this.mNumericControl);
      this.OnNumericControlChanged(this.mNumericControl);
    }
    //
    // Summary:
    //     Copied from Control.OnHandleCreated; called when a Windows handle has been created.
    //
    // Parameters:
    //   e:
    //     An System.EventArgs that contains the event data.
    protected override void OnHandleCreated(System.EventArgs e)
    {
      base.OnHandleCreated(e);
      // The look for the current mode is applied once a handle exists.
      this.OnRefreshGui(this.mInAlternateUnitsMode);
    }
    //
    // Summary:
    //     Converts from DefaultUnits to AlternateUnits.
    //
    // Parameters:
    //   srcValueInDefaultUnits:
    //     The value to be converted.
    //
    // Returns:
    //     The converted value.
    double ICogDoubleConverter.ConvertTo(double srcValueInDefaultUnits)
    {
      return this.ConvertFromDefaultUnits(srcValueInDefaultUnits);
    }
    //
    // Summary:
    //     Converts from AlternateUnits to DefaultUnits.
    //
    // Parameters:
    //   srcValueInAlternateUnits:
    //     Value to be converted.
    //
    // Returns:
    //     The converted value.
    double ICogDoubleConverter.ConvertFrom(double srcValueInAlternateUnits)
    {
      return this.ConvertFromAlternateUnits(srcValueInAlternateUnits);
    }
    //
    // Summary:
    //     Converts from alternate units to default units.
    //
    // Parameters:
    //   srcValueInAlternateUnits:
    //     Value to be converted.
    //
    // Returns:
    //     The value converted to default units.
    protected abstract double ConvertFromAlternateUnits(double srcValueInAlternateUnits);
    //
    // Summary:
    //     Converts from default units to alternate units.
    //
    // Parameters:
    //   srcValueInDefaultUnits:
    //     The value to be converted.
    //
    // Returns:
    //     The converted value.
    protected abstract double ConvertFromDefaultUnits(double srcValueInDefaultUnits);
       
    //
    // Summary:
    //     Handles what should happen to this control when the linked numeric control
    //     changes.
    //
    // Parameters:
    //   oldNumeric:
    //     The object we are linked to.
    protected virtual void OnNumericControlChanging(ICogNumericControl oldNumeric)
    {
      if (oldNumeric != null)
      {
        CogNumericUpDown numeric = oldNumeric as CogNumericUpDown; 
        // A new delegate for the same method and target compares equal, so this removes the
        // handler added on attach.
        oldNumeric.ValueConverterChanged -= new EventHandler(this.mNumericControl_ValueConverterChanged);
        // The mode is read from the control's converter, not from the flag. This matters because
        // InAlternateUnitsMode flips the flag before refreshing, and this check still clears the
        // converter that was actually set.
        if (GetInAlternateUnitsMode(oldNumeric))
        {
          oldNumeric.ValueConverter = null;
        }
        else if (numeric != null && numeric.ValueScale != 1)
        {
          numeric.ValueScale = 1;  // Sanity check to make sure that this wasn't changed and left that way
        }
        Control oldControl = oldNumeric as Control;
        if (oldControl != null)
        {
          oldControl.VisibleChanged -= this.mNumericControl_VisibleChanged;
          oldControl.EnabledChanged -= this.mNumericControl_EnabledChanged;
        }
      }
    }
    //
    // Summary:
    //     Handles what should happen to this control when the linked numeric control
    //     changes.
    //
    // Parameters:
    //   newNumeric:
    //     The object we are linked to.
    protected virtual void OnNumericControlChanged(ICogNumericControl newNumeric)
    {
      if (newNumeric != null)
      {
        CogNumericUpDown numeric = newNumeric as CogNumericUpDown;
        newNumeric.ValueConverterChanged += new EventHandler(this.mNumericControl_ValueConverterChanged);
        // Alternate mode takes precedence over IncrementInAlternateUnits.
        if (this.mInAlternateUnitsMode)
        {
          this.mNumericControl.ValueConverter = this;
        }
        else if (numeric != null && mIncrementInAlternateUnits)
        {
          // The step becomes one default unit expressed in alternate units. A subclass whose
          // conversion doubles the value gives a ValueScale of 2.
          numeric.ValueScale = ConvertFromDefaultUnits(1);  // If they want it this way...
        }
        Control newControl = newNumeric as Control;
        if (newControl != null)
        {
          newControl.VisibleChanged += this.mNumericControl_VisibleChanged;
          newControl.EnabledChanged += this.mNumericControl_EnabledChanged;
          // The button takes on the control's current visibility and enabled state at once, and
          // the handlers keep them in step afterwards.
          Visible = newControl.Visible;
          Enabled = newControl.Enabled;
        }
      }
    }
    //
    // Summary:
    //     Read/write. The linked NumericControl for this unit toggle button.
    [DefaultValue(null)]
    public ICogNumericControl NumericControl
    {
      get
      {
        return this.mNumericControl;
      }
      set
      {
        this.OnNumericControlChanging(this.mNumericControl);
        // The field is assigned before OnNumericControlChanged runs, because that method reads the
        // field. Assigning the same control detaches it and attaches it again.
        this.OnNumericControlChanged(this.mNumericControl = value);
      }
    }

    //
    // Summary:
    //     Do nothing when the value converter changes.
    //
    // Parameters:
    //   sender:
    //     The sending object.
    //
    //   e:
    //     An System.EventArgs that contains the event data.
    private void mNumericControl_ValueConverterChanged(object sender, EventArgs e)
    {
    }

    //
    // Summary:
    //     Handles Enabled.
    //
    // Parameters:
    //   sender:
    //     The sending object.
    //
    //   e:
    //     An System.EventArgs that contains the event data.
    private void mNumericControl_EnabledChanged(object sender, EventArgs e)
    {
      Control numeric = sender as Control;
      this.Enabled = numeric.Enabled;
    }
    //
    // Summary:
    //     Handles the Visible.
    //
    // Parameters:
    //   sender:
    //     The sending object.
    //
    //   e:
    //     An System.EventArgs that contains the event data.
    private void mNumericControl_VisibleChanged(object sender, EventArgs e)
    {
      Control numeric = sender as Control;
      this.Visible = numeric.Visible;
    }
    
    //
    // Summary:
    //     Handles changing the InAlternateUnitsMode when this control is clicked ON.
    //
    // Parameters:
    //   e:
    //     An System.EventArgs that contains the event data.
    protected override void OnClick(System.EventArgs e)
    {
      base.OnClick(e);
      // The mode flips after base.OnClick has raised Click, so Click subscribers still see the old
      // mode.
      this.InAlternateUnitsMode = !this.mInAlternateUnitsMode;
    }

    //
    // Summary:
    //     Searches up the control hierarchy upto the owner control, and locates the tooltip
    //     provider.
    //
    // Parameters:
    //   parent:
    //     Starting parent control.
    protected static ToolTip FindToolTipProvider(Control parent)
    {
      // Walks up the Parent chain and returns null if no CogEditControlBaseV2 ancestor is found.
      if (parent == null) return null;
      if (parent is CogEditControlBaseV2) return ((CogEditControlBaseV2)parent).mToolTips;
      return FindToolTipProvider(parent.Parent);
    }
   
    //
    // Summary:
    //     Returns whether the control's value converter is set to this one.
    //
    // Parameters:
    //   numeric:
    //     The numeric control to check.
    private bool GetInAlternateUnitsMode(ICogNumericControl numeric)
    {
      if (numeric == null)
      {
        throw new ArgumentNullException("numeric");
      }
      return numeric.ValueConverter == this;
    }
    private bool GetInAlternateUnitsMode(ICogNumericControl numeric, bool valueIfNullNumeric)
    {
      if(numeric != null)
      {
        return numeric.ValueConverter == this;
      }
      return valueIfNullNumeric;
    }
    //
    // Summary:
    //     Returns whether or not the numeric control is using default units.
    //
    // Parameters:
    //   numeric:
    //     The control to be checked.
    private bool GetInDefaultUnitsMode(ICogNumericControl numeric)
    {
      if (numeric == null)
      {
        throw new ArgumentNullException("numeric");
      }
      // Default mode means no converter at all. A converter other than this one counts as neither
      // mode.
      return numeric.ValueConverter == null;
    }
    private bool GetInDefaultUnitsMode(ICogNumericControl numeric, bool valueIfNullNumeric)
    {
      if (numeric != null)
      {
        return numeric.ValueConverter == null;
      }
      return valueIfNullNumeric;
    }
    //
    // Summary:
    //     Read/write. Whether or not this control is using Alternate Units.
    [DefaultValue(false)]
    public bool InAlternateUnitsMode
    {
      get
      {
        return this.mInAlternateUnitsMode;
      }
      set
      {
        // Setting the same value does nothing. The linked control is updated before the button's
        // own look.
        if (value != this.mInAlternateUnitsMode)
        {
          this.mInAlternateUnitsMode = value;
          if (this.mNumericControl != null)
          {
            this.RefreshNumericControl();
          }
          this.OnRefreshGui(this.mInAlternateUnitsMode);
        }
      }
    }

    //
    // Summary:
    //     Read/write. If the input spins in alternate units, true.
    [DefaultValue(false)]
    public bool IncrementInAlternateUnits
    {
      get
      {
        return this.mIncrementInAlternateUnits;
      }
      set
      {
        if (value != this.mIncrementInAlternateUnits)
        {
          this.mIncrementInAlternateUnits = value;
          this.RefreshNumericControl();
        }
      }
    }
  }
}
