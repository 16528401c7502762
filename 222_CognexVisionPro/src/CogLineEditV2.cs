namespace Cognex.VisionPro
{
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
  using Cognex.VisionPro.Implementation;

  /// <summary>
  /// User control that allows the user to edit the parameters of a CogLine.
  /// </summary>
  [ToolboxItem(true)]
  [ToolboxBitmap(typeof(CogLineEditV2), "Bitmaps.CogLineEditV2.bmp")]
  public partial class CogLineEditV2 : CogShapeEditControlBaseV2
  {
    public CogLineEditV2() : this(false, false)
    {
    }

    /// <summary>
    /// Constructor for CogLineEditV2.
    /// </summary>
    public CogLineEditV2(bool subjectInUse, bool enableDelegateQueuing)
      : base(false, enableDelegateQueuing)
    {
      InitializeComponent();

      this.ctrlSelectedSpaceNameEditV2.EnableDelegateQueuing = this.EnableDelegateQueuing;
      this.ctrlSelectedSpaceNameEditV2.SubjectInUse = this.SubjectInUse;
      this.RegisterComponent(this.ctrlSelectedSpaceNameEditV2);

      this.mPropertyProvider.ErrorProvider.SetIconAlignment(this.numX, ErrorIconAlignment.MiddleLeft);
      this.mPropertyProvider.ErrorProvider.SetIconAlignment(this.numY, ErrorIconAlignment.MiddleLeft);
      this.mPropertyProvider.ErrorProvider.SetIconAlignment(this.numRotation, ErrorIconAlignment.MiddleLeft);
      this.btnRotation.NumericControl = this.numRotation;

      // localize the string
      lblX.Text = GetLocalText("Rk1137");
      lblY.Text = GetLocalText("Rk1138");
      lblRotation.Text = GetLocalText("RkRectangleAffineRotation");
      btnFitInImage.Text = GetLocalText("RkCircleFitInImage");

      this.mToolTips.SetToolTip(this.lblX, GetLocalText("Rk1309"));
      this.mToolTips.SetToolTip(this.numX, GetLocalText("Rk1309"));
      this.mToolTips.SetToolTip(this.lblY, GetLocalText("Rk1310"));
      this.mToolTips.SetToolTip(this.numY, GetLocalText("Rk1310"));
      this.mToolTips.SetToolTip(this.lblRotation, GetLocalText("RkRectangleAffineTipRotation"));
      this.mToolTips.SetToolTip(this.numRotation, GetLocalText("RkRectangleAffineTipRotation"));
      this.mToolTips.SetToolTip(this.btnFitInImage, GetLocalText("RkCircleTipFitInImage"));

      // SubjectInUse is applied last, after the child control, error icons and texts are set up,
      // because the base constructor was given false; any enablement update it triggers then sees
      // a fully built control.
      this.SubjectInUse = subjectInUse;
    }

    private string GetLocalText(string sKeyString)
    {
      return CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), sKeyString);
    }

    /// <summary>
    /// Gets and sets the CogLine object that is the subject of the edit control
    /// </summary>
    [
      Browsable(false),
      DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
    ]
    public new CogLine Subject
    {
      get
      {
        return (CogLine)base.GetSubject();
      }
      set
      {
        // Assigning the line already being edited does not call SetSubject again.
        if (value != this.Subject)
          base.SetSubject(value);
      }
    }

    /// <summary>
    /// Sets up the edit control with data from the subject.
    /// </summary>
    protected override void InitializeFromSubject()
    {
      base.InitializeFromSubject();
      this.ctrlSelectedSpaceNameEditV2.SetSubjectAndInitialize(this.Subject);

      // Without a subject, the cached flags keep their previous values, and SetupEnablement still
      // reads the degrees of freedom.
      if (this.Subject != null)
      {
        mInteractive = this.Subject.Interactive;
        mGraphicDOFEnable = this.Subject.GraphicDOFEnable;
      }

      SetupControl();
    }

    /// <summary>
    /// Update local state when SubjectInUse Changes.
    /// </summary>
    protected override void SubjectInUseChanged()
    {
      base.SubjectInUseChanged();

      SetupEnablement();
    }

    /// <summary>
    /// Update local state when the subject state or value changes.
    /// </summary>
    protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
    {
      base.SubjectValuesChanged(sender, e);

      // Only changes to the flags in this mask re-read Interactive and GraphicDOFEnable; this
      // assumes Subject is non-null whenever they fire.
      if ((e.StateFlags & 0x100008020L) != 0)
      {
        mInteractive = this.Subject.Interactive;
        mGraphicDOFEnable = this.Subject.GraphicDOFEnable;
        SetupEnablement();
      }
    }

    //
    // Update local state when the image changes.
    //
    protected override void OnImageChanged()
    {
      // The child gets the image before enablement runs, because the fit button depends on Image.
      this.ctrlSelectedSpaceNameEditV2.Image = this.Image;
      SetupEnablement();
    }

    /// <summary>
    /// Update state when ReadOnly setting changes.
    /// </summary>
    protected override void OnReadOnlyChanged()
    {
      SetupEnablement();
    }

    /// <summary>
    /// Update ctrlSelectedSpace visiblity.
    /// </summary>
    protected override void OnHideSelectedSpaceNameChanged()
    {
      SetupControl();
    }

    /// <summary>
    /// Update state when HideFitInImage setting changes.
    /// </summary>
    protected override void OnHideFitInImageChanged()
    {
      SetupEnablement();
    }

    #region Private implementation

    /// <summary>
    /// Overrides FitToImage. Performs the necessary logic to fit the line in the image.
    /// </summary>
    protected override void OnFitToImage()
    {
      // Fitting needs both a line and an image; otherwise it does nothing.
      if (Subject == null || Image == null)
        return;

      Subject.FitToImage(Image, 0.5, 0.5);
    }

    /// <summary>
    /// Layout controls.
    /// </summary>
    private void SetupLayout()
    {
      if (this.HideSelectedSpaceName)
      {
        if (tlpLineEdit.Top != 0)
          tlpLineEdit.Top = 0;
      }
      else
      {
        // 34 matches the 34-pixel height of ctrlSelectedSpaceNameEditV2, so the grid sits directly
        // beneath it and moves to the top when it is hidden.
        if (tlpLineEdit.Top != 34)
          tlpLineEdit.Top = 34;
      }
    }

    /// <summary>
    /// Update control states caused by editing line properties.
    /// </summary>
    private void SetupEnablement()
    {
      this.ctrlSelectedSpaceNameEditV2.Visible = !HideSelectedSpaceName;
      this.ctrlSelectedSpaceNameEditV2.ReadOnly = ReadOnly;

      this.btnFitInImage.Visible = !HideFitInImage;

      // A field locks if the line is not interactive, the control is ReadOnly, or its degree of
      // freedom is absent from mGraphicDOFEnable. With no subject, only ReadOnly and the cached
      // degrees of freedom count.
      bool bIsPositionReadOnly = ((Subject != null) && (mInteractive == false)) ||
                          (ReadOnly == true) ||
                          ((this.mGraphicDOFEnable & CogLineDOFConstants.Position) == CogLineDOFConstants.None);

      bool bIsRotationReadOnly = ((Subject != null) && (mInteractive == false)) ||
                          (ReadOnly == true) ||
                          ((this.mGraphicDOFEnable & CogLineDOFConstants.Rotation) == CogLineDOFConstants.None);

      // Fitting moves and turns the line, so it is allowed only when both position and rotation
      // are editable.
      bool isSpaceHasImageDOF = true;
      if (bIsPositionReadOnly || bIsRotationReadOnly)
        isSpaceHasImageDOF = false;

      this.mPropertyProvider.SetForceReadOnly(this.numX, bIsPositionReadOnly);
      this.mPropertyProvider.SetForceReadOnly(this.numY, bIsPositionReadOnly);

      this.mPropertyProvider.SetForceReadOnly(this.numRotation, bIsRotationReadOnly);

      // For example, if only Rotation is enabled, X and Y lock and the fit button is disabled even
      // with an image loaded.
      this.btnFitInImage.Enabled = ((Subject != null) && (SubjectInUse == false) && (Image != null)) && isSpaceHasImageDOF;
    }

    private void SetupControl()
    {
      SetupLayout();
      SetupEnablement();
    }

    //
    // Private Member Variables
    //

    bool mInteractive;
    CogLineDOFConstants mGraphicDOFEnable;

    #endregion

  }
}
