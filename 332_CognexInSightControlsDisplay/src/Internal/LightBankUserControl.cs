using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Cognex.Explorer.Framework.Common;

namespace Cognex.InSight.Controls.Display.Internal
{
  /// <summary>
  /// Concrete light bank control wrapper for modification into UserControl.Designer.cs
  /// User Control base for light bank controls.
  /// </summary>
  internal class LightBankUserControl : UserControl
  {
    /// <summary>
    /// Original image of control before enabled-state image change.
    /// </summary>
    private Image mOriginalImage;

    /// <summary>
    /// Image of control when not enabled.
    /// </summary>
    private Image mDisabledImage;

    /// <summary>
    /// Indicates whether this control is operating at design time.
    /// </summary>
    private bool mDesignMode;

    /// <summary>
    /// Initializes a new instance of the <see cref="LightBankUserControl"/> class.
    /// </summary>
    public LightBankUserControl()
    {
      // This is evaluated once in the constructor. DesignMode is still false before the control is
      // sited, so the process-name check covers the designer.
      mDesignMode = IsDesignMode();

      if (!mDesignMode)
      {
        // Cache enabled and disabled images of light.
        mOriginalImage = GetLightImage();
        // The disabled image is derived from the original once and cached. Both images are
        // released in Dispose.
        mDisabledImage = ImageHelper.CreateDisabledImage(mOriginalImage);
      }
    }

    /// <summary>
    /// Gets or sets the specifically-created bitmap image to draw for the light.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual Image LightImage
    {
      // The base version stores nothing. Subclasses override this to give the images a real
      // target.
      get { return null; }
      set { }
    }

    /// <summary>
    /// Gets or sets the set of enables for each of the four light banks.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual LightBankEnabledFlags BankEnables
    {
      get { return LightBankEnabledFlags.None; }
      set { }
    }
    
    /// <summary>
    /// Occurs when [bank enables changed].
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public event EventHandler BankEnablesChanged;

    /// <summary>
    /// Gets the light image from the base class's image function
    /// </summary>
    protected virtual Image GetLightImage()
    {
      // Called from the base constructor, before the subclass constructor body runs. An override
      // must not depend on fields the subclass sets.
      return null;
    }

    /// <summary>
    /// User overridden event method for when the bank light changed.
    /// </summary>
    /// <param name="e">Event Information</param>
    protected void OnBankEnablesChanged(EventArgs e)
    {
      EventHandler handler = BankEnablesChanged;
      if (handler != null)
      {
          handler(this, e);
      }
    }

    /// <summary>
    /// Determines whether this control is currently operating in the design environment.
    /// </summary>
    /// <returns>
    /// True, if this control is operating in the designer, otherwise False.
    /// </returns>
    private bool IsDesignMode()
    {
      if (this.DesignMode)
      {
        return true;
      }

      // GetCurrentProcess returns a Process that holds a handle, so it is disposed after the name
      // is read.
      using (Process process = Process.GetCurrentProcess())
      {
        return process.ProcessName.Equals("devenv", StringComparison.OrdinalIgnoreCase);
      }
    }

    /// <summary>
    /// Updates the light image depending on the current enabled state of the control.
    /// </summary>
    private void UpdateLightImage()
    {
      // This swaps between the cached images without creating new ones. Both are null at design
      // time, which is why callers skip this call there.
      LightImage = (this.Enabled) 
        ? mOriginalImage 
        : mDisabledImage;
    }


    /// <summary>
    /// Raises the Load event.
    /// </summary>
    /// <param name="e">An EventArgs that contains the event data.</param>
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      // Update the light image when loading to ensure it is valid.
      if (!mDesignMode)
      {
        UpdateLightImage();
      }
    }

    /// <summary>
    /// Releases the unmanaged resources used by the <see cref="UserControl"/> and optionally
    /// releases the managed resources.
    /// </summary>
    /// <param name="disposing">
    /// True to release both managed and unmanaged resources; false to release only
    /// unmanaged resources.
    /// </param>
    protected override void Dispose(bool disposing)
    {
      // Only images this control created are disposed here. The image assigned to LightImage
      // points at one of them and is not released separately.
      if (disposing)
      {
        // Dispose of any images this control created
        if (mOriginalImage != null)
        {
          mOriginalImage.Dispose();
          mOriginalImage = null;
        }
        if (mDisabledImage != null)
        {
          mDisabledImage.Dispose();
          mDisabledImage = null;
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Raises the EnabledChanged event.
    /// </summary>
    /// <param name="e">e An EventArgs that contains the event data.</param>
    protected override void OnEnabledChanged(EventArgs e)
    {
      base.OnEnabledChanged(e);

      // Keeps the drawn light in step with Enabled. A disabled control shows the greyed copy.
      if (!mDesignMode)
      {
        UpdateLightImage();
      }
    }
  }
}
