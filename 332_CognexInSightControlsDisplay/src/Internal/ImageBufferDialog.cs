namespace Cognex.InSight.Controls.Display.Internal
{
  using System;
  using System.ComponentModel;
  using System.Globalization;
  using System.Linq;
  using System.Windows.Forms;
  using Cognex.InSight.Controls.UI;
  using Cognex.InSight.Controls.Display.Resources;

  /// <summary>
  /// Modal display tool settings dialog window.
  /// </summary>
  /// <design directorypath="DesignDocs/UserInterface/CogDisplayTool/ImageBufferDialog/Dialog" isreference="true" />
  public partial class ImageBufferDialog : Dialog, IImageBufferView
  {
    /// <summary>
    /// The controller.
    /// </summary>
    private readonly ImageBufferController mController;

    /// <summary>
    /// Initializes a new instance of the <see cref="ImageBufferDialog"/> class.
    /// </summary>
    public ImageBufferDialog()
		{
			InitializeComponent();
      // The controller is created after InitializeComponent, so the slider and labels exist before
      // it can set view properties.
      mController = new ImageBufferController(this);
		}

    /// <summary>
    /// Gets or sets the InSight for the dialog.
    /// </summary>
    public SolmetorInSight InSight
    {
      get { return mController.InSight; }
      set { mController.InSight = value; }
    }

    /// <summary>
    /// Gets a value indicating whether  settings have changed. 
    /// </summary>
    public bool Modified
    {
      get { return mController.Modified; }
    }

    #region IImageBufferView Members

    /// <summary>
    /// Sets the image buffer count.
    /// </summary>
    public int ImageBufferCount
    {
      set
      {
        // Widen the range before assigning Value, because TrackBar.Value throws
        // ArgumentOutOfRangeException outside Minimum..Maximum. A count of 8 with the designer
        // range 3..6 raises Maximum to 8 first.
        if (sliderImageBuffers.Maximum < value)
        {
          sliderImageBuffers.Maximum = value;
        }

        if (sliderImageBuffers.Minimum > value)
        {
          sliderImageBuffers.Minimum = value;
        }

        // This also raises ValueChanged, which reports the value back to the controller whenever
        // it differs from the current one.
        sliderImageBuffers.Value = value;
        this.lblCellsLimit.Text = string.Format(
          InSightDisplay.ImageBufferCount, value);
      }
    }

    /// <summary> Sets the minimum image buffer count. </summary>
    public int MinimumImageBufferCount
    {
      set
      {
        // Pull Value up before raising Minimum so the slider's value never sits below its new
        // lower bound; with Value 3, a minimum of 4 moves Value to 4 first.
        if (this.sliderImageBuffers.Value < value)
        {
          // Setting Value here raises ValueChanged, so the controller is told of the clamped count
          // as if the user had moved the slider.
          this.sliderImageBuffers.Value = value;
        }

        this.sliderImageBuffers.Minimum = value;
        this.lblImageBufferMin.Text = value.ToString(CultureInfo.CurrentCulture);
      }
    }

    /// <summary> Sets the maximum image buffer count. </summary>
    public int MaximumImageBufferCount
    {
      set
      {
        // Pull Value down before lowering Maximum so the value stays within range; with Value 6, a
        // maximum of 5 moves Value to 5 first.
        if (this.sliderImageBuffers.Value > value)
        {
          this.sliderImageBuffers.Value = value;
        }

        sliderImageBuffers.Maximum = value;
        this.lblImageBufferMax.Text = value.ToString(CultureInfo.CurrentCulture);
      }
    }

    /// <summary>
    /// Sets a value indicating whether image buffer controls are enabled.
    /// </summary>
    public bool ImageBufferEnabled
    {
      set
      {
        sliderImageBuffers.Enabled = value;
        lblImageBufferMax.Enabled = value;
        lblImageBufferMin.Enabled = value;
        lblCellsLimit.Enabled = value;
      }
    }

    /// <summary>
    /// Sets a value indicating whether the OK button is enabled.
    /// </summary>
    public bool OkEnabled
    {
      set { pnlOkayCancel.OkEnabled = value; }
    }
    #endregion IImageBufferView Members

    #region Event Handler Methods

    /// <summary>
    /// Handles the ValueChanged event of the SliderActiveCells
    /// control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">
    /// The <see cref="EventArgs"/> instance containing the
    /// event data.
    /// </param>
    private void SliderActiveCellsValueChanged(object sender, EventArgs e)
    {
      // Every slider change, including the ones made by the view setters, is passed to the
      // controller, which decides Modified and OK state.
      mController.NumberOfImageBuffersChanged(sliderImageBuffers.Value);
    }
    #endregion Event Handler Methods

    #region Protected overridden methods

    /// <summary>
    /// Handles the event indicating that OK was pressed from the
    /// dialog.
    /// The result will only be OK if the input form is valid.
    /// </summary>
    /// <param name="e">The cancel event args.</param>
    protected override void HandleOkayPressed(CancelEventArgs e)
    {
      // Changes are applied before the base handler closes the dialog, so the result only follows
      // once the controller has applied the count.
      mController.ApplyChanges();
      base.HandleOkayPressed(e);
    }

    /// <summary>
    /// Gets the help topic for this dialog.  The help system will try to
    /// open the help file using the web browser.  Therefore, the help topic
    /// should be a relative path from the help file within its directory structure.
    /// </summary>
    /// <returns>The dialog help topic.</returns>
    protected override string GetDialogHelpTopic()
    {
      return "Dialogs/ImageBuffersDialog.htm";
    }
    #endregion Protected overridden methods
  }
}
