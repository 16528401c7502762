/*
 * Provides the Windows Forms editor for a range-image height calculator tool. Designer-built
 * Settings, Region, Graphics and Results tabs bind their controls to property paths on the tool
 * through mPropertyProvider, and the code here adds what those bindings don't cover. Gates made by
 * CreateGate watch the tool's InputImage and RunParams.HeightRangeFilterEnabled.
 * InitializeFromSubject points every gate and the region editor at a new Subject; the image gate
 * then feeds the region editor its image, and the enablement gate greys out the height-range
 * inputs. Embedded and floating result views are both registered under the "Result" path, and
 * every gate is disposed along with the control.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using Cognex.VisionPro.Implementation.Internal;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

using Cognex.VisionPro3D.RangeImageHeightCalculator.Implementation.Internal;

namespace Cognex.VisionPro3D
{
  /// <summary>
  /// Represents the user interface to a Cog3DRangeImageHeightCalculatorTool.
  /// </summary>
  [ToolboxItem(true)]
  [ToolboxBitmap(typeof(Cog3DRangeImageHeightCalculatorEditV2), "Bitmaps.Cog3DRangeImageHeightCalculatorEditV2.bmp")]
  public class Cog3DRangeImageHeightCalculatorEditV2 : CogToolEditControlBaseV2
  {
    /// <summary>
    /// Disposed in Dispose when it is not null.
    /// </summary>
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Bound to bit 4 of CurrentRecordEnable through the property provider's mask setting.
    /// </summary>
    private System.Windows.Forms.CheckBox chkShowInputImageMask;
    private System.Windows.Forms.GroupBox currentRecordEnableGroup;
    private System.Windows.Forms.Label lastRunRecordDiagEnableCopyModeBitsCaption;
    /// <summary>
    /// These three radio buttons all edit LastRunRecordDiagEnable. This one clears bits 1 and 2
    /// (mask 3), the next sets bit 1 and clears bit 2, and the last sets bit 2 and clears bit 1, so
    /// the pair of bits is left in one of three states.
    /// </summary>
    private System.Windows.Forms.RadioButton lastRunRecordDiagEnableUnsetImageBits;
    private System.Windows.Forms.RadioButton lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit;
    private System.Windows.Forms.RadioButton lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit;
    private System.Windows.Forms.CheckBox chkShowRegion;
    private System.Windows.Forms.GroupBox lastRunRecordDiagEnableGroup;
    /// <summary>
    /// Bound to RunParams.RegionMode; its Tag holds the value-to-text map built in
    /// InitializeRegionModeControl.
    /// </summary>
    private System.Windows.Forms.ComboBox regionModeControl;
    private System.Windows.Forms.Label regionModeControlCaption;
    private System.Windows.Forms.TabPage tpgRegion;
    private System.Windows.Forms.TabPage tpgGraphics;
    private System.Windows.Forms.TabPage tpgResults;
    /// <summary>
    /// Edits the tool's "Region" path with all shapes allowed; its Image follows the tool's
    /// InputImage through imageWatcher_Changed.
    /// </summary>
    private CogToolRegionEditV2 regionControl;
    /// <summary>
    /// Embedded result view, registered under the "Result" subcontrol path in
    /// InitializeResultsControl.
    /// </summary>
    private  Cog3DRangeImageHeightCalculatorResultEditV2 custLocalResult;
    private System.Windows.Forms.Label lblPlaneSide;
    /// <summary>
    /// Bound to RunParams.PlaneSide.
    /// </summary>
    private System.Windows.Forms.ComboBox cboPlaneSide;
    /// <summary>
    /// Bound to bit 8 of LastRunRecordDiagEnable; chkShowUsedPixels uses bit 16, chkShowHistogram
    /// bit 32 and chkShowRegion bit 4 of the same property.
    /// </summary>
    private System.Windows.Forms.CheckBox chkShowDiagInputImageMask;
    private System.Windows.Forms.CheckBox chkShowUsedPixels;
    private System.Windows.Forms.CheckBox chkComputePixelCountsDiagImage;
    private System.Windows.Forms.CheckBox chkIncludeHistogram;
    private CogNumericUpDown numMeanPlusStdDevMult;
    /// <summary>
    /// Both tail-fraction inputs are limited to 0 through 1 in steps of 0.01; the designer starts
    /// each at 0.1.
    /// </summary>
    private CogNumericUpDown numHighTailFrac;
    private CogNumericUpDown numLowTailFrac;
    private System.Windows.Forms.CheckBox chkShowHistogram;
    private System.Windows.Forms.Label lblHeightRangeHigh;
    private System.Windows.Forms.Label lblHeightRangeLow;
    /// <summary>
    /// The low and high inputs are bound to RunParams.HeightRangeFilterLow and
    /// HeightRangeFilterHigh, with designer values of -100 and 100.
    /// </summary>
    private CogNumericUpDown nudHeightRangeHigh;
    private CogNumericUpDown nudHeightRangeLow;
    /// <summary>
    /// Bound to RunParams.HeightRangeFilterEnabled, the same path the enablement gate watches.
    /// </summary>
    private System.Windows.Forms.CheckBox chkHeightRangeEnabled;
    private System.Windows.Forms.Label lblStdDevMult;
    private System.Windows.Forms.Label lblHighTailFrac;
    private System.Windows.Forms.Label lblLowTailFrac;
    private System.Windows.Forms.GroupBox grpHeightRangeFilter;
    /// <summary>
    /// Exclude sets bit 1 of RunParams.HeightRangeFilterMode and Include clears it, so the two
    /// buttons toggle that single bit.
    /// </summary>
    private System.Windows.Forms.RadioButton radHeightRangeExclude;
    private System.Windows.Forms.RadioButton radHeightRangeInclude;
    /// <summary>
    /// Holds every gate made by CreateGate so that InitializeFromSubject can retarget them and
    /// Dispose can release them.
    /// </summary>
    private readonly List<ICogGate> _gates = new List<ICogGate>();

    /// <summary>
    /// Initializes a new instance of this class.
    /// </summary>
    public Cog3DRangeImageHeightCalculatorEditV2() : base(true)
    {
      // Must run first, because every later step here uses controls that are null until the
      // designer code creates them.
      InitializeComponent();

      InitializeRegionModeControl();
      // Creates the InputImage gate. Like the enablement gate below, it starts on whatever Subject
      // is set at construction and is retargeted by InitializeFromSubject.
      InitializeRegionControl();
      InitializeResultsControl();

      // Height filtering related
      ((ICogChangedEvent)CreateGate("RunParams.HeightRangeFilterEnabled")).Changed += settingsEnablementGate_Changed;

      // Runs after InitializeComponent so the localized texts replace the designer's "~"-prefixed
      // placeholder captions.
      LocalizeStrings();
    }

    /// <summary>
    /// Recomputes the enabled state of the height-range inputs whenever
    /// RunParams.HeightRangeFilterEnabled changes. Labels are toggled directly, while bound inputs
    /// are force-disabled through mPropertyProvider. Passing false re-enables a bound input, so one
    /// call per input handles both directions.
    /// </summary>
    private void settingsEnablementGate_Changed(object sender, CogChangedEventArgs e)
    {
        // Defaults to disabled, so the filter inputs are greyed out when there is no tool or no
        // RunParams.
        bool isEnabled = false;

        if (Subject != null && Subject.RunParams != null)
        {
            isEnabled = Subject.RunParams.HeightRangeFilterEnabled;
        }
        // handle regular controls not going through electric provider
        lblHeightRangeLow.Enabled = isEnabled;
        lblHeightRangeHigh.Enabled = isEnabled;

        // the electric provider is window based, and is not designed for generic
        // workspace centric disable or enable operations.
        // Calling SetForceDisabled( , false) is how you re-enable
        //  a control that has been forced disabled earlier.

        // controls using electric provider - forceDisable them on disabling them
        mPropertyProvider.SetForceDisabled(nudHeightRangeLow, !isEnabled);
        mPropertyProvider.SetForceDisabled(nudHeightRangeHigh, !isEnabled);
        mPropertyProvider.SetForceDisabled(radHeightRangeExclude, !isEnabled);
        mPropertyProvider.SetForceDisabled(radHeightRangeInclude, !isEnabled);
    }

    /// <summary>
    /// Gets or sets the Cog3DRangeImageHeightCalculatorTool that is being displayed by this control.  This property 
    /// is typically set from within a top-level CogToolBlockEditV2 control that contains this control but
    /// it may be set manually if you are using this control by itself.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new Cog3DRangeImageHeightCalculatorTool Subject
    {
      // The base subject is cast to this tool type; an object of any other type held by the base
      // would make this cast throw InvalidCastException.
      get { return (Cog3DRangeImageHeightCalculatorTool)base.GetSubject();  }
      set { base.SetSubject(value); }
    }

    /// <summary>
    /// Copies values from the subject and its various configuration items into this control.  The
    /// gates created by this control are pointed at the new subject.  This initialization must be
    /// called every time the Subject property is changed.
    /// </summary>
    protected override void InitializeFromSubject()
    {
      // The base initializes first; then each gate is pointed at the new tool, so its Changed
      // handler reads from the current Subject.
      base.InitializeFromSubject();

      foreach (ICogGate gate in _gates)
        gate.Subject = Subject;

      // The region editor is a separately registered component with Path "Region", so it is given
      // the new subject explicitly.
      regionControl.SetSubjectAndInitialize(Subject);
    }

    /// <summary>
    /// Called when the InUse property of the tool's subject changes.
    /// </summary>
    protected override void SubjectInUseChanged()
    {
      // Calls only the base implementation and adds no behaviour here.
      base.SubjectInUseChanged();
    }

    /// <summary>
    /// Called when the value of EnableDelegateQueueing changes.
    /// </summary>
    protected override void
        EnableDelegateQueuingChanged()
    {
      base.EnableDelegateQueuingChanged();
    }

    protected override Control CreateFloatingResultsControl()
    {
      // Builds a fresh result view carrying this control's current SubjectInUse and
      // EnableDelegateQueuing values.
      Cog3DRangeImageHeightCalculatorResultEditV2 ctrl = new Cog3DRangeImageHeightCalculatorResultEditV2(
        SubjectInUse, EnableDelegateQueuing);
      // Registered as a component just as custLocalResult is; OnFloatingResultsClosed unregisters
      // it.
      RegisterComponent(ctrl);
      return ctrl;
    }

    protected override void OnFloatingResultsOpened(Control resultsControl)
    {
      // Uses the same "Result" path as the embedded custLocalResult, so both views are bound to
      // the tool's result.
      RegisterSubcontrolPath((CogEditControlBaseV2)(object)resultsControl, "Result");
      base.OnFloatingResultsOpened(resultsControl);
    }

    protected override void OnFloatingResultsClosed(Control resultsControl)
    {
      // Undoes the registrations from CreateFloatingResultsControl and OnFloatingResultsOpened
      // before the base close handling runs.
      UnregisterComponent((ICogMultithreadedComponent)(object)resultsControl);
      UnregisterSubcontrolPath((CogEditControlBaseV2)(object)resultsControl);
      base.OnFloatingResultsClosed(resultsControl);
    }

    protected override void OnHelpClick()
    {
      // Passes the help topic name, a localized title, the help file, and the page within that
      // file.
      ShowBrowsigatorHelp(
        "Cog3DRangeImageHeightCalculatorEditV2",
        CogLocalizer.GetString(typeof(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys), Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkBrowsigator3DHeight),
        @"ControlReference.chm",
        "Cognex.HeightCalculator.html");
    }

    #region Localization

    private void InitializeRegionModeControl()
    {
      // Maps each region-mode value to its localized display text; only the two pixel-aligned
      // bounding-box modes get an entry.
      Hashtable valueToStringMap = new Hashtable();
      valueToStringMap[CogRegionModeConstants.PixelAlignedBoundingBox] = LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkPixelAlignedBoundingBox);
      valueToStringMap[CogRegionModeConstants.PixelAlignedBoundingBoxAdjustMask] = LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkPixelAlignedBoundingBoxAdjustMask);
      // The map is only stored in the combo box's Tag here; the combo box's value comes from its
      // RunParams.RegionMode binding.
      regionModeControl.Tag = valueToStringMap;
    }

    private void InitializeRegionControl()
    {
      // Registers the region editor as a component of this control, alongside the result views.
      RegisterComponent(regionControl);

      ((ICogChangedEvent)CreateGate("InputImage")).Changed += imageWatcher_Changed;
    }

    /// <summary>
    /// Keeps the region editor's image in step with the tool's InputImage; with no tool assigned,
    /// the image is cleared to null.
    /// </summary>
    private void imageWatcher_Changed(object sender, CogChangedEventArgs e)
    {
        AssertSafe();
        regionControl.Image = Subject != null ? Subject.InputImage : null;
    }

    private void InitializeResultsControl()
    {
      AssertSafe();

      RegisterComponent(custLocalResult);
      // Binds the embedded result view to the tool's "Result" path.
      RegisterSubcontrolPath(custLocalResult, "Result");
    }

    private static string LocalizeString(string key)
    {
      // Every caption and tooltip in this control is looked up here, in the Cog3DResourceKeys
      // resources, through CogLocalizer.
      return CogLocalizer.GetString(typeof(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys), key);
    }

    private void LocalizeStrings()
    {
      // tpgSettings comes from the base class; the other tab pages are created in
      // InitializeComponent.
      tpgSettings.Text = LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkSettings);
      tpgRegion.Text = LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkRegion);
      tpgGraphics.Text = LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkGraphics);
      tpgResults.Text = LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkResult);
      lastRunRecordDiagEnableGroup.Text = LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkDiagnostics);
      chkShowRegion.Text = LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkShowRegion);
      // The WithCopy caption goes on the button that sets bit 2, the WithoutCopy caption on the
      // one that sets bit 1, and None on the one that clears both bits.
      lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit.Text = LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkWithCopy);
      lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit.Text = LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkWithoutCopy);
      lastRunRecordDiagEnableUnsetImageBits.Text = LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkNone);
      lastRunRecordDiagEnableCopyModeBitsCaption.Text = LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkShowInputImage);
      regionModeControlCaption.Text = LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkRegionMode);

      // Each tooltip text is wrapped with a width argument of 100 before use, here and in every
      // call below.
      mToolTips.SetToolTip(chkShowRegion, CogHandy.WrapText(LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkTipShowRegion), 100));
      mToolTips.SetToolTip(lastRunRecordDiagEnableCopyModeBitsCaption, CogHandy.WrapText(LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkTipShowInputImage), 100));
      mToolTips.SetToolTip(lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit, CogHandy.WrapText(LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkTipWithCopy), 100));
      mToolTips.SetToolTip(lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit, CogHandy.WrapText(LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkTipWithoutCopy), 100));
      mToolTips.SetToolTip(lastRunRecordDiagEnableUnsetImageBits, CogHandy.WrapText(LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkTipNone), 100));
      mToolTips.SetToolTip(regionModeControlCaption, CogHandy.WrapText(LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkTipRegionMode), 100));
      // The caption and the combo box share one tooltip, so hovering over either shows the same
      // text; the parameter pairs below follow the same pattern.
      mToolTips.SetToolTip(regionModeControl, CogHandy.WrapText(LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkTipRegionMode), 100));

      // Parameter names
      this.lblLowTailFrac.Text = LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkLowTailFrac);
      this.mToolTips.SetToolTip(this.numLowTailFrac, Cognex.VisionPro.Implementation.Internal.CogHandy.WrapText(LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkLowTailFracTip), 100));
      this.mToolTips.SetToolTip(this.lblLowTailFrac, Cognex.VisionPro.Implementation.Internal.CogHandy.WrapText(LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkLowTailFracTip), 100));

      this.lblHighTailFrac.Text = LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkHighTailFrac);
      this.mToolTips.SetToolTip(this.numHighTailFrac, Cognex.VisionPro.Implementation.Internal.CogHandy.WrapText(LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkHighTailFracTip), 100));
      this.mToolTips.SetToolTip(this.lblHighTailFrac, Cognex.VisionPro.Implementation.Internal.CogHandy.WrapText(LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkHighTailFracTip), 100));

      this.lblStdDevMult.Text = LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkStdDevMult);
      this.mToolTips.SetToolTip(this.numMeanPlusStdDevMult, Cognex.VisionPro.Implementation.Internal.CogHandy.WrapText(LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkStdDevMultTip), 100));
      this.mToolTips.SetToolTip(this.lblStdDevMult, Cognex.VisionPro.Implementation.Internal.CogHandy.WrapText(LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkStdDevMultTip), 100));

      this.lblPlaneSide.Text = LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkPlaneSide);
      // Uses the height-specific variant of the plane-side tooltip key.
      this.mToolTips.SetToolTip(this.lblPlaneSide, Cognex.VisionPro.Implementation.Internal.CogHandy.WrapText(LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkPlaneSideTipHeight), 100));
      this.mToolTips.SetToolTip(this.cboPlaneSide, Cognex.VisionPro.Implementation.Internal.CogHandy.WrapText(LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkPlaneSideTipHeight), 100));

      // Graphics Tab
      this.chkShowDiagInputImageMask.Text = LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkShowDiagMask);
      // The diagnostic checkboxes on the Graphics tab each edit one bit of
      // LastRunRecordDiagEnable; their group caption tells the user to re-run the tool to see the
      // effect.
      this.mToolTips.SetToolTip(this.chkShowDiagInputImageMask, Cognex.VisionPro.Implementation.Internal.CogHandy.WrapText(LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkShowDiagMaskTip), 100));

      this.currentRecordEnableGroup.Text = LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkInputs);
      this.chkShowInputImageMask.Text = LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkShowMask);
      this.mToolTips.SetToolTip(this.chkShowInputImageMask, Cognex.VisionPro.Implementation.Internal.CogHandy.WrapText(LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkShowMaskTip), 100));

      this.chkShowUsedPixels.Text = LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkShowUsedPixelsHeight);
      this.mToolTips.SetToolTip(this.chkShowUsedPixels, Cognex.VisionPro.Implementation.Internal.CogHandy.WrapText(LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkShowUsedPixelsTipHeight), 100));

      this.chkShowHistogram.Text = LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkShowHistogram);
      this.mToolTips.SetToolTip(this.chkShowHistogram, Cognex.VisionPro.Implementation.Internal.CogHandy.WrapText(LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkShowHistogramTip), 100));

      this.chkIncludeHistogram.Text = LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkIncludeHistogram);
      this.mToolTips.SetToolTip(this.chkIncludeHistogram, Cognex.VisionPro.Implementation.Internal.CogHandy.WrapText(LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkIncludeHistogramTip), 100));

      this.chkComputePixelCountsDiagImage.Text = LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkComputePixelCountsDiagImage);
      this.mToolTips.SetToolTip(this.chkComputePixelCountsDiagImage, Cognex.VisionPro.Implementation.Internal.CogHandy.WrapText(LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkComputePixelCountsDiagImageTip), 100));

      // The checkbox itself always stays enabled; its value drives settingsEnablementGate_Changed
      // through the gate on the same path.
      this.chkHeightRangeEnabled.Text = LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkHeightRangeFilterEnabled);
      this.mToolTips.SetToolTip(this.chkHeightRangeEnabled, Cognex.VisionPro.Implementation.Internal.CogHandy.WrapText(LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkHeightRangeFilterEnabledTip), 100));

      this.lblHeightRangeLow.Text = LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkHeightRangeLow);
      this.mToolTips.SetToolTip(this.lblHeightRangeLow, Cognex.VisionPro.Implementation.Internal.CogHandy.WrapText(LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkHeightRangeLowTip), 100));
      this.mToolTips.SetToolTip(this.nudHeightRangeLow, Cognex.VisionPro.Implementation.Internal.CogHandy.WrapText(LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkHeightRangeLowTip), 100));

      this.lblHeightRangeHigh.Text = LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkHeightRangeHigh);
      this.mToolTips.SetToolTip(this.lblHeightRangeHigh, Cognex.VisionPro.Implementation.Internal.CogHandy.WrapText(LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkHeightRangeHighTip), 100));
      this.mToolTips.SetToolTip(this.nudHeightRangeHigh, Cognex.VisionPro.Implementation.Internal.CogHandy.WrapText(LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkHeightRangeHighTip), 100));

      // Exclude and Include are the two states of the HeightRangeFilterMode bit. Both are
      // force-disabled along with the low and high inputs when the filter is off.
      this.radHeightRangeExclude.Text = LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkHeightRangeFilterExclude);
      this.mToolTips.SetToolTip(this.radHeightRangeExclude, Cognex.VisionPro.Implementation.Internal.CogHandy.WrapText(LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkHeightRangeFilterExcludeTip), 100));

      this.radHeightRangeInclude.Text = LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkHeightRangeFilterInclude);
      this.mToolTips.SetToolTip(this.radHeightRangeInclude, Cognex.VisionPro.Implementation.Internal.CogHandy.WrapText(LocalizeString(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys.RkHeightRangeFilterIncludeTip), 100));
    }

    #endregion

    /// <summary>
    /// Builds a gate on the given property path of the current Subject and records it in _gates,
    /// where InitializeFromSubject retargets it and Dispose releases it.
    /// </summary>
    private ICogGate CreateGate(params string[] path)
    {
      AssertSafe();
      ICogGate gate = new CogGate(this, Subject, path);
      _gates.Add(gate);
      return gate;
    }

    /// <summary>
    /// A null-safe shortcut to the tool's RunParams: it returns null when no tool is assigned, and
    /// otherwise whatever RunParams the tool holds.
    /// </summary>
    private Cog3DRangeImageHeightCalculator _RunParams
    {
      get
      {
        if (Subject == null)
          return null;
        return Subject.RunParams;
      }
    }

    /// <summary>
    /// Free the unmanaged resources, and if disposing is true, the managed resources as well.
    /// </summary>
    /// <param name="disposing">true if Dispose was explicitly called</param>
    protected override void Dispose(bool disposing)
    {
      // Managed cleanup runs only on explicit disposal. Gates are disposed first, then the
      // components container, and the base class last.
      if (disposing)
      {
        foreach (var gate in _gates)
          ((IDisposable)gate).Dispose();

        if (components != null)
          components.Dispose();
      }

      // Base disposal runs in both cases, after this control's own cleanup.
      base.Dispose(disposing);

    }

    #region Designer generated

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Cog3DRangeImageHeightCalculatorEditV2));
      this.tpgRegion = new System.Windows.Forms.TabPage();
      this.lblPlaneSide = new System.Windows.Forms.Label();
      this.cboPlaneSide = new System.Windows.Forms.ComboBox();
      this.regionControl = new Cognex.VisionPro.CogToolRegionEditV2();
      this.regionModeControlCaption = new System.Windows.Forms.Label();
      this.regionModeControl = new System.Windows.Forms.ComboBox();
      this.tpgGraphics = new System.Windows.Forms.TabPage();
      this.currentRecordEnableGroup = new System.Windows.Forms.GroupBox();
      this.chkShowInputImageMask = new System.Windows.Forms.CheckBox();
      this.lastRunRecordDiagEnableGroup = new System.Windows.Forms.GroupBox();
      this.chkShowHistogram = new System.Windows.Forms.CheckBox();
      this.chkShowUsedPixels = new System.Windows.Forms.CheckBox();
      this.chkShowDiagInputImageMask = new System.Windows.Forms.CheckBox();
      this.lastRunRecordDiagEnableCopyModeBitsCaption = new System.Windows.Forms.Label();
      this.lastRunRecordDiagEnableUnsetImageBits = new System.Windows.Forms.RadioButton();
      this.lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit = new System.Windows.Forms.RadioButton();
      this.lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit = new System.Windows.Forms.RadioButton();
      this.chkShowRegion = new System.Windows.Forms.CheckBox();
      this.tpgResults = new System.Windows.Forms.TabPage();
      this.custLocalResult = new Cognex.VisionPro3D.RangeImageHeightCalculator.Implementation.Internal.Cog3DRangeImageHeightCalculatorResultEditV2();
      this.chkComputePixelCountsDiagImage = new System.Windows.Forms.CheckBox();
      this.chkIncludeHistogram = new System.Windows.Forms.CheckBox();
      this.numMeanPlusStdDevMult = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.numHighTailFrac = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.numLowTailFrac = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.chkHeightRangeEnabled = new System.Windows.Forms.CheckBox();
      this.nudHeightRangeLow = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.nudHeightRangeHigh = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.lblHeightRangeLow = new System.Windows.Forms.Label();
      this.lblHeightRangeHigh = new System.Windows.Forms.Label();
      this.lblLowTailFrac = new System.Windows.Forms.Label();
      this.lblHighTailFrac = new System.Windows.Forms.Label();
      this.lblStdDevMult = new System.Windows.Forms.Label();
      this.radHeightRangeInclude = new System.Windows.Forms.RadioButton();
      this.radHeightRangeExclude = new System.Windows.Forms.RadioButton();
      this.grpHeightRangeFilter = new System.Windows.Forms.GroupBox();
      ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).BeginInit();
      this.tabControl.SuspendLayout();
      this.tpgSettings.SuspendLayout();
      this.tpgRegion.SuspendLayout();
      this.tpgGraphics.SuspendLayout();
      this.currentRecordEnableGroup.SuspendLayout();
      this.lastRunRecordDiagEnableGroup.SuspendLayout();
      this.tpgResults.SuspendLayout();
      this.grpHeightRangeFilter.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // sbrStatus
      // 
      this.sbrStatus.Location = new System.Drawing.Point(0, 409);
      // 
      // tbrButtons
      // 
      this.tbrButtons.Size = new System.Drawing.Size(748, 28);
      // 
      // sbpStatusMessage
      // 
      this.sbpStatusMessage.Width = 501;
      // 
      // imlButtons
      // 
      this.imlButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlButtons.ImageStream")));
      this.imlButtons.Images.SetKeyName(0, "");
      this.imlButtons.Images.SetKeyName(1, "");
      this.imlButtons.Images.SetKeyName(2, "");
      this.imlButtons.Images.SetKeyName(3, "");
      this.imlButtons.Images.SetKeyName(4, "");
      this.imlButtons.Images.SetKeyName(5, "");
      this.imlButtons.Images.SetKeyName(6, "");
      this.imlButtons.Images.SetKeyName(7, "");
      this.imlButtons.Images.SetKeyName(8, "");
      this.imlButtons.Images.SetKeyName(9, "");
      this.imlButtons.Images.SetKeyName(10, "");
      // 
      // tbbSave
      // 
      this.tbbSave.Enabled = true;
      // 
      // tbbSaveAs
      // 
      this.tbbSaveAs.Enabled = true;
      // 
      // mCogRecordsDisplay
      // 
      this.mCogRecordsDisplay.Size = new System.Drawing.Size(259, 375);
      // 
      // tabControl
      // 
      this.tabControl.Controls.Add(this.tpgRegion);
      this.tabControl.Controls.Add(this.tpgGraphics);
      this.tabControl.Controls.Add(this.tpgResults);
      this.tabControl.Size = new System.Drawing.Size(489, 380);
      this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
      this.tabControl.Controls.SetChildIndex(this.tpgResults, 0);
      this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
      this.tabControl.Controls.SetChildIndex(this.tpgRegion, 0);
      // 
      // tpgSettings
      // 
      this.tpgSettings.Controls.Add(this.chkHeightRangeEnabled);
      this.tpgSettings.Controls.Add(this.grpHeightRangeFilter);
      this.tpgSettings.Controls.Add(this.lblStdDevMult);
      this.tpgSettings.Controls.Add(this.lblHighTailFrac);
      this.tpgSettings.Controls.Add(this.lblLowTailFrac);
      this.tpgSettings.Controls.Add(this.chkComputePixelCountsDiagImage);
      this.tpgSettings.Controls.Add(this.chkIncludeHistogram);
      this.tpgSettings.Controls.Add(this.numMeanPlusStdDevMult);
      this.tpgSettings.Controls.Add(this.numHighTailFrac);
      this.tpgSettings.Controls.Add(this.numLowTailFrac);
      this.mElectricProvider.SetElectric(this.tpgSettings, true);
      this.tpgSettings.Size = new System.Drawing.Size(481, 354);
      // 
      // lblControlState
      // 
      this.lblControlState.Location = new System.Drawing.Point(9, 487);
      // 
      // tpgRegion
      // 
      this.tpgRegion.Controls.Add(this.lblPlaneSide);
      this.tpgRegion.Controls.Add(this.cboPlaneSide);
      this.tpgRegion.Controls.Add(this.regionControl);
      this.tpgRegion.Controls.Add(this.regionModeControlCaption);
      this.tpgRegion.Controls.Add(this.regionModeControl);
      this.tpgRegion.Location = new System.Drawing.Point(4, 22);
      this.tpgRegion.Name = "tpgRegion";
      this.tpgRegion.Size = new System.Drawing.Size(481, 354);
      this.tpgRegion.TabIndex = 1;
      this.tpgRegion.Text = "Region";
      // 
      // lblPlaneSide
      // 
      this.lblPlaneSide.Location = new System.Drawing.Point(259, 7);
      this.lblPlaneSide.Name = "lblPlaneSide";
      this.lblPlaneSide.Size = new System.Drawing.Size(188, 15);
      this.lblPlaneSide.TabIndex = 3;
      this.lblPlaneSide.Text = "~Plane Side:";
      // 
      // cboPlaneSide
      // 
      this.cboPlaneSide.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.mElectricProvider.SetElectric(this.cboPlaneSide, true);
      this.cboPlaneSide.FormattingEnabled = true;
      this.cboPlaneSide.Location = new System.Drawing.Point(262, 25);
      this.cboPlaneSide.Name = "cboPlaneSide";
      this.mPropertyProvider.SetPath(this.cboPlaneSide, "RunParams.PlaneSide");
      this.cboPlaneSide.Size = new System.Drawing.Size(204, 21);
      this.mPropertyProvider.SetSubjectInUseMode(this.cboPlaneSide, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableControl);
      this.cboPlaneSide.TabIndex = 2;
      // 
      // regionControl
      // 
      this.regionControl.AllowedShapes = Cognex.VisionPro.CogRegionEditAllowedShapeConstants.All;
      this.regionControl.Location = new System.Drawing.Point(3, 57);
      this.regionControl.Name = "regionControl";
      this.regionControl.Path = "Region";
      this.regionControl.Size = new System.Drawing.Size(230, 278);
      this.regionControl.TabIndex = 1;
      // 
      // regionModeControlCaption
      // 
      this.regionModeControlCaption.Location = new System.Drawing.Point(9, 7);
      this.regionModeControlCaption.Name = "regionModeControlCaption";
      this.regionModeControlCaption.Size = new System.Drawing.Size(224, 15);
      this.regionModeControlCaption.TabIndex = 0;
      this.regionModeControlCaption.Text = "~Region Mode:";
      // 
      // regionModeControl
      // 
      this.regionModeControl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.mElectricProvider.SetElectric(this.regionModeControl, true);
      this.regionModeControl.FormattingEnabled = true;
      this.regionModeControl.Location = new System.Drawing.Point(12, 25);
      this.regionModeControl.Name = "regionModeControl";
      this.mPropertyProvider.SetPath(this.regionModeControl, "RunParams.RegionMode");
      this.regionModeControl.Size = new System.Drawing.Size(225, 21);
      this.regionModeControl.TabIndex = 0;
      // 
      // tpgGraphics
      // 
      this.tpgGraphics.Controls.Add(this.currentRecordEnableGroup);
      this.tpgGraphics.Controls.Add(this.lastRunRecordDiagEnableGroup);
      this.tpgGraphics.Location = new System.Drawing.Point(4, 22);
      this.tpgGraphics.Name = "tpgGraphics";
      this.tpgGraphics.Size = new System.Drawing.Size(481, 354);
      this.tpgGraphics.TabIndex = 1;
      this.tpgGraphics.Text = "Graphics";
      // 
      // currentRecordEnableGroup
      // 
      this.currentRecordEnableGroup.Controls.Add(this.chkShowInputImageMask);
      this.currentRecordEnableGroup.Location = new System.Drawing.Point(8, 7);
      this.currentRecordEnableGroup.Name = "currentRecordEnableGroup";
      this.currentRecordEnableGroup.Size = new System.Drawing.Size(467, 50);
      this.currentRecordEnableGroup.TabIndex = 0;
      this.currentRecordEnableGroup.TabStop = false;
      this.currentRecordEnableGroup.Text = "~Inputs";
      // 
      // chkShowInputImageMask
      // 
      this.chkShowInputImageMask.AutoSize = true;
      this.chkShowInputImageMask.Location = new System.Drawing.Point(12, 24);
      this.mPropertyProvider.SetMask(this.chkShowInputImageMask, 4);
      this.mPropertyProvider.SetMaskEnabled(this.chkShowInputImageMask, true);
      this.chkShowInputImageMask.Name = "chkShowInputImageMask";
      this.mPropertyProvider.SetPath(this.chkShowInputImageMask, "CurrentRecordEnable");
      this.chkShowInputImageMask.Size = new System.Drawing.Size(148, 17);
      this.chkShowInputImageMask.TabIndex = 0;
      this.chkShowInputImageMask.Text = "~Show Input Image Mask";
      this.chkShowInputImageMask.UseVisualStyleBackColor = true;
      // 
      // lastRunRecordDiagEnableGroup
      // 
      this.lastRunRecordDiagEnableGroup.Controls.Add(this.chkShowHistogram);
      this.lastRunRecordDiagEnableGroup.Controls.Add(this.chkShowUsedPixels);
      this.lastRunRecordDiagEnableGroup.Controls.Add(this.chkShowDiagInputImageMask);
      this.lastRunRecordDiagEnableGroup.Controls.Add(this.lastRunRecordDiagEnableCopyModeBitsCaption);
      this.lastRunRecordDiagEnableGroup.Controls.Add(this.lastRunRecordDiagEnableUnsetImageBits);
      this.lastRunRecordDiagEnableGroup.Controls.Add(this.lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit);
      this.lastRunRecordDiagEnableGroup.Controls.Add(this.lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit);
      this.lastRunRecordDiagEnableGroup.Controls.Add(this.chkShowRegion);
      this.lastRunRecordDiagEnableGroup.Location = new System.Drawing.Point(8, 63);
      this.lastRunRecordDiagEnableGroup.Name = "lastRunRecordDiagEnableGroup";
      this.lastRunRecordDiagEnableGroup.Size = new System.Drawing.Size(467, 154);
      this.lastRunRecordDiagEnableGroup.TabIndex = 1;
      this.lastRunRecordDiagEnableGroup.TabStop = false;
      this.lastRunRecordDiagEnableGroup.Text = "~Diagnostics (re-run the tool to see the effect)";
      // 
      // chkShowHistogram
      // 
      this.chkShowHistogram.AutoSize = true;
      this.mElectricProvider.SetElectric(this.chkShowHistogram, true);
      this.chkShowHistogram.Location = new System.Drawing.Point(13, 115);
      this.mPropertyProvider.SetMask(this.chkShowHistogram, 32);
      this.mPropertyProvider.SetMaskEnabled(this.chkShowHistogram, true);
      this.chkShowHistogram.Name = "chkShowHistogram";
      this.mPropertyProvider.SetPath(this.chkShowHistogram, "LastRunRecordDiagEnable");
      this.chkShowHistogram.Size = new System.Drawing.Size(110, 17);
      this.chkShowHistogram.TabIndex = 3;
      this.chkShowHistogram.Text = "~Show Histogram";
      this.chkShowHistogram.UseVisualStyleBackColor = true;
      // 
      // chkShowUsedPixels
      // 
      this.chkShowUsedPixels.AutoSize = true;
      this.mElectricProvider.SetElectric(this.chkShowUsedPixels, true);
      this.chkShowUsedPixels.Location = new System.Drawing.Point(12, 92);
      this.mPropertyProvider.SetMask(this.chkShowUsedPixels, 16);
      this.mPropertyProvider.SetMaskEnabled(this.chkShowUsedPixels, true);
      this.chkShowUsedPixels.Name = "chkShowUsedPixels";
      this.mPropertyProvider.SetPath(this.chkShowUsedPixels, "LastRunRecordDiagEnable");
      this.chkShowUsedPixels.Size = new System.Drawing.Size(118, 17);
      this.chkShowUsedPixels.TabIndex = 2;
      this.chkShowUsedPixels.Text = "~Show Used Pixels";
      this.chkShowUsedPixels.UseVisualStyleBackColor = true;
      // 
      // chkShowDiagInputImageMask
      // 
      this.chkShowDiagInputImageMask.AutoSize = true;
      this.mElectricProvider.SetElectric(this.chkShowDiagInputImageMask, true);
      this.chkShowDiagInputImageMask.Location = new System.Drawing.Point(13, 69);
      this.mPropertyProvider.SetMask(this.chkShowDiagInputImageMask, 8);
      this.mPropertyProvider.SetMaskEnabled(this.chkShowDiagInputImageMask, true);
      this.chkShowDiagInputImageMask.Name = "chkShowDiagInputImageMask";
      this.mPropertyProvider.SetPath(this.chkShowDiagInputImageMask, "LastRunRecordDiagEnable");
      this.chkShowDiagInputImageMask.Size = new System.Drawing.Size(201, 17);
      this.chkShowDiagInputImageMask.TabIndex = 1;
      this.chkShowDiagInputImageMask.Text = "~Show Diagnostic Input Image Mask";
      this.chkShowDiagInputImageMask.UseVisualStyleBackColor = true;
      // 
      // lastRunRecordDiagEnableCopyModeBitsCaption
      // 
      this.lastRunRecordDiagEnableCopyModeBitsCaption.AutoSize = true;
      this.lastRunRecordDiagEnableCopyModeBitsCaption.Location = new System.Drawing.Point(7, 19);
      this.lastRunRecordDiagEnableCopyModeBitsCaption.Name = "lastRunRecordDiagEnableCopyModeBitsCaption";
      this.lastRunRecordDiagEnableCopyModeBitsCaption.Size = new System.Drawing.Size(103, 13);
      this.lastRunRecordDiagEnableCopyModeBitsCaption.TabIndex = 0;
      this.lastRunRecordDiagEnableCopyModeBitsCaption.Text = "~Show Input Image:";
      // 
      // lastRunRecordDiagEnableUnsetImageBits
      // 
      this.lastRunRecordDiagEnableUnsetImageBits.AutoSize = true;
      this.mPropertyProvider.SetBitsToClearMask(this.lastRunRecordDiagEnableUnsetImageBits, 3);
      this.mElectricProvider.SetElectric(this.lastRunRecordDiagEnableUnsetImageBits, true);
      this.mElectricProvider.SetElectricIconHidden(this.lastRunRecordDiagEnableUnsetImageBits, true);
      this.lastRunRecordDiagEnableUnsetImageBits.Location = new System.Drawing.Point(387, 19);
      this.lastRunRecordDiagEnableUnsetImageBits.Name = "lastRunRecordDiagEnableUnsetImageBits";
      this.mPropertyProvider.SetPath(this.lastRunRecordDiagEnableUnsetImageBits, "LastRunRecordDiagEnable");
      this.lastRunRecordDiagEnableUnsetImageBits.Size = new System.Drawing.Size(58, 17);
      this.lastRunRecordDiagEnableUnsetImageBits.TabIndex = 0;
      this.lastRunRecordDiagEnableUnsetImageBits.Text = "~None";
      this.lastRunRecordDiagEnableUnsetImageBits.UseVisualStyleBackColor = true;
      // 
      // lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit
      // 
      this.lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit.AutoSize = true;
      this.mPropertyProvider.SetBitsToClearMask(this.lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit, 2);
      this.mPropertyProvider.SetBitsToSetMask(this.lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit, 1);
      this.mElectricProvider.SetElectric(this.lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit, true);
      this.lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit.Location = new System.Drawing.Point(153, 19);
      this.lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit.Name = "lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit";
      this.mPropertyProvider.SetPath(this.lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit, "LastRunRecordDiagEnable");
      this.lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit.Size = new System.Drawing.Size(96, 17);
      this.lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit.TabIndex = 0;
      this.lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit.Text = "~Without Copy";
      this.lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit.UseVisualStyleBackColor = true;
      // 
      // lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit
      // 
      this.lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit.AutoSize = true;
      this.mPropertyProvider.SetBitsToClearMask(this.lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit, 1);
      this.mPropertyProvider.SetBitsToSetMask(this.lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit, 2);
      this.mElectricProvider.SetElectric(this.lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit, true);
      this.mElectricProvider.SetElectricIconHidden(this.lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit, true);
      this.lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit.Location = new System.Drawing.Point(280, 19);
      this.lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit.Name = "lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit";
      this.mPropertyProvider.SetPath(this.lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit, "LastRunRecordDiagEnable");
      this.lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit.Size = new System.Drawing.Size(81, 17);
      this.lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit.TabIndex = 0;
      this.lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit.Text = "~With Copy";
      this.lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit.UseVisualStyleBackColor = true;
      // 
      // chkShowRegion
      // 
      this.chkShowRegion.AutoSize = true;
      this.mElectricProvider.SetElectric(this.chkShowRegion, true);
      this.chkShowRegion.Location = new System.Drawing.Point(13, 46);
      this.mPropertyProvider.SetMask(this.chkShowRegion, 4);
      this.mPropertyProvider.SetMaskEnabled(this.chkShowRegion, true);
      this.chkShowRegion.Name = "chkShowRegion";
      this.mPropertyProvider.SetPath(this.chkShowRegion, "LastRunRecordDiagEnable");
      this.chkShowRegion.Size = new System.Drawing.Size(97, 17);
      this.chkShowRegion.TabIndex = 0;
      this.chkShowRegion.Text = "~Show Region";
      this.chkShowRegion.UseVisualStyleBackColor = true;
      // 
      // tpgResults
      // 
      this.tpgResults.Controls.Add(this.custLocalResult);

      this.tpgResults.Location = new System.Drawing.Point(4, 22);
      this.tpgResults.Name = "tpgResults";
      this.tpgResults.Size = new System.Drawing.Size(481, 354);
      this.tpgResults.TabIndex = 1;
      this.tpgResults.Text = "Results";
      // 
      // custLocalResult
      // 
      this.custLocalResult.Location = new System.Drawing.Point(8, 13);
      this.custLocalResult.Name = "custLocalResult";
      this.custLocalResult.Size = new System.Drawing.Size(462, 323);
      this.custLocalResult.TabIndex = 0;
      // 
      // chkComputePixelCountsDiagImage
      // 
      this.chkComputePixelCountsDiagImage.AutoSize = true;
      this.mElectricProvider.SetElectric(this.chkComputePixelCountsDiagImage, true);
      this.chkComputePixelCountsDiagImage.Location = new System.Drawing.Point(29, 289);
      this.chkComputePixelCountsDiagImage.Name = "chkComputePixelCountsDiagImage";
      this.mPropertyProvider.SetPath(this.chkComputePixelCountsDiagImage, "RunParams.ComputePixelCountsDiagImage");
      this.chkComputePixelCountsDiagImage.Size = new System.Drawing.Size(221, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkComputePixelCountsDiagImage, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableControl);
      this.chkComputePixelCountsDiagImage.TabIndex = 23;
      this.chkComputePixelCountsDiagImage.Text = "~Compute Pixel Counts Diagnostic Image";
      this.chkComputePixelCountsDiagImage.UseVisualStyleBackColor = true;
      // 
      // chkIncludeHistogram
      // 
      this.chkIncludeHistogram.AutoSize = true;
      this.mElectricProvider.SetElectric(this.chkIncludeHistogram, true);
      this.chkIncludeHistogram.Location = new System.Drawing.Point(29, 266);
      this.chkIncludeHistogram.Name = "chkIncludeHistogram";
      this.mPropertyProvider.SetPath(this.chkIncludeHistogram, "RunParams.IncludeHistogramInResult");
      this.chkIncludeHistogram.Size = new System.Drawing.Size(197, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkIncludeHistogram, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableControl);
      this.chkIncludeHistogram.TabIndex = 22;
      this.chkIncludeHistogram.Text = "~Include Histogram In Result Object";
      this.chkIncludeHistogram.UseVisualStyleBackColor = true;
      // 
      // numMeanPlusStdDevMult
      // 
      this.mElectricProvider.SetElectric(this.numMeanPlusStdDevMult, true);
      this.numMeanPlusStdDevMult.Increment = 0.1D;
      this.numMeanPlusStdDevMult.Location = new System.Drawing.Point(135, 46);
      this.numMeanPlusStdDevMult.Name = "numMeanPlusStdDevMult";
      this.mPropertyProvider.SetPath(this.numMeanPlusStdDevMult, "RunParams.StdDevMult");
      this.numMeanPlusStdDevMult.Size = new System.Drawing.Size(73, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numMeanPlusStdDevMult, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableControl);
      this.numMeanPlusStdDevMult.TabIndex = 21;
      // 
      // numHighTailFrac
      // 
      this.mElectricProvider.SetElectric(this.numHighTailFrac, true);
      this.numHighTailFrac.Increment = 0.01D;
      this.numHighTailFrac.Location = new System.Drawing.Point(358, 13);
      this.numHighTailFrac.Maximum = 1D;
      this.numHighTailFrac.Minimum = 0D;
      this.numHighTailFrac.Name = "numHighTailFrac";
      this.mPropertyProvider.SetPath(this.numHighTailFrac, "RunParams.HighTailFrac");
      this.numHighTailFrac.Size = new System.Drawing.Size(73, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numHighTailFrac, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableControl);
      this.numHighTailFrac.TabIndex = 20;
      this.numHighTailFrac.Value = 0.1D;
      // 
      // numLowTailFrac
      // 
      this.mElectricProvider.SetElectric(this.numLowTailFrac, true);
      this.numLowTailFrac.Increment = 0.01D;
      this.numLowTailFrac.Location = new System.Drawing.Point(135, 14);
      this.numLowTailFrac.Maximum = 1D;
      this.numLowTailFrac.Minimum = 0D;
      this.numLowTailFrac.Name = "numLowTailFrac";
      this.mPropertyProvider.SetPath(this.numLowTailFrac, "RunParams.LowTailFrac");
      this.numLowTailFrac.Size = new System.Drawing.Size(73, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numLowTailFrac, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableControl);
      this.numLowTailFrac.TabIndex = 12;
      this.numLowTailFrac.Value = 0.1D;
      // 
      // chkHeightRangeEnabled
      // 
      this.chkHeightRangeEnabled.AutoSize = true;
      this.mElectricProvider.SetElectric(this.chkHeightRangeEnabled, true);
      this.chkHeightRangeEnabled.Location = new System.Drawing.Point(29, 103);
      this.chkHeightRangeEnabled.Name = "chkHeightRangeEnabled";
      this.mPropertyProvider.SetPath(this.chkHeightRangeEnabled, "RunParams.HeightRangeFilterEnabled");
      this.chkHeightRangeEnabled.Size = new System.Drawing.Size(146, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkHeightRangeEnabled, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableControl);
      this.chkHeightRangeEnabled.TabIndex = 24;
      this.chkHeightRangeEnabled.Text = "~Use Height Range Filter";
      this.chkHeightRangeEnabled.UseVisualStyleBackColor = true;
      // 
      // nudHeightRangeLow
      // 
      this.mElectricProvider.SetElectric(this.nudHeightRangeLow, true);
      this.nudHeightRangeLow.Location = new System.Drawing.Point(84, 19);
      this.nudHeightRangeLow.Name = "nudHeightRangeLow";
      this.mPropertyProvider.SetPath(this.nudHeightRangeLow, "RunParams.HeightRangeFilterLow");
      this.nudHeightRangeLow.Size = new System.Drawing.Size(73, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.nudHeightRangeLow, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableControl);
      this.nudHeightRangeLow.TabIndex = 26;
      this.nudHeightRangeLow.Value = -100D;
      // 
      // nudHeightRangeHigh
      // 
      this.mElectricProvider.SetElectric(this.nudHeightRangeHigh, true);
      this.nudHeightRangeHigh.Location = new System.Drawing.Point(218, 19);
      this.nudHeightRangeHigh.Name = "nudHeightRangeHigh";
      this.mPropertyProvider.SetPath(this.nudHeightRangeHigh, "RunParams.HeightRangeFilterHigh");
      this.nudHeightRangeHigh.Size = new System.Drawing.Size(73, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.nudHeightRangeHigh, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableControl);
      this.nudHeightRangeHigh.TabIndex = 27;
      this.nudHeightRangeHigh.Value = 100D;
      // 
      // lblHeightRangeLow
      // 
      this.lblHeightRangeLow.AutoSize = true;
      this.lblHeightRangeLow.Location = new System.Drawing.Point(41, 23);
      this.lblHeightRangeLow.Name = "lblHeightRangeLow";
      this.lblHeightRangeLow.Size = new System.Drawing.Size(37, 13);
      this.lblHeightRangeLow.TabIndex = 28;
      this.lblHeightRangeLow.Text = "~Low:";
      // 
      // lblHeightRangeHigh
      // 
      this.lblHeightRangeHigh.AutoSize = true;
      this.lblHeightRangeHigh.Location = new System.Drawing.Point(171, 23);
      this.lblHeightRangeHigh.Name = "lblHeightRangeHigh";
      this.lblHeightRangeHigh.Size = new System.Drawing.Size(39, 13);
      this.lblHeightRangeHigh.TabIndex = 29;
      this.lblHeightRangeHigh.Text = "~High:";
      // 
      // lblLowTailFrac
      // 
      this.lblLowTailFrac.AutoSize = true;
      this.lblLowTailFrac.Location = new System.Drawing.Point(26, 17);
      this.lblLowTailFrac.Name = "lblLowTailFrac";
      this.lblLowTailFrac.Size = new System.Drawing.Size(81, 13);
      this.lblLowTailFrac.TabIndex = 30;
      this.lblLowTailFrac.Text = "~Low Tail Frac:";
      // 
      // lblHighTailFrac
      // 
      this.lblHighTailFrac.AutoSize = true;
      this.lblHighTailFrac.Location = new System.Drawing.Point(246, 17);
      this.lblHighTailFrac.Name = "lblHighTailFrac";
      this.lblHighTailFrac.Size = new System.Drawing.Size(83, 13);
      this.lblHighTailFrac.TabIndex = 32;
      this.lblHighTailFrac.Text = "~High Tail Frac:";
      // 
      // lblStdDevMult
      // 
      this.lblStdDevMult.AutoSize = true;
      this.lblStdDevMult.Location = new System.Drawing.Point(26, 53);
      this.lblStdDevMult.Name = "lblStdDevMult";
      this.lblStdDevMult.Size = new System.Drawing.Size(97, 13);
      this.lblStdDevMult.TabIndex = 33;
      this.lblStdDevMult.Text = "~StdDev Multiplier:";
      // 
      // radHeightRangeInclude
      // 
      this.radHeightRangeInclude.AutoSize = true;
      this.mPropertyProvider.SetBitsToClearMask(this.radHeightRangeInclude, 1);
      this.mElectricProvider.SetElectric(this.radHeightRangeInclude, true);
      this.radHeightRangeInclude.Location = new System.Drawing.Point(44, 45);
      this.radHeightRangeInclude.Name = "radHeightRangeInclude";
      this.mPropertyProvider.SetPath(this.radHeightRangeInclude, "RunParams.HeightRangeFilterMode");
      this.radHeightRangeInclude.Size = new System.Drawing.Size(182, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.radHeightRangeInclude, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableControl);
      this.radHeightRangeInclude.TabIndex = 34;
      this.radHeightRangeInclude.TabStop = true;
      this.radHeightRangeInclude.Text = "~Include Values in Height Range";
      this.radHeightRangeInclude.UseVisualStyleBackColor = true;
      // 
      // radHeightRangeExclude
      // 
      this.radHeightRangeExclude.AutoSize = true;
      this.mPropertyProvider.SetBitsToSetMask(this.radHeightRangeExclude, 1);
      this.mElectricProvider.SetElectric(this.radHeightRangeExclude, true);
      this.radHeightRangeExclude.Location = new System.Drawing.Point(44, 68);
      this.radHeightRangeExclude.Name = "radHeightRangeExclude";
      this.mPropertyProvider.SetPath(this.radHeightRangeExclude, "RunParams.HeightRangeFilterMode");
      this.radHeightRangeExclude.Size = new System.Drawing.Size(185, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.radHeightRangeExclude, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableControl);
      this.radHeightRangeExclude.TabIndex = 35;
      this.radHeightRangeExclude.TabStop = true;
      this.radHeightRangeExclude.Text = "~Exclude Values in Height Range";
      this.radHeightRangeExclude.UseVisualStyleBackColor = true;
      // 
      // grpHeightRangeFilter
      // 
      this.grpHeightRangeFilter.Controls.Add(this.radHeightRangeExclude);
      this.grpHeightRangeFilter.Controls.Add(this.radHeightRangeInclude);
      this.grpHeightRangeFilter.Controls.Add(this.lblHeightRangeHigh);
      this.grpHeightRangeFilter.Controls.Add(this.lblHeightRangeLow);
      this.grpHeightRangeFilter.Controls.Add(this.nudHeightRangeHigh);
      this.grpHeightRangeFilter.Controls.Add(this.nudHeightRangeLow);
      this.grpHeightRangeFilter.Location = new System.Drawing.Point(17, 106);
      this.grpHeightRangeFilter.Name = "grpHeightRangeFilter";
      this.grpHeightRangeFilter.Size = new System.Drawing.Size(312, 105);
      this.grpHeightRangeFilter.TabIndex = 36;
      this.grpHeightRangeFilter.TabStop = false;
      // 
      // Cog3DRangeImageHeightCalculatorEditV2
      // 
      this.Name = "Cog3DRangeImageHeightCalculatorEditV2";
      this.Size = new System.Drawing.Size(748, 426);
      ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
      this.tabControl.ResumeLayout(false);
      this.tpgSettings.ResumeLayout(false);
      this.tpgSettings.PerformLayout();
      this.tpgRegion.ResumeLayout(false);
      this.tpgGraphics.ResumeLayout(false);
      this.currentRecordEnableGroup.ResumeLayout(false);
      this.currentRecordEnableGroup.PerformLayout();
      this.lastRunRecordDiagEnableGroup.ResumeLayout(false);
      this.lastRunRecordDiagEnableGroup.PerformLayout();
      this.tpgResults.ResumeLayout(false);
      this.grpHeightRangeFilter.ResumeLayout(false);
      this.grpHeightRangeFilter.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

  }
}
