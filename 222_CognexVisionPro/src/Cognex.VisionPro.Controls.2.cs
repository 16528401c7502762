/*
 * Two WinForms controls for editing a CogSimpleColor, the object bound as Subject.
 * CogSimpleColorEdit shows its name, a color space choice (RGB or HSI), three plane values and a
 * color swatch. Each change event from Subject goes through OnSimpleColorChanged, which moves to
 * the UI thread, and then to ControlFill, which copies Subject into the widgets inside a
 * ControlUpdate scope. The widget handlers return while UpdatingControl is set; after a real user
 * edit they write to Subject and raise SubjectModified. CogSimpleColorFromPointEditV2 reads the
 * Image pixel under a PointMarker, converts it to Subject's color space and writes all three
 * planes as one change.
 */
namespace Cognex.VisionPro
{
  [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code")]
  [global::System.ComponentModel.DesignTimeVisibleAttribute(true)]
  [global::System.ComponentModel.ToolboxItemAttribute(true)]
  [global::System.Obsolete("This class is obsolete.  Please use CogSimpleColorEditV2 instead.", false)]
  [global::System.Drawing.ToolboxBitmap(typeof(global::Cognex.VisionPro.CogSimpleColorEdit), "Bitmaps.CogToolRegion.bmp")]
  public class CogSimpleColorEdit : Cognex.VisionPro.CogEditControlBase
  {
    /// <summary>
    /// Raised only after a user edit in this control has been written to Subject, not when
    /// ControlFill refreshes the widgets from Subject.
    /// </summary>
    public event global::System.EventHandler SubjectModified;
    
    protected virtual void OnSubjectModified(global::System.EventArgs e)
    {
      if ((SubjectModified != null))
      {
        SubjectModified(this, e);
      }
    }
    
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="1", Justification="Generated code")]
    public CogSimpleColorEdit() : 
        base()
    {
      // The child widgets must exist before the lines below fill the combo box, labels and tool
      // tips.
      InitializeComponent();
      this.mReadOnly = false;
      this.mColorSpaceIsReadOnly = false;
      this.mRecomputePlaneValuesWhenChangingColorSpace = false;
      // The tool tip is created in this container, so Dispose(true) disposes it along with the
      // container.
      this.components = new System.ComponentModel.Container();
      this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
      // initialize internal controls
      cbSpace.Items.Add(CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys.RkSimpleColorSpaceRGB));
      cbSpace.Items.Add(CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys.RkSimpleColorSpaceHSI));
      lblName.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys.RkSimpleColorNameLabel);
      lblSpace.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys.RkSimpleColorSpaceLabel);
      string nlsString = CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys.RkSimpleColorNameTip);
      mToolTip.SetToolTip(this.lblName, nlsString);
      mToolTip.SetToolTip(this.txtName, nlsString);
      
      nlsString = CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys.RkSimpleColorSpaceTip);
      mToolTip.SetToolTip(this.lblSpace, nlsString);
      mToolTip.SetToolTip(this.cbSpace, nlsString);
      
      nlsString = CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys.RkSimpleColorPlane0Tip);
      mToolTip.SetToolTip(this.lblPlane0, nlsString);
      mToolTip.SetToolTip(this.updPlane0, nlsString);
      
      nlsString = CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys.RkSimpleColorPlane1Tip);
      mToolTip.SetToolTip(this.lblPlane1, nlsString);
      mToolTip.SetToolTip(this.updPlane1, nlsString);
      
      nlsString = CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys.RkSimpleColorPlane2Tip);
      mToolTip.SetToolTip(this.lblPlane2, nlsString);
      mToolTip.SetToolTip(this.updPlane2, nlsString);
      
      nlsString = CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys.RkSimpleColorPanelTip);
      mToolTip.SetToolTip(this.pnlColor, nlsString);
      
      // Tool tips and electric indicators start off; the ShowToolTips and ElectricIndicators
      // properties switch them on.
      this.mToolTip.Active = false;
      this.electricProvider.Active = false;
      // Only the space combo and the three plane up-downs are registered with the electric
      // provider, not the name box.
      electricProvider.SetElectric(this.cbSpace, true);
      electricProvider.SetElectric(this.updPlane0, true);
      electricProvider.SetElectric(this.updPlane1, true);
      electricProvider.SetElectric(this.updPlane2, true);
    }
    
    [global::System.ComponentModel.DefaultValue(null)]
    public Cognex.VisionPro.CogSimpleColor Subject
    {
      get
      {
        return (Cognex.VisionPro.CogSimpleColor)(base.GetSubject());
      }
      // Subject is read before and after SetSubject, so the first check unhooks the old color and
      // the second hooks the new one. Without the unhook, the old color would keep refreshing this
      // control.
      set
      {
        if ((null != Subject))
        {
          // ReSharper disable once DelegateSubtraction
          Subject.Changed -= OnSimpleColorChanged;
        }
        base.SetSubject(value);
        if ((null != Subject))
        {
          Subject.Changed += OnSimpleColorChanged;
        }
      }
    }
    
    public bool ShowToolTips
    {
      get
      {
        return mToolTip.Active;
      }
      set
      {
        mToolTip.Active = value;
      }
    }
    
    public bool ElectricIndicators
    {
      get
      {
        return this.electricProvider.Active;
      }
      set
      {
        this.electricProvider.Active = value;
      }
    }
    
    public bool ReadOnly
    {
      get
      {
        return this.mReadOnly;
      }
      set
      {
        // Setting the flag calls ControlFill at once, which swaps the editable widgets for the
        // read-only text boxes placed at the same spots.
        this.mReadOnly = value;
        ControlFill();
      }
    }
    
    public bool ColorSpaceIsReadOnly
    {
      get
      {
        return this.mColorSpaceIsReadOnly;
      }
      set
      {
        this.mColorSpaceIsReadOnly = value;
        ControlFill();
      }
    }
    
    /// <summary>
    /// Only read when the user picks a new space; it decides whether the plane numbers are
    /// converted or just relabeled.
    /// </summary>
    public bool RecomputePlaneValuesWhenChangingColorSpace
    {
      get
      {
        return mRecomputePlaneValuesWhenChangingColorSpace;
      }
      set
      {
        mRecomputePlaneValuesWhenChangingColorSpace = value;
      }
    }
    
    protected override void OnCreateControl()
    {
      base.OnCreateControl();
      // The first fill runs here, once the control exists, and shows the current Subject or the
      // empty, disabled state.
      ControlFill();
    }
    
    protected override void OnSubjectChanged(global::System.EventArgs e)
    {
      base.OnSubjectChanged(e);
      ControlFill();
    }
    
    /// <summary>
    /// Clamps only from above. For example, 300.7 becomes 255.0, while 12.5 and negative values
    /// pass through unchanged.
    /// </summary>
    private double limitPlaneValue(double dArg)
    {
      return (dArg < 255.0) ? dArg : 255.0;
    }
    
    /// <summary>
    /// With the flag off, only the ColorSpace tag changes. RGB (255, 0, 0) switched to HSI keeps
    /// the planes 255, 0, 0, now read as hue, saturation and intensity.
    /// </summary>
    private void cbSpace_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // Skips changes made by ControlFill itself and changes made while no color is bound.
      if ((this.UpdatingControl || (null == Subject)))
      {
        return;
      }
      
      Cognex.VisionPro.CogImageColorSpaceConstants fromSpace;
      Cognex.VisionPro.CogImageColorSpaceConstants toSpace;
      
      fromSpace = Cognex.VisionPro.CogImageColorSpaceConstants.RGB;
      toSpace = Cognex.VisionPro.CogImageColorSpaceConstants.HSI;

      Cognex.VisionPro.CogImageColorSpaceConstants colorSpace = Subject.ColorSpace;
      // Any index other than 0 counts as HSI, matching the item order set in the constructor.
      Cognex.VisionPro.CogImageColorSpaceConstants desiredColorSpace = (cbSpace.SelectedIndex == 0) ? fromSpace : toSpace;
      
#pragma warning disable 618
      // The plane writes and the space change are grouped so that the changed event is raised
      // once, by ResumeAndRaiseChangedEvent, after all of them are done.
      Subject.SuspendChangedEvent();
      if (RecomputePlaneValuesWhenChangingColorSpace)
      {
        // Planes are converted only on a real RGB-to-HSI or HSI-to-RGB switch; choosing the
        // current space again leaves them as they are.
        if (colorSpace == fromSpace && desiredColorSpace == toSpace)
        {
          // The converted planes go through limitPlaneValue because the up-downs accept at most
          // 255.
          Cognex.VisionPro.CogSimpleColor hsi = Cognex.VisionPro.CogImageConvert.GetHSIColor(Subject);
          Subject.Plane0 = limitPlaneValue(hsi.Plane0);
          Subject.Plane1 = limitPlaneValue(hsi.Plane1);
          Subject.Plane2 = limitPlaneValue(hsi.Plane2);
        }
        else if (colorSpace == toSpace && desiredColorSpace == fromSpace)
        {
          Cognex.VisionPro.CogSimpleColor rgb = Cognex.VisionPro.CogImageConvert.GetRGBColor(Subject);
          Subject.Plane0 = limitPlaneValue(rgb.Plane0);
          Subject.Plane1 = limitPlaneValue(rgb.Plane1);
          Subject.Plane2 = limitPlaneValue(rgb.Plane2);
        }
      }
      // The space is set after the planes, still inside the suspended block, so subscribers see
      // the new planes and the new space together.
      Subject.ColorSpace = desiredColorSpace;
      Subject.ResumeAndRaiseChangedEvent();
#pragma warning restore 618
      // Raised after ResumeAndRaiseChangedEvent, which has already refreshed the widgets through
      // OnSimpleColorChanged.
      OnSubjectModified(System.EventArgs.Empty);
    }

    private void updPlane0_ValueChanged(object sender, System.EventArgs e)
    {
      if ((this.UpdatingControl || (null == Subject)))
      {
        return;
      }
      
      // The up-down holds a decimal between 0 and 255, so the value fits the Subject's double
      // plane.
      Subject.Plane0 = (double)(double)this.updPlane0.Value;
      OnSubjectModified(System.EventArgs.Empty);
    }
    
    private void updPlane1_ValueChanged(object sender, System.EventArgs e)
    {
      if ((this.UpdatingControl || (null == Subject)))
      {
        return;
      }
      
      Subject.Plane1 = (double)(double)this.updPlane1.Value;
      OnSubjectModified(System.EventArgs.Empty);
    }
    
    private void updPlane2_ValueChanged(object sender, System.EventArgs e)
    {
      if ((this.UpdatingControl || (null == Subject)))
      {
        return;
      }
      
      Subject.Plane2 = (double)(double)this.updPlane2.Value;
      OnSubjectModified(System.EventArgs.Empty);
    }
    
    /// <summary>
    /// Commits the typed name when focus leaves the box.
    /// </summary>
    private void txtName_Leave(object sender, System.EventArgs e)
    {
      if ((this.UpdatingControl || (null == Subject)))
      {
        return;
      }
      
      // A case-sensitive match means nothing changed, so neither the write nor SubjectModified
      // happens.
      if ((0 == string.Compare(Subject.Name, this.txtName.Text, false)))
      {
        return;
      }
      
      Subject.Name = this.txtName.Text;
      OnSubjectModified(System.EventArgs.Empty);
    }
    
    private void txtName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
      if ((this.UpdatingControl || (null == Subject)))
      {
        return;
      }
      
      char kp = e.KeyChar;
      // Character 10 is line feed and 13 is carriage return; either one commits the name without
      // leaving the box.
      bool onEnterKey = ((((char)10) == kp) || (((char)13) == kp));
      
      if (!onEnterKey)
      {
        return;
      }
      // Unlike txtName_Leave, this writes and raises SubjectModified even when the name is
      // unchanged.
      Subject.Name = this.txtName.Text;
      OnSubjectModified(System.EventArgs.Empty);
    }

    /// <summary>
    /// Enables or disables every child widget except the color swatch.
    /// </summary>
    private void ControlsEnable(bool onOff)
    {
      lblName.Enabled = onOff;

      txtName.Enabled = onOff;
      lblPlane0.Enabled = onOff;

      lblPlane1.Enabled = onOff;

      lblPlane2.Enabled = onOff;

      updPlane0.Enabled = onOff;
      updPlane1.Enabled = onOff;
      updPlane2.Enabled = onOff;
      
      lblSpace.Enabled = onOff;

      cbSpace.Enabled = onOff;

      txtROSpace.Enabled = onOff;

      txtROPlane0.Enabled = onOff;

      txtROPlane1.Enabled = onOff;

      txtROPlane2.Enabled = onOff;
      
      return;
    }
    
    /// <summary>
    /// Copies Subject, or an empty state when none is bound, into every widget, then applies the
    /// ReadOnly and ColorSpaceIsReadOnly visibility rules.
    /// </summary>
    private void ControlFill()
    {
      // All widget writes happen inside this scope; the handlers return while UpdatingControl is
      // set, so refreshing the widgets does not write back into Subject.
      using (ControlUpdate())
      {
        if ((this.Subject != null))
        {
          ControlsEnable(true);
          txtName.Text = Subject.Name;
          // The cast turns the double plane into the decimal the up-down holds, whose range here
          // is 0 to 255.
          updPlane0.Value = (decimal)Subject.Plane0;
          updPlane1.Value = (decimal)Subject.Plane1;
          updPlane2.Value = (decimal)Subject.Plane2;
           
          pnlColor.BackColor = Subject.SystemColorValue;
          
          // The format "0" rounds to a whole number, so 127.6 shows as 128 in the read-only box.
          txtROPlane0.Text = Subject.Plane0.ToString("0");
          txtROPlane1.Text = Subject.Plane1.ToString("0");
          txtROPlane2.Text = Subject.Plane2.ToString("0");
          
          // Any color space other than RGB is shown as HSI.
          if (Subject.ColorSpace == CogImageColorSpaceConstants.RGB)
          {
            cbSpace.SelectedIndex = 0;
            lblPlane0.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys.RkSimpleColorRedLabel);
            lblPlane1.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys.RkSimpleColorGreenLabel);
            lblPlane2.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys.RkSimpleColorBlueLabel);
            txtROSpace.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys.RkSimpleColorSpaceRGB);
            
          }
          else  //HSI
          {
            // Setting the index here does not change Subject, because cbSpace_SelectedIndexChanged
            // returns during the update scope.
            cbSpace.SelectedIndex = 1;
            lblPlane0.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys.RkSimpleColorHueLabel);
            lblPlane1.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys.RkSimpleColorSaturationLabel);
            lblPlane2.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys.RkSimpleColorIntensityLabel);
            txtROSpace.Text =  CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys.RkSimpleColorSpaceHSI);
          }
        }
        else
        {
          ControlsEnable(false);
          txtName.Text = string.Empty;
          // With no color bound, the combo is reset to RGB and the planes to zero, all disabled.
          cbSpace.SelectedIndex = 0;
          updPlane0.Value = (decimal).0;
          updPlane1.Value = (decimal).0;
          updPlane2.Value = (decimal).0;
          pnlColor.BackColor = global::System.Drawing.Color.Transparent;
          lblPlane0.Text = string.Empty;
          lblPlane1.Text = string.Empty;
          lblPlane2.Text = string.Empty;
          txtROSpace.Text = string.Empty;
          txtROPlane0.Text = string.Empty;
          txtROPlane1.Text = string.Empty;
          txtROPlane2.Text = string.Empty;
        }
        
        // Read-only mode hides the combo and up-downs and shows the text boxes at the same
        // positions, so each slot shows exactly one widget.
        if ((true == ReadOnly))
        {
          txtName.ReadOnly = true;
          cbSpace.Visible = false;
          updPlane0.Visible = false;
          updPlane1.Visible = false;
          updPlane2.Visible = false;
          txtROSpace.Visible = true;
          txtROPlane0.Visible = true;
          txtROPlane1.Visible = true;
          txtROPlane2.Visible = true;
        }
        else
        {
          txtName.ReadOnly = false;
          // With ColorSpaceIsReadOnly set, the combo and the read-only space box change places
          // while the plane up-downs stay editable.
          cbSpace.Visible = (ColorSpaceIsReadOnly ? false : true);
          updPlane0.Visible = true;
          updPlane1.Visible = true;
          updPlane2.Visible = true;
          txtROSpace.Visible = (ColorSpaceIsReadOnly ? true : false);
          txtROPlane0.Visible = false;
          txtROPlane1.Visible = false;
          txtROPlane2.Visible = false;
        }
      }
    }
    
    /// <summary>
    /// Handles the bound color's Changed event, which may come from another thread.
    /// </summary>
    private void OnSimpleColorChanged(object sender, Cognex.VisionPro.CogChangedEventArgs e)
    {
      if (this.InvokeRequired)
      {
        // Invoke reruns this handler on the control's thread and waits for it, so ControlFill only
        // touches widgets from that thread.
        this.Invoke(new Cognex.VisionPro.CogChangedEventHandler(OnSimpleColorChanged), new object[] {sender, e});
        return;
      }
      ControlFill();
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    protected override void Dispose(bool disposing)
    {
      // Disposes the container holding the tool tip before the base class tears down the control.
      if ((disposing && (components != null)))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    
    private void InitializeComponent()
    {
      this.lblName = new System.Windows.Forms.Label();
      this.txtName = new System.Windows.Forms.TextBox();
      this.lblSpace = new System.Windows.Forms.Label();
      this.cbSpace = new System.Windows.Forms.ComboBox();
      this.lblPlane0 = new System.Windows.Forms.Label();
      this.lblPlane1 = new System.Windows.Forms.Label();
      this.lblPlane2 = new System.Windows.Forms.Label();
      this.updPlane0 = new System.Windows.Forms.NumericUpDown();
      this.updPlane1 = new System.Windows.Forms.NumericUpDown();
      this.updPlane2 = new System.Windows.Forms.NumericUpDown();
      this.pnlColor = new System.Windows.Forms.Panel();
      this.txtROSpace = new System.Windows.Forms.TextBox();
      this.txtROPlane0 = new System.Windows.Forms.TextBox();
      this.txtROPlane1 = new System.Windows.Forms.TextBox();
      this.txtROPlane2 = new System.Windows.Forms.TextBox();
      ((System.ComponentModel.ISupportInitialize)(this.updPlane0)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.updPlane1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.updPlane2)).BeginInit();
      this.SuspendLayout();
      //
      //lblName
      //
      this.lblName.AutoSize = true;
      this.lblName.Location = new System.Drawing.Point(6, 19);
      this.lblName.Name = "lblName";
      this.lblName.Size = new System.Drawing.Size(38, 13);
      this.lblName.TabIndex = 0;
      this.lblName.Text = "Name:";
      //
      //txtName
      //
      this.txtName.Location = new System.Drawing.Point(52, 15);
      this.txtName.Name = "txtName";
      this.txtName.Size = new System.Drawing.Size(105, 20);
      this.txtName.TabIndex = 1;
      this.txtName.Leave += new System.EventHandler(this.txtName_Leave);
      this.txtName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtName_KeyPress);
      //
      //lblSpace
      //
      this.lblSpace.AutoSize = true;
      this.lblSpace.Location = new System.Drawing.Point(6, 46);
      this.lblSpace.Name = "lblSpace";
      this.lblSpace.Size = new System.Drawing.Size(41, 13);
      this.lblSpace.TabIndex = 2;
      this.lblSpace.Text = "Space:";
      //
      //cbSpace
      //
      this.cbSpace.FormattingEnabled = true;
      this.cbSpace.Location = new System.Drawing.Point(62, 43);
      this.cbSpace.Name = "cbSpace";
      this.cbSpace.Size = new System.Drawing.Size(50, 21);
      this.cbSpace.TabIndex = 3;
      this.cbSpace.SelectedIndexChanged += new System.EventHandler(this.cbSpace_SelectedIndexChanged);
      //
      //lblPlane0
      //
      this.lblPlane0.AutoSize = true;
      this.lblPlane0.Location = new System.Drawing.Point(6, 85);
      this.lblPlane0.Name = "lblPlane0";
      this.lblPlane0.Size = new System.Drawing.Size(23, 13);
      this.lblPlane0.TabIndex = 4;
      this.lblPlane0.Text = "P0:";
      //
      //lblPlane1
      //
      this.lblPlane1.AutoSize = true;
      this.lblPlane1.Location = new System.Drawing.Point(6, 106);
      this.lblPlane1.Name = "lblPlane1";
      this.lblPlane1.Size = new System.Drawing.Size(23, 13);
      this.lblPlane1.TabIndex = 5;
      this.lblPlane1.Text = "P1:";
      //
      //lblPlane2
      //
      this.lblPlane2.AutoSize = true;
      this.lblPlane2.Location = new System.Drawing.Point(6, 127);
      this.lblPlane2.Name = "lblPlane2";
      this.lblPlane2.Size = new System.Drawing.Size(23, 13);
      this.lblPlane2.TabIndex = 6;
      this.lblPlane2.Text = "P2:";
      //
      //updPlane0
      //
      this.updPlane0.Location = new System.Drawing.Point(48, 83);
      this.updPlane0.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
      this.updPlane0.Name = "updPlane0";
      this.updPlane0.Size = new System.Drawing.Size(50, 20);
      this.updPlane0.TabIndex = 7;
      this.updPlane0.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.updPlane0.ValueChanged += new System.EventHandler(this.updPlane0_ValueChanged);
      //
      //updPlane1
      //
      this.updPlane1.Location = new System.Drawing.Point(48, 104);
      this.updPlane1.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
      this.updPlane1.Name = "updPlane1";
      this.updPlane1.Size = new System.Drawing.Size(50, 20);
      this.updPlane1.TabIndex = 8;
      this.updPlane1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.updPlane1.ValueChanged += new System.EventHandler(this.updPlane1_ValueChanged);
      //
      //updPlane2
      //
      this.updPlane2.Location = new System.Drawing.Point(48, 125);
      this.updPlane2.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
      this.updPlane2.Name = "updPlane2";
      this.updPlane2.Size = new System.Drawing.Size(50, 20);
      this.updPlane2.TabIndex = 9;
      this.updPlane2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.updPlane2.ValueChanged += new System.EventHandler(this.updPlane2_ValueChanged);
      //
      //pnlColor
      //
      this.pnlColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.pnlColor.Location = new System.Drawing.Point(107, 83);
      this.pnlColor.Name = "pnlColor";
      this.pnlColor.Size = new System.Drawing.Size(50, 60);
      this.pnlColor.TabIndex = 10;
      //
      //txtROSpace
      //
      this.txtROSpace.Location = new System.Drawing.Point(62, 43);
      this.txtROSpace.Name = "txtROSpace";
      this.txtROSpace.ReadOnly = true;
      this.txtROSpace.Size = new System.Drawing.Size(50, 20);
      this.txtROSpace.TabIndex = 11;
      //
      //txtROPlane0
      //
      this.txtROPlane0.Location = new System.Drawing.Point(48, 83);
      this.txtROPlane0.Name = "txtROPlane0";
      this.txtROPlane0.ReadOnly = true;
      this.txtROPlane0.Size = new System.Drawing.Size(50, 20);
      this.txtROPlane0.TabIndex = 12;
      this.txtROPlane0.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      //
      //txtROPlane1
      //
      this.txtROPlane1.Location = new System.Drawing.Point(48, 104);
      this.txtROPlane1.Name = "txtROPlane1";
      this.txtROPlane1.ReadOnly = true;
      this.txtROPlane1.Size = new System.Drawing.Size(50, 20);
      this.txtROPlane1.TabIndex = 13;
      this.txtROPlane1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      //
      //txtROPlane2
      //
      this.txtROPlane2.Location = new System.Drawing.Point(48, 125);
      this.txtROPlane2.Name = "txtROPlane2";
      this.txtROPlane2.ReadOnly = true;
      this.txtROPlane2.Size = new System.Drawing.Size(50, 20);
      this.txtROPlane2.TabIndex = 14;
      this.txtROPlane2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      //
      //CogSimpleColorEdit
      //
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add(this.txtROPlane2);
      this.Controls.Add(this.txtROPlane1);
      this.Controls.Add(this.txtROPlane0);
      this.Controls.Add(this.txtROSpace);
      this.Controls.Add(this.pnlColor);
      this.Controls.Add(this.updPlane2);
      this.Controls.Add(this.updPlane1);
      this.Controls.Add(this.updPlane0);
      this.Controls.Add(this.lblPlane2);
      this.Controls.Add(this.lblPlane1);
      this.Controls.Add(this.lblPlane0);
      this.Controls.Add(this.cbSpace);
      this.Controls.Add(this.lblSpace);
      this.Controls.Add(this.txtName);
      this.Controls.Add(this.lblName);
      this.Name = "CogSimpleColorEdit";
      this.Size = new System.Drawing.Size(170, 160);
      ((System.ComponentModel.ISupportInitialize)(this.updPlane0)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.updPlane1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.updPlane2)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    
    /// <summary>
    /// Created in the components container; its Active flag is the ShowToolTips property.
    /// </summary>
    private global::System.Windows.Forms.ToolTip mToolTip;
    
    private bool mRecomputePlaneValuesWhenChangingColorSpace;
    
    private bool mReadOnly;

    private bool mColorSpaceIsReadOnly;

    /// <summary>
    /// Created after InitializeComponent in the constructor and disposed in Dispose.
    /// </summary>
    private global::System.ComponentModel.IContainer components;
    
    private global::System.Windows.Forms.Label lblName;
    
    private global::System.Windows.Forms.TextBox txtName;
    
    private global::System.Windows.Forms.Label lblSpace;
    
    private global::System.Windows.Forms.ComboBox cbSpace;
    
    private global::System.Windows.Forms.Label lblPlane0;
    
    private global::System.Windows.Forms.Label lblPlane1;
    
    private global::System.Windows.Forms.Label lblPlane2;
    
    private global::System.Windows.Forms.NumericUpDown updPlane0;
    
    private global::System.Windows.Forms.NumericUpDown updPlane1;
    
    private global::System.Windows.Forms.NumericUpDown updPlane2;
    
    private global::System.Windows.Forms.Panel pnlColor;
    
    /// <summary>
    /// Occupies the same location as cbSpace; ControlFill decides which one is visible.
    /// </summary>
    private global::System.Windows.Forms.TextBox txtROSpace;
    
    /// <summary>
    /// This box and the two below share locations with the three plane up-downs and show the values
    /// rounded to whole numbers when those are hidden.
    /// </summary>
    private global::System.Windows.Forms.TextBox txtROPlane0;
    
    private global::System.Windows.Forms.TextBox txtROPlane1;
    
    private global::System.Windows.Forms.TextBox txtROPlane2;
  }
}
namespace Cognex.VisionPro
{
  /// <summary>
  /// Extends CogSimpleColorEditV2 so the bound color can be set from the pixel under a point marker
  /// on a 24-bit planar color image.
  /// </summary>
  [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code")]
  [global::System.ComponentModel.ToolboxItemAttribute(true)]
  [global::System.Drawing.ToolboxBitmap(typeof(global::Cognex.VisionPro.CogSimpleColorFromPointEditV2), "Bitmaps.CogPointMarkerEditV2.bmp")]
  public class CogSimpleColorFromPointEditV2 : Cognex.VisionPro.CogSimpleColorEditV2
  {
    
    public CogSimpleColorFromPointEditV2() : 
        this(false, false)
    {
    }
    
    /// <summary>
    /// The base always gets false for subjectInUse; the caller's value is assigned to SubjectInUse
    /// after the base constructor has run.
    /// </summary>
    public CogSimpleColorFromPointEditV2(bool subjectInUse, bool enableDelegateQueuing) : 
        base(false, enableDelegateQueuing)
    {
      SubjectInUse = subjectInUse;
    }
    
    /// <summary>
    /// Only stored. Setting the image does not resample, and the next marker change or
    /// InputViaPointMarker call reads from it.
    /// </summary>
    public Cognex.VisionPro.CogImage24PlanarColor Image
    {
      get
      {
        return mImage;
      }
      set
      {
        mImage = value;
        return;
      }
    }
    
    /// <summary>
    /// Moves the Changed subscription from the old marker to the new one, so only the current
    /// marker triggers sampling.
    /// </summary>
    public Cognex.VisionPro.CogPointMarker PointMarker
    {
      get
      {
        return mPointMarker;
      }
      set
      {
        if ((mPointMarker != null))
        {
          // ReSharper disable once DelegateSubtraction
          mPointMarker.Changed -= mPointMarker_Changed;
        }
        mPointMarker = value;
        if ((mPointMarker != null))
        {
          mPointMarker.Changed += mPointMarker_Changed;
        }
      }
    }
    
    /// <summary>
    /// Samples the pixel under the current marker on demand; it does nothing if the marker, Subject
    /// or Image is null.
    /// </summary>
    public void InputViaPointMarker()
    {
      InputViaPointMarker(mPointMarker);
    }
    
    /// <summary>
    /// Resamples on every marker change, after moving to the control's thread when the event comes
    /// from another thread.
    /// </summary>
    private void mPointMarker_Changed(object sender, Cognex.VisionPro.CogChangedEventArgs e)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new Cognex.VisionPro.CogChangedEventHandler(mPointMarker_Changed), new object[] {sender, e});
        return;
      }
      // Duplicates the null checks in InputViaPointMarker, so a marker change does nothing until
      // both a color and an image are bound.
      if (((null == Subject) || (null == mImage)))
      {
        return;
      }
      InputViaPointMarker(mPointMarker);
    }
    
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code")]
    private void InputViaPointMarker(Cognex.VisionPro.CogPointMarker ptMarker)
    {
      if (((null == ptMarker) || (null == Subject) || (null == mImage)))
      {
        return;
      }
      
      var spaceName = ptMarker.SelectedSpaceName;
      var x = ptMarker.X;
      var y = ptMarker.Y;
      
      Cognex.VisionPro.ICogTransform2D t = null;
      
      try
      {
        // Gets the transform between the marker's selected space and "#"; an unknown space name
        // throws, and that case ends the sampling.
        t = mImage.GetTransform("#", spaceName);
      }
      catch
      {
        return;
      }
      
      double newX;
      double newY;
      
      t.MapPoint(x, y, out newX, out newY);
      
      // The casts truncate toward zero, so 12.9 becomes column 12 and -0.4 becomes column 0.
      int col = (int)newX;
      int row = (int)newY;
      
      // Range(0, Width) holds 0 through Width - 1, so with a width of 640, column 640 is rejected.
      var rng = System.Linq.Enumerable.Range(0, mImage.Width);
      if (!System.Linq.Enumerable.Contains(rng, col))
      {
        return;
      }

      rng = global::System.Linq.Enumerable.Range(0, mImage.Height);
      if (!System.Linq.Enumerable.Contains(rng, row))
      {
        return;
      }
      
      byte plane0;
      byte plane1;
      byte plane2;
      try
      {
        // Any error while reading the pixel ends the sampling without touching Subject.
        mImage.GetPixel(col, row, out plane0, out plane1, out plane2);
      }
      catch
      {
        return;
      }

      double destPlane0 = plane0;
      double destPlane1 = plane1;
      double destPlane2 = plane2;

      // Conversion is needed only when the image's space and Subject's space differ; if they
      // match, the raw bytes are used as they are.
      Cognex.VisionPro.CogImageColorSpaceConstants imgColorSpace = mImage.ColorSpace;
      Cognex.VisionPro.CogImageColorSpaceConstants colorSpace = Subject.ColorSpace;
      
      if ((imgColorSpace == Cognex.VisionPro.CogImageColorSpaceConstants.HSI) && (colorSpace == Cognex.VisionPro.CogImageColorSpaceConstants.RGB))
      {
        Cognex.VisionPro.CogSimpleColor c = Cognex.VisionPro.CogImageConvert.GetRGBColor(new Cognex.VisionPro.CogSimpleColor(Cognex.VisionPro.CogImageColorSpaceConstants.HSI, destPlane0, destPlane1, destPlane2));
        destPlane0 = c.Plane0;
        destPlane1 = c.Plane1;
        destPlane2 = c.Plane2;
      }
      else if ((imgColorSpace == Cognex.VisionPro.CogImageColorSpaceConstants.RGB) && (colorSpace == Cognex.VisionPro.CogImageColorSpaceConstants.HSI))
      {
        // The RGB bytes are wrapped in a temporary RGB color so they can be converted to HSI
        // planes.
        Cognex.VisionPro.CogSimpleColor c = Cognex.VisionPro.CogImageConvert.GetHSIColor(new Cognex.VisionPro.CogSimpleColor(Cognex.VisionPro.CogImageColorSpaceConstants.RGB, destPlane0, destPlane1, destPlane2));
        destPlane0 = c.Plane0;
        destPlane1 = c.Plane1;
        destPlane2 = c.Plane2;
      }
      
      // All three planes are written while the changed event is suspended; the one event raised at
      // the end refreshes the editor once.
      Subject.SuspendChangedEvent();
      Subject.Plane0 = destPlane0;
      Subject.Plane1 = destPlane1;
      Subject.Plane2 = destPlane2;
      
      Subject.ResumeAndRaiseChangedEvent();
    } //InputViaPointMarker
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    protected override void Dispose(bool disposing)
    {
      if ((disposing && (components != null)))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    /// <summary>
    /// Only sets the control's name, size and font-based autoscaling.
    /// </summary>
    private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // CogSimpleColorFromPointEditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CogSimpleColorFromPointEditV2";
            this.Size = new System.Drawing.Size(170, 160);
            this.ResumeLayout(false);
        }
    
    /// <summary>
    /// The sampled image. It must be set before marker changes or InputViaPointMarker can update
    /// Subject.
    /// </summary>
    private Cognex.VisionPro.CogImage24PlanarColor mImage;
    
    /// <summary>
    /// The marker whose Changed event this control is hooked to while it is assigned.
    /// </summary>
    private Cognex.VisionPro.CogPointMarker mPointMarker;
    
    private global::System.ComponentModel.IContainer components;
  }
}
