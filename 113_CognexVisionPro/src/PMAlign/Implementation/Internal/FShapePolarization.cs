/*
 * A modal dialog that edits the settings of a CogShapePolarize operator and, on OK, runs that
 * operator on each shape model against a training image. The operator, the model collection and
 * the image are held in fields set through the properties. Setting the image or the operator calls
 * UpdateReferences, which rebinds the editing controls and sets which radio buttons and OK are
 * enabled. When polarization runs, every result is passed to Change with its source model, and
 * ShapesPolarized fires once after the loop. The form closes on OK whether or not polarization
 * ran.
 */
namespace Cognex.VisionPro.PMAlign.Implementation.Internal
{
  using System;
  using System.Drawing;
  using System.ComponentModel;
  using System.Windows.Forms;
  using Cognex.VisionPro;
  using Cognex.VisionPro.Implementation.Internal;

  public class FShapePolarization : System.Windows.Forms.Form
  {
    /// <summary>
    /// Unlike the other two inputs, setting this does not refresh the controls. The collection is
    /// only read when OK is clicked.
    /// </summary>
    public ICogShapeModelCollection ShapeModels
    {
      get
      {
        return mShapeModels;
      }
      set
      {
        mShapeModels = value;
        return;
      }
    }

    public ICogImage TrainingImage
    {
      get
      {
        return mTrainingImage;
      }
      set
      {
        mTrainingImage = value;
        UpdateReferences();

        return;
      }
    }

    /// <summary>
    /// A null operator leaves the controls without a subject and disables the radio buttons and OK,
    /// so the dialog cannot run.
    /// </summary>
    public CogShapePolarize PolarizeOperator
    {
      get
      {
        return mPolarizeOperator;
      }
      set
      {
        mPolarizeOperator = value;
        UpdateReferences();

        return;
      }
    }

    // Property whose setting will result in whether or not the tool tips for the
    // probe setting props are shown.
    public bool ShowToolTips
    {
      set
      {
        bool visible = value;

        // Write-only. It covers the three number boxes and the combo box, but not the radio
        // buttons.
        numConstrastingOffset.ShowToolTips = visible;
        numContrastThreshold.ShowToolTips = visible;
        numMinimumPolarityPerimeter.ShowToolTips = visible;

        cboCombineMode.ShowToolTips = visible;
        return;
      }
    }

    /// <summary>
    /// Receives the model as it was before polarization and the model that Execute returned for it.
    /// </summary>
    public delegate void ChangeDelegate(ICogShapeModel oldShapeModel, ICogShapeModel newShapeModel);
    public delegate void ShapesPolarizedDelegate();
    public delegate void UnloadingDelegate();

    public event ChangeDelegate Change;
    public event ShapesPolarizedDelegate ShapesPolarized;
    public event UnloadingDelegate Unloading;

    /// <summary>
    /// Controls must exist before InitializeCognexControls sets their paths. The localized captions
    /// then replace the tilde-marked placeholder texts set by the designer code.
    /// </summary>
    public FShapePolarization()
    {
      InitializeComponent();
      InitializeCognexControls();
      LoadLocalizedControlCaptions();
    }

    // This method is responsible for loading the localized captions of all controls.
    private void LoadLocalizedControlCaptions()
    {
      this.Text = CogPMAlignEditV2.LocalizeString("RkFShapePolarizationTitle");
      this.gbProbeSettings.Text = CogPMAlignEditV2.LocalizeString("RkFShapePolarizationgbProbeSettings");
      this.lblContrastThreshold.Text = CogPMAlignEditV2.LocalizeString("RkFShapePolarizationlblContrastThreshold");
      this.gbPolarityConsolidation.Text = CogPMAlignEditV2.LocalizeString("RkFShapePolarizationgbPolarityConsolidation");
      this.rbMaintainShape.Text = CogPMAlignEditV2.LocalizeString("RkFShapePolarizationrbMaintainShape");
      this.rbAllowBreaks.Text = CogPMAlignEditV2.LocalizeString("RkFShapePolarizationrbAllowBreaks");
      this.lblMinimumPolarityPerimeter.Text = CogPMAlignEditV2.LocalizeString("RkFShapePolarizationlblMinimumPolarityPerimeter");
      this.lblCombineMode.Text = CogPMAlignEditV2.LocalizeString("RkFShapePolarizationlblCombineMode");
      this.btnOK.Text = CogPMAlignEditV2.LocalizeString("RkFShapePolarizationbtnOK");
      this.btnCancel.Text = CogPMAlignEditV2.LocalizeString("RkFShapePolarizationbtnCancel");
      this.lblConstrastingOffset.Text = CogPMAlignEditV2.LocalizeString("RkFShapePolarizationlblConstrastingOffset");
      return;
    }


    // Local methods
    // ----------------
    private void InitializeCognexControls()
    {
      numConstrastingOffset.Path = "ProbeOffsetInPixels";
      numContrastThreshold.Path = "ContrastThreshold";
      numMinimumPolarityPerimeter.Path = "MinPolarityPerimeter";
      // Only this radio button is subscribed. Its CheckedChanged also fires when it is unchecked,
      // so choosing either option reaches the handler.
      rbMaintainShape.CheckedChanged += new EventHandler(rbMaintainShape_CheckedChanged);

      // The operator is still null here, so the handler returns early and only the radio state
      // changes.
      rbMaintainShape.Checked = true;

      cboCombineMode.Path = "CombineMode";
      // The combo is filled before UpdateReferences assigns its Subject.
      UpdateComboBoxes();

      UpdateReferences();

      return;
    }

    private void rbMaintainShape_CheckedChanged(object sender, EventArgs e)
    {
      // Needed because the handler fires from the constructor and from UpdateReferences while no
      // operator is set.
      if (mPolarizeOperator == null)
        return;

      // The minimum perimeter can only be edited while breaks are allowed. MaintainShapeIntegrity
      // is written at once, so Cancel does not undo it.
      if(rbMaintainShape.Checked)
      {
        mPolarizeOperator.MaintainShapeIntegrity = true;
        numMinimumPolarityPerimeter.Enabled = false;
      }
      else
      {
        mPolarizeOperator.MaintainShapeIntegrity = false;
        numMinimumPolarityPerimeter.Enabled = true;
      }

      return;
    }

    private void UpdateReferences()
    {
      numConstrastingOffset.Subject = mPolarizeOperator;
      numContrastThreshold.Subject = mPolarizeOperator;
      numMinimumPolarityPerimeter.Subject = mPolarizeOperator;

      cboCombineMode.Subject = mPolarizeOperator;

      if(mPolarizeOperator == null)
      {
        rbMaintainShape.Checked = true;
        rbAllowBreaks.Checked = false;
        rbMaintainShape.Enabled = false;
        rbAllowBreaks.Enabled = false;
      }
      else
      {
        rbMaintainShape.Enabled = true;
        rbAllowBreaks.Enabled = true;

        // Changing Checked here fires rbMaintainShape_CheckedChanged, which writes the same value
        // back to the operator.
        rbMaintainShape.Checked = mPolarizeOperator.MaintainShapeIntegrity;
        rbAllowBreaks.Checked = !rbMaintainShape.Checked;
      }

      // The enabled state is worked out again here because the handler returns early when the
      // operator is null.
      if(mPolarizeOperator != null && rbAllowBreaks.Checked)
        numMinimumPolarityPerimeter.Enabled = true;
      else
        numMinimumPolarityPerimeter.Enabled = false;

      if (mPolarizeOperator == null)
        btnOK.Enabled =false;
      else
        btnOK.Enabled = true;

      return;
    }

    private void UpdateComboBoxes()
    {
      // Keeps the current selection across refilling. The -1 seen on the first call becomes 0,
      // which selects IgnoreOriginal.
      int origCombineModeSelIndex = cboCombineMode.SelectedIndex;
      if(origCombineModeSelIndex == -1) origCombineModeSelIndex = 0;
      cboCombineMode.Items.Clear();

      // Combine Mode combo box
      cboCombineMode.AddItems(CogPMAlignEditV2.LocalizeString("RkCogShapePolarizeCombineModeConstantsIgnoreOriginal"), (int)CogShapePolarizeCombineModeConstants.IgnoreOriginal);
      // Each item pairs localized text with the enum's integer value. The order of these calls
      // fixes which index maps to which mode.
      cboCombineMode.AddItems(CogPMAlignEditV2.LocalizeString("RkCogShapePolarizeCombineModeConstantsOriginalPrecedence"), (int)CogShapePolarizeCombineModeConstants.OriginalPrecedence);
      cboCombineMode.AddItems(CogPMAlignEditV2.LocalizeString("RkCogShapePolarizeCombineModeConstantsImagePrecedence"), (int)CogShapePolarizeCombineModeConstants.ImagePrecedence);
      cboCombineMode.AddItems(CogPMAlignEditV2.LocalizeString("RkCogShapePolarizeCombineModeConstantsSetUndefined"), (int)CogShapePolarizeCombineModeConstants.SetUndefined);

      cboCombineMode.SelectedIndex = origCombineModeSelIndex;

      return;
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      this.Close();
      return;
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      // If any input is missing or the collection is empty, nothing runs and the dialog just
      // closes.
      if(mShapeModels != null && mShapeModels.Count > 0 && mTrainingImage != null && mPolarizeOperator != null)
      {
        // A unit-length segment along x in pixel space "#". Mapped through the image's linear
        // transform, its length gives the size of one pixel in that space. For example, a
        // transform that scales by 2 gives length 2, and a pure rotation gives length 1.
        CogLineSegment sl = new CogLineSegment();
        sl.SelectedSpaceName = "#";
        sl.SetStartLengthRotation(0, 0, 1, CogMisc.DegToRad(0));

        // See if the training image's selected space is linearly equivalent to pixel coordinates.
        CogTransform2DLinear outXform = null;
        ICogTransform2D tmpXform = mTrainingImage.GetTransform(mTrainingImage.SelectedSpaceName, "#");
        // With a nonlinear transform, outXform stays null, so polarization is skipped without any
        // message.
        if(tmpXform.Linear)
        {
          outXform = CogConvertXform.MakeCogTransform2DLinear(tmpXform);
        }

        // Continue if there's a valid linear xform...
        if(outXform != null)
        {
          double mapResolution = sl.MapLinear(outXform, CogCopyShapeConstants.All).Length;

          // Set before the loop so that every Execute call uses the same resolution.
          mPolarizeOperator.ProbeResolution = mapResolution;

          // An exception stops the remaining models. Change events already raised are not rolled
          // back, and ShapesPolarized is not raised.
          try
          {
            // Perform the polarization.
            foreach(ICogShapeModel cogShapeModel in mShapeModels)
            {
              // The result is not written back into mShapeModels here. Replacing the model is left
              // to whoever handles Change.
              ICogShapeModel cogPolarizedShapeModel = mPolarizeOperator.Execute(mTrainingImage, cogShapeModel);

              if(Change != null)
                Change(cogShapeModel, cogPolarizedShapeModel);
            }

            if(ShapesPolarized != null)
              ShapesPolarized();
          }
          catch(Exception ex)
          {
            MessageBox.Show(ex.Message);
          }
        }
      }

      this.Close();
      return;
    }


    // Clean up any resources being used.
    protected override void Dispose(bool disposing)
    {
      // Disposes the designer container only on explicit disposal, not during finalization.
      if(disposing)
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }



    #region Windows Form Designer generated code
    /// <summary>
    /// Placeholder texts set here are overwritten by LoadLocalizedControlCaptions, which runs after
    /// this method.
    /// </summary>
    private void InitializeComponent()
    {
      this.gbProbeSettings = new System.Windows.Forms.GroupBox();
      this.gbPolarityConsolidation = new System.Windows.Forms.GroupBox();
      this.lblCombineMode = new System.Windows.Forms.Label();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.lblConstrastingOffset = new System.Windows.Forms.Label();
      this.lblContrastThreshold = new System.Windows.Forms.Label();
      this.lblMinimumPolarityPerimeter = new System.Windows.Forms.Label();
      this.cboCombineMode = new Cognex.VisionPro.CogComboBox();
      this.numMinimumPolarityPerimeter = new Cognex.VisionPro.CogNumberBox();
      this.rbAllowBreaks = new System.Windows.Forms.RadioButton();
      this.rbMaintainShape = new System.Windows.Forms.RadioButton();
      this.numContrastThreshold = new Cognex.VisionPro.CogNumberBox();
      this.numConstrastingOffset = new Cognex.VisionPro.CogNumberBox();
      this.gbProbeSettings.SuspendLayout();
      this.gbPolarityConsolidation.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numMinimumPolarityPerimeter)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numContrastThreshold)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numConstrastingOffset)).BeginInit();
      this.SuspendLayout();
      // 
      // gbProbeSettings
      // 
      this.gbProbeSettings.Controls.Add(this.lblContrastThreshold);
      this.gbProbeSettings.Controls.Add(this.lblConstrastingOffset);
      this.gbProbeSettings.Controls.Add(this.numContrastThreshold);
      this.gbProbeSettings.Controls.Add(this.numConstrastingOffset);
      this.gbProbeSettings.Location = new System.Drawing.Point(13, 13);
      this.gbProbeSettings.Name = "gbProbeSettings";
      this.gbProbeSettings.Size = new System.Drawing.Size(316, 81);
      this.gbProbeSettings.TabIndex = 0;
      this.gbProbeSettings.TabStop = false;
      this.gbProbeSettings.Text = "~ProbeSettings~";
      // 
      // gbPolarityConsolidation
      // 
      this.gbPolarityConsolidation.Controls.Add(this.lblMinimumPolarityPerimeter);
      this.gbPolarityConsolidation.Controls.Add(this.numMinimumPolarityPerimeter);
      this.gbPolarityConsolidation.Controls.Add(this.rbAllowBreaks);
      this.gbPolarityConsolidation.Controls.Add(this.rbMaintainShape);
      this.gbPolarityConsolidation.Location = new System.Drawing.Point(13, 100);
      this.gbPolarityConsolidation.Name = "gbPolarityConsolidation";
      this.gbPolarityConsolidation.Size = new System.Drawing.Size(316, 110);
      this.gbPolarityConsolidation.TabIndex = 1;
      this.gbPolarityConsolidation.TabStop = false;
      this.gbPolarityConsolidation.Text = "~PolarityConsolidation~";
      // 
      // lblCombineMode
      // 
      this.lblCombineMode.AutoSize = true;
      this.lblCombineMode.Location = new System.Drawing.Point(13, 218);
      this.lblCombineMode.Name = "lblCombineMode";
      this.lblCombineMode.Size = new System.Drawing.Size(89, 13);
      this.lblCombineMode.TabIndex = 3;
      this.lblCombineMode.Text = "~CombineMode~";
      // 
      // btnOK
      // 
      this.btnOK.Location = new System.Drawing.Point(76, 267);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(91, 23);
      this.btnOK.TabIndex = 4;
      this.btnOK.Text = "~OK~";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.Location = new System.Drawing.Point(173, 267);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(91, 23);
      this.btnCancel.TabIndex = 5;
      this.btnCancel.Text = "~Cancel~";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // lblConstrastingOffset
      // 
      this.lblConstrastingOffset.Location = new System.Drawing.Point(15, 21);
      this.lblConstrastingOffset.Name = "lblConstrastingOffset";
      this.lblConstrastingOffset.Size = new System.Drawing.Size(209, 23);
      this.lblConstrastingOffset.TabIndex = 3;
      this.lblConstrastingOffset.Text = "~Offset in Pixels:~";
      // 
      // lblContrastThreshold
      // 
      this.lblContrastThreshold.Location = new System.Drawing.Point(15, 48);
      this.lblContrastThreshold.Name = "lblContrastThreshold";
      this.lblContrastThreshold.Size = new System.Drawing.Size(209, 23);
      this.lblContrastThreshold.TabIndex = 4;
      this.lblContrastThreshold.Text = "~Contrast Threshold:~";
      // 
      // lblMinimumPolarityPerimeter
      // 
      this.lblMinimumPolarityPerimeter.Location = new System.Drawing.Point(37, 79);
      this.lblMinimumPolarityPerimeter.Name = "lblMinimumPolarityPerimeter";
      this.lblMinimumPolarityPerimeter.Size = new System.Drawing.Size(187, 23);
      this.lblMinimumPolarityPerimeter.TabIndex = 3;
      this.lblMinimumPolarityPerimeter.Text = "~Minimum Perimeter:~";
      // 
      // cboCombineMode
      // 
      this.cboCombineMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboCombineMode.Electric = false;
      this.cboCombineMode.FormattingEnabled = true;
      this.cboCombineMode.Location = new System.Drawing.Point(12, 234);
      this.cboCombineMode.Name = "cboCombineMode";
      this.cboCombineMode.Path = null;
      this.cboCombineMode.ShowToolTips = false;
      this.cboCombineMode.Size = new System.Drawing.Size(317, 21);
      this.cboCombineMode.Subject = null;
      this.cboCombineMode.TabIndex = 2;
      this.cboCombineMode.ToolTipText = null;
      // 
      // numMinimumPolarityPerimeter
      // 
      this.numMinimumPolarityPerimeter.Electric = false;
      this.numMinimumPolarityPerimeter.Location = new System.Drawing.Point(230, 77);
      this.numMinimumPolarityPerimeter.Maximum = new decimal(new int[] {
        999999,
        0,
        0,
        0});
      this.numMinimumPolarityPerimeter.Name = "numMinimumPolarityPerimeter";
      this.numMinimumPolarityPerimeter.Path = null;
      this.numMinimumPolarityPerimeter.ShowToolTips = true;
      this.numMinimumPolarityPerimeter.Size = new System.Drawing.Size(80, 20);
      this.numMinimumPolarityPerimeter.Subject = null;
      this.numMinimumPolarityPerimeter.TabIndex = 2;
      this.numMinimumPolarityPerimeter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.numMinimumPolarityPerimeter.ToolTipText = "~The minimum length a constant-polarity section of the shape must have in order t" +
    "o be preserved.";
      this.numMinimumPolarityPerimeter.UseAngleUnit = false;
      this.numMinimumPolarityPerimeter.Value = new decimal(new int[] {
        1,
        0,
        0,
        0});
      // 
      // rbAllowBreaks
      // 
      this.rbAllowBreaks.Location = new System.Drawing.Point(18, 51);
      this.rbAllowBreaks.Name = "rbAllowBreaks";
      this.rbAllowBreaks.Size = new System.Drawing.Size(292, 24);
      this.rbAllowBreaks.TabIndex = 1;
      this.rbAllowBreaks.TabStop = true;
      this.rbAllowBreaks.Text = "~Allow Breaks~";
      this.rbAllowBreaks.UseVisualStyleBackColor = true;
      // 
      // rbMaintainShape
      // 
      this.rbMaintainShape.Location = new System.Drawing.Point(18, 20);
      this.rbMaintainShape.Name = "rbMaintainShape";
      this.rbMaintainShape.Size = new System.Drawing.Size(292, 24);
      this.rbMaintainShape.TabIndex = 0;
      this.rbMaintainShape.TabStop = true;
      this.rbMaintainShape.Text = "~Maintain Shape Integrity~";
      this.rbMaintainShape.UseVisualStyleBackColor = true;
      // 
      // numContrastThreshold
      // 
      this.numContrastThreshold.Electric = false;
      this.numContrastThreshold.Location = new System.Drawing.Point(230, 46);
      this.numContrastThreshold.Maximum = new decimal(new int[] {
        999999,
        0,
        0,
        0});
      this.numContrastThreshold.Name = "numContrastThreshold";
      this.numContrastThreshold.Path = null;
      this.numContrastThreshold.ShowToolTips = true;
      this.numContrastThreshold.Size = new System.Drawing.Size(80, 20);
      this.numContrastThreshold.Subject = null;
      this.numContrastThreshold.TabIndex = 2;
      this.numContrastThreshold.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.numContrastThreshold.ToolTipText = "~The minimum absolute contrast difference between a polarity sample point\'s probe" +
    "s that is required to make a polarity determination.";
      this.numContrastThreshold.UseAngleUnit = false;
      this.numContrastThreshold.Value = new decimal(new int[] {
        1,
        0,
        0,
        0});
      // 
      // numConstrastingOffset
      // 
      this.numConstrastingOffset.Electric = false;
      this.numConstrastingOffset.Location = new System.Drawing.Point(230, 19);
      this.numConstrastingOffset.Maximum = new decimal(new int[] {
        999999,
        0,
        0,
        0});
      this.numConstrastingOffset.Name = "numConstrastingOffset";
      this.numConstrastingOffset.Path = null;
      this.numConstrastingOffset.ShowToolTips = true;
      this.numConstrastingOffset.Size = new System.Drawing.Size(80, 20);
      this.numConstrastingOffset.Subject = null;
      this.numConstrastingOffset.TabIndex = 1;
      this.numConstrastingOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.numConstrastingOffset.ToolTipText = "~The probe offset specifies the distance (in pixels) from the shape to each of t" +
    "he two points where the image intensity is sampled.";
      this.numConstrastingOffset.UseAngleUnit = false;
      this.numConstrastingOffset.Value = new decimal(new int[] {
        1,
        0,
        0,
        0});
      // 
      // FShapePolarization
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(341, 300);
      this.ControlBox = false;
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.lblCombineMode);
      this.Controls.Add(this.cboCombineMode);
      this.Controls.Add(this.gbPolarityConsolidation);
      this.Controls.Add(this.gbProbeSettings);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Name = "FShapePolarization";
      this.ShowInTaskbar = false;
      this.Text = "~ShapePolarization";
      this.gbProbeSettings.ResumeLayout(false);
      this.gbPolarityConsolidation.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.numMinimumPolarityPerimeter)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numContrastThreshold)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numConstrastingOffset)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    // This class handles user interface activity relating to shape polarization.
    private System.Windows.Forms.GroupBox gbProbeSettings;
    private System.Windows.Forms.GroupBox gbPolarityConsolidation;
    private Cognex.VisionPro.CogComboBox cboCombineMode;
    private System.Windows.Forms.Label lblCombineMode;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Label lblContrastThreshold;
    private System.Windows.Forms.Label lblConstrastingOffset;
    private Cognex.VisionPro.CogNumberBox numContrastThreshold;
    private Cognex.VisionPro.CogNumberBox numConstrastingOffset;
    private System.Windows.Forms.Label lblMinimumPolarityPerimeter;
    private Cognex.VisionPro.CogNumberBox numMinimumPolarityPerimeter;
    private System.Windows.Forms.RadioButton rbAllowBreaks;
    private System.Windows.Forms.RadioButton rbMaintainShape;
    /// <summary>
    /// Shared with the bound controls and the radio handler, which edit it in place.
    /// </summary>
    private CogShapePolarize mPolarizeOperator = null;
    private ICogShapeModelCollection mShapeModels = null;
    private ICogImage mTrainingImage = null;

    /// <summary>
    /// Disposed in Dispose. It stays null because the designer code never creates it.
    /// </summary>
    private IContainer components = null;
  }
}
