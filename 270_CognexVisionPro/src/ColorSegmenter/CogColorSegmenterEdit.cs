/*
 * Edits a color segmenter tool. The control binds to the tool set in Subject, shows its run
 * parameters on four tabs (Colors, Range, Region, Graphics) and writes the user's edits back to
 * the tool. Changes come in through Tool_Changed and runParams_Changed, which call the Fill*Tab
 * methods. Edits go out through the event handlers, which set tool properties and, in electric
 * mode, rerun the tool through RunIfElectric. Adding a color is a two-step mode: an Add request
 * sets bEditingColor, turns on a point-marker or region graphic through the tool's
 * CurrentRecordEnable bits and shows a picker panel, and Accept or Cancel clears both. The tool's
 * UserData holds state shared across edits: the picker graphics under fixed keys, and a cache of
 * per-plane histograms that the Range tab reads.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using Cognex.VisionPro.ColorSegmenter.Implementation.Resources;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.ImageProcessing;

namespace Cognex.VisionPro.ColorSegmenter
{
  [System.Obsolete("This class is obsolete.  Please use CogColorSegmenterEditV2 instead.")]
	[System.ComponentModel.DesignTimeVisible(true)]
	public partial class CogColorSegmenterEdit : Cognex.VisionPro.CogToolEditControlBase
	{
    #region Private Data
    //-------------------------------------------------------------------------
    //      Private Data
    //-------------------------------------------------------------------------
    private bool bEditingColor;
    /// <summary>
    /// The RunParams object whose Changed event this control is subscribed to. It is kept
    /// separately so the handler can be detached from the old object after the tool's RunParams has
    /// been replaced.
    /// </summary>
    private CogColorSegmenter mRunParams;
    #endregion Private Data

    #region Public Methods
    //-------------------------------------------------------------------------
    //      Public Methods
    //-------------------------------------------------------------------------
    public CogColorSegmenterEdit()
    {
      // InitializeComponent must run first, because localizeGUI overwrites the designer's texts
      // and tooltips with localized strings.
      InitializeComponent();

      // Handle UI Resources
      this.localizeGUI();

      // Start outside the add-color mode, with no RunParams subscription; both are set up once a
      // Subject is assigned.
      bEditingColor = false;
      mRunParams = null;
      // Lets the property provider mark the checkboxes bound to tool properties (ckRegion,
      // ckSegImage, ckOverlay) with the same electric indicators as the rest of the control.
      cogToolPropertyProvider1.ElectricProvider = this.electricProvider;
    }
    #endregion Public Methods

    #region Public Properties
    //-------------------------------------------------------------------------
    //      Public Properties
    //-------------------------------------------------------------------------
    public new Cognex.VisionPro.ColorSegmenter.CogColorSegmenterTool Subject
    {
      get
      {
        // The "as" cast returns null when the base holds no subject or a subject of another type,
        // so every caller of Subject in this class must handle null.
        return this.GetSubject() as Cognex.VisionPro.ColorSegmenter.CogColorSegmenterTool;
      }
      set
      {
        // Goes through the base SetSubject, which drives the OnSubjectChanging and
        // OnSubjectChanged overrides below.
        this.SetSubject(value);
      }
    }
    #endregion Public Properties

    #region Protected Methods
    //-------------------------------------------------------------------------
    //      Protected Methods
    //-------------------------------------------------------------------------
    protected override void OnCreateControl()
    {
      // Each handler is removed before it is added, so repeated OnCreateControl calls leave one
      // registration per event; removing a delegate that was never added has no effect.
      base.OnCreateControl();
      this.colorListCtrl1.SubjectChanged -= new ColorListCtrl.SubjectChangedDelegate(colorListCtrl1_SubjectChanged);
      this.colorListCtrl1.SubjectModified -= new ColorListCtrl.SubjectModifiedDelegate(colorListCtrl1_SubjectModified);
      this.colorListCtrl1.SubjectEdited -= new ColorListCtrl.SubjectEditedDelegate(colorListCtrl1_SubjectEdited);
      this.colorListCtrl1.SelectedChanged -= new ColorListCtrl.SelectedChangedDelegate(colorListCtrl1_SelectedChanged);
      this.colorHistoEdit1.HistoSettingsChanged -= new ColorHistoEdit.HistoSettingsChangedEventHandler(colorHistoEdit1_HistoSettingsChanged);
      this.colorListCtrl1.SubjectChanged += new ColorListCtrl.SubjectChangedDelegate(colorListCtrl1_SubjectChanged);
      this.colorListCtrl1.SubjectModified += new ColorListCtrl.SubjectModifiedDelegate(colorListCtrl1_SubjectModified);
      this.colorListCtrl1.SubjectEdited += new ColorListCtrl.SubjectEditedDelegate(colorListCtrl1_SubjectEdited);
      this.colorListCtrl1.SelectedChanged += new ColorListCtrl.SelectedChangedDelegate(colorListCtrl1_SelectedChanged);
      this.colorHistoEdit1.HistoSettingsChanged += new ColorHistoEdit.HistoSettingsChangedEventHandler(colorHistoEdit1_HistoSettingsChanged);

      // The Floating Results button doesn't do anything for this tool, so hide it.
      this.tbbFloatingResults.Visible = false;

      // Electric vs. Normal - default to Normal
      this.electricProvider.Active = false;

      // Have color histogram edit use our electric settings NOW
      this.colorHistoEdit1.ElectricIndicators = false;

      // ToolTips - default to off
      _toolTips.Active = false;

      // Make sure the control's tooltip setting matches the default.
      this.colorListCtrl1.ShowToolTips = false;
      // The histogram control exposes its ToolTip object, not a ShowToolTips flag, so it is
      // switched off through ToolTip.Active.
      this.colorHistoEdit1.ToolTip.Active = false;
      this.cogRegionEdit1.ShowToolTips = false;
      this.ctrlColorFromPoint.ShowToolTips = false;
      this.ctrlColorFromRegion.ShowToolTips = false;
      this.ctrlRegionForColor.ShowToolTips = false;
      this.ctrlSelectedColorEdit.ShowToolTips = false;
    }

    /// <summary>
    /// The child controls are disposed after the branch below, so they are disposed whether or not
    /// disposing is true.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }

      // Detaches the handlers wired in OnCreateControl before the child controls are disposed, so
      // no event from them reaches this control afterwards.
      this.colorListCtrl1.SubjectChanged -= new ColorListCtrl.SubjectChangedDelegate(colorListCtrl1_SubjectChanged);
      this.colorListCtrl1.SubjectModified -= new ColorListCtrl.SubjectModifiedDelegate(colorListCtrl1_SubjectModified);
      this.colorListCtrl1.SubjectEdited -= new ColorListCtrl.SubjectEditedDelegate(colorListCtrl1_SubjectEdited);
      this.colorListCtrl1.SelectedChanged -= new ColorListCtrl.SelectedChangedDelegate(colorListCtrl1_SelectedChanged);
      this.colorHistoEdit1.HistoSettingsChanged -= new ColorHistoEdit.HistoSettingsChangedEventHandler(colorHistoEdit1_HistoSettingsChanged);
      // Make sure this control cleans up all connections to the tool.
      this.Subject = null;

      // These child controls hold subjects taken from the tool (color ranges, regions, colors), so
      // each is disposed explicitly before the base cleanup.
      this.colorListCtrl1.Dispose();
      this.ctrlColorFromPoint.Dispose();
      this.ctrlColorFromRegion.Dispose();
      this.ctrlRegionForColor.Dispose();
      this.ctrlSelectedColorEdit.Dispose();
      this.colorHistoEdit1.Dispose();
      this.cogRegionEdit1.Dispose();

      base.Dispose(disposing);
    }

    /// <summary>
    /// Runs while the old tool is still the Subject, so the edits below apply to the tool being
    /// left.
    /// </summary>
    protected override void OnSubjectChanging(EventArgs e)
    {
      base.OnSubjectChanging(e);

      // Make sure this control releases all resources attachted to the subject tool.
      CogColorSegmenterTool tool = this.Subject;

      // Make sure we leave the point marker and the region off.
      if (tool != null)
      {
        // While a color is being picked, the tool shows the temporary point marker or region
        // through its CurrentRecordEnable bits. Clearing both keeps them from staying on the old
        // tool after the editor moves to another one.
        if (bEditingColor)
        {
          tool.CurrentRecordEnable &= ~(CogColorSegmenterCurrentRecordConstants.Region | CogColorSegmenterCurrentRecordConstants.PointMarker);
        }
      }
      // Reset unconditionally so the next tool starts outside the add-color mode, even when there
      // was no old tool.
      bEditingColor = false;
    }

    protected override void OnSubjectChanged(EventArgs e)
    {
      base.OnSubjectChanged(e);

      // Points the property provider at the new tool so the checkboxes bound to
      // LastRunRecordEnable and LastRunRecordDiagEnable follow it.
      this.cogToolPropertyProvider1.Subject = this.Subject;

      // Stays null when there is no tool or no RunParams, which leaves the color list empty.
      CogColorRangeCollection colorRanges = null;
      if (this.Subject != null && this.Subject.RunParams != null)
      {
        colorRanges = this.Subject.RunParams.ColorRangeCollection;
      }
      this.colorListCtrl1.Subject = colorRanges;

      this.cogRegionEdit1.Subject = (Subject != null) ? Subject.Region : null;

      // Detach from the previous RunParams before taking the new one; otherwise the old object
      // would keep calling runParams_Changed.
      if (mRunParams != null)
      {
        mRunParams.Changed -= new CogChangedEventHandler(runParams_Changed);
      }
      mRunParams = (this.Subject == null) ? null : this.Subject.RunParams;
      if (mRunParams != null)
      {
        mRunParams.Changed += new CogChangedEventHandler(runParams_Changed);
      }

      // All tabs except Region are refilled here; Region was bound directly above through
      // cogRegionEdit1.Subject.
      this.FillColorsTab();
      this.FillRangeTab();
      this.FillGraphicsTab();
    }

    protected override void OnHelpClick()
    {
      // Opens the named topic in the named help file.
      ShowHelp("ControlReference.chm", "CognexColorSegmenter.ColorSegmenter.html");
    }

    protected override void OnElectricClick(bool pressed)
    {
      base.OnElectricClick(pressed);
      // The histogram control keeps its own electric flag, so it is synced after the base has
      // toggled the shared provider.
      this.colorHistoEdit1.ElectricIndicators = this.electricProvider.Active;
    }

    protected override void OnToolTipsClick(bool pressed)
    {
      base.OnToolTipsClick(pressed);

      // Make sure all image edit controls have tooltips turned on/off properly.
      this.colorListCtrl1.ShowToolTips = _toolTips.Active;
      // Each child control keeps its own tooltip setting, so the control-wide state in _toolTips
      // is copied to every one of them.
      this.colorHistoEdit1.ToolTip.Active = _toolTips.Active;
      this.cogRegionEdit1.ShowToolTips = _toolTips.Active;
      this.ctrlColorFromPoint.ShowToolTips = _toolTips.Active;
      this.ctrlColorFromRegion.ShowToolTips = _toolTips.Active;
      this.ctrlRegionForColor.ShowToolTips = _toolTips.Active;
      this.ctrlSelectedColorEdit.ShowToolTips = _toolTips.Active;
    }

    /// <summary>
    /// Raised by the RunParams object this control is subscribed to in mRunParams.
    /// </summary>
    void runParams_Changed(object sender, CogChangedEventArgs e)
    {
      // The list control is rebound only when the change flags include the collection itself;
      // other RunParams changes keep the same collection, and the list is left as is.
      if ((e.StateFlags & CogColorSegmenter.SfColorRangeCollection) != 0)
      {
        CogColorRangeCollection colorRanges = (mRunParams != null) ? mRunParams.ColorRangeCollection : null;
        this.colorListCtrl1.Subject = colorRanges;
      }
      // Both tabs are refilled for every RunParams change. FillColorsTab returns at once while a
      // color is being picked.
      this.FillColorsTab();
      this.FillRangeTab();
    }

    protected override void Tool_Changed(object sender, CogChangedEventArgs e)
    {
      // Tool events may come from a worker thread. Invoke reruns this method on the UI thread with
      // the same arguments and waits, and the return stops the first call from touching controls
      // off-thread.
      if (InvokeRequired)
      {
        Invoke(new CogChangedEventHandler(Tool_Changed), sender, e);
        return;
      }

      base.Tool_Changed(sender, e);

      // Each flag records whether a given tool property changed in this event; they decide below
      // which tabs need a refill.
      bool CurrentRecordEnable = ((e.StateFlags & CogColorSegmenterTool.SfCurrentRecordEnable) != 0);
      bool InputImage = ((e.StateFlags & CogColorSegmenterTool.SfInputImage) != 0);
      bool RunParams = ((e.StateFlags & CogColorSegmenterTool.SfRunParams) != 0);
      bool Region = ((e.StateFlags & CogColorSegmenterTool.SfRegion) != 0);
      bool LastRunRecordEnable = ((e.StateFlags & CogColorSegmenterTool.SfLastRunRecordEnable) != 0);
      bool LastRunRecordDiagEnable = ((e.StateFlags & CogColorSegmenterTool.SfLastRunRecordDiagEnable) != 0);
      bool OverlayColor = ((e.StateFlags & CogColorSegmenterTool.SfOverlayColor) != 0);

      // A new RunParams object replaces the old one, so the subscription and the color list move
      // to it, as in OnSubjectChanged.
      if (RunParams)
      {
        if (mRunParams != null)
        {
          mRunParams.Changed -= new CogChangedEventHandler(runParams_Changed);
        }
        mRunParams = (this.Subject == null) ? null : this.Subject.RunParams;

        CogColorRangeCollection colorRanges = null;
        if (mRunParams != null)
        {
          colorRanges = mRunParams.ColorRangeCollection;
          mRunParams.Changed += new CogChangedEventHandler(runParams_Changed);
        }
        this.colorListCtrl1.Subject = colorRanges;
      }
      // The Colors tab depends on the record-enable bits (which picker panel to show), the input
      // image and the color collection.
      if (CurrentRecordEnable || InputImage || RunParams)
      {
        this.FillColorsTab();
      }
      if (RunParams)
      {
        this.FillRangeTab();
      }
      // The Region tab shows the tool's region over the input image, so a change to either one
      // refreshes it.
      if (Region || InputImage)
      {
        this.FillRegionTab();
      }
      // The Graphics tab shows the record flags and the overlay color.
      if (LastRunRecordEnable || LastRunRecordDiagEnable || OverlayColor)
      {
        this.FillGraphicsTab();
      }
    }
    #endregion Protected Methods

    #region Private Methods
    //-------------------------------------------------------------------------
    //      Private Methods
    //-------------------------------------------------------------------------
    private void RunIfElectric()
    {
      // Reruns the tool only in electric mode, and only when a run can do something useful: a
      // tool, RunParams, a collection with at least one color range and an input image must all
      // exist. Otherwise it returns silently.
      if (!this.electricProvider.Active)
      {
        return;
      }
      if (this.Subject == null)
      {
        return;
      }
      if (this.Subject.RunParams == null)
      {
        return;
      }
      if (this.Subject.RunParams.ColorRangeCollection == null)
      {
        return;
      }
      if (this.Subject.RunParams.ColorRangeCollection.Count < 1)
      {
        return;
      }
      if (this.Subject.InputImage == null)
      {
        return;
      }
      // Runs synchronously on the calling thread; results come back through the tool's Changed
      // events.
      this.Subject.Run();
    }

    //-------------------------------------------------------------------------
    //      Private Methods - Event Handlers
    //-------------------------------------------------------------------------
    private void colorHistoEdit1_HistoSettingsChanged(object sender)
    {
      // UpdatingControl is true while a Fill* method writes to the controls, so changes made by
      // code are not taken as user edits.
      if (this.UpdatingControl) return;
      if (this.Subject == null) return;
      RunIfElectric();
    }

    /// <summary>
    /// Starts the pick-from-point mode. It needs an allocated input image and no other pick in
    /// progress, and it ends in btnColorFromPointAccept_Click or btnColorFromPointCancel_Click.
    /// </summary>
    private void colorListCtrl1_AddPickColorRequested()
    {
      if (this.UpdatingControl) return;
      if (this.Subject == null) return;

      // Make sure nothing is currently being edited.
      if (bEditingColor) return;

      // Only allow this if there is an input image
      if (this.Subject.InputImage == null) return;
      // An image object can exist without pixel data; the picker reads pixels, so an unallocated
      // image is refused.
      if (!this.Subject.InputImage.Allocated) return;

      // Set flag so that the point marker doesn't get displayed until the 
      // Accept or Cancel button is pressed.
      bEditingColor = true;

      // Turn on the controls for getting a color from a point in the image.
      gbColorFromPoint.Visible = true;
      // Unlike the region mode, the color list stays visible here and is only disabled.
      colorListCtrl1.Enabled = false;
      gbSelectedColor.Visible = false;    // Must have this control toggle with the color list

      // Place a point marker in the image near the center
      CogPointMarker pointMarker;

      // The marker is kept in the tool's UserData, so a later pick starts where the previous one
      // left the marker.
      if (this.Subject.UserData.Contains("PointMarkerForCreatingColor"))
      {
        // If the stored entry is not a CogPointMarker, the "as" cast yields null.
        pointMarker = this.Subject.UserData["PointMarkerForCreatingColor"] as CogPointMarker;
      }
      else
      {
        pointMarker = new CogPointMarker();
        pointMarker.Interactive = true;
        pointMarker.GraphicDOFEnable = CogPointMarkerDOFConstants.All;
        pointMarker.GraphicType = CogPointMarkerGraphicTypeConstants.X;
        pointMarker.SelectedSpaceName = "#";                  // always use universal coordinates
        // Example: a 640 x 480 image places the marker at (320, 240).
        pointMarker.X = 0.5 * Subject.InputImage.Width;       // near the center
        pointMarker.Y = 0.5 * Subject.InputImage.Height;      // near the center
        this.Subject.UserData.Add("PointMarkerForCreatingColor", pointMarker);
      }

      // Init the color this controls uses
      CogImageColorSpaceConstants colorSpace = this.Subject.InputImage.ColorSpace;
      // The new color starts in the input image's color space; its plane values are then read from
      // the image at the marker by InputViaPointMarker.
      CogSimpleColor newColor = new CogSimpleColor(colorSpace);
      // See newColorName: with no existing "Pnt_" names this gives "Pnt_00".
      newColor.Name = newColorName("Pnt_");

      // Activate the control
      ctrlColorFromPoint.Image = this.Subject.InputImage;
      ctrlColorFromPoint.PointMarker = pointMarker;
      ctrlColorFromPoint.Subject = newColor;
      // Tells the picker control to take its color from the image at the marker position.
      ctrlColorFromPoint.InputViaPointMarker();

      // Turn on the point marker
      CogColorSegmenterCurrentRecordConstants currentRecordEnable;
      // ORing keeps the other record bits unchanged and adds the point-marker bit. FillColorsTab
      // also reads this bit to decide which panel to show.
      currentRecordEnable = this.Subject.CurrentRecordEnable | CogColorSegmenterCurrentRecordConstants.PointMarker;
      this.Subject.CurrentRecordEnable = currentRecordEnable;

      // Mark it as selected
      ICogGraphicInteractive graphic = (ICogGraphicInteractive)pointMarker;
      // Selecting the graphic lets the user drag it on the display at once.
      graphic.Selected = true;
    }

    /// <summary>
    /// Raised when the list control gets a different collection.
    /// </summary>
    private void colorListCtrl1_SubjectChanged(object sender)
    {
      // Must always sync the edit
      this.SyncSelectedColor();

      if (this.UpdatingControl) return;
      if (this.Subject == null) return;
      // Every path that changes the list's collection or selection refills the Range tab, so it
      // always shows the selected item.
      this.FillRangeTab();
    }

    /// <summary>
    /// Raised when the collection's contents change, for example when an item is added or removed.
    /// </summary>
    private void colorListCtrl1_SubjectModified(object sender)
    {
      // Must always sync the edit
      this.SyncSelectedColor();

      if (this.UpdatingControl) return;
      if (this.Subject == null) return;
      this.FillRangeTab();
    }

    /// <summary>
    /// An edit to a color value reruns the tool in electric mode; it needs no tab refill.
    /// </summary>
    private void colorListCtrl1_SubjectEdited(object sender)
    {
      if (this.UpdatingControl) return;
      if (this.Subject == null) return;
      RunIfElectric();
    }

    /// <summary>
    /// selectedIndex is not used; the handlers below read colorListCtrl1.Selected instead.
    /// </summary>
    private void colorListCtrl1_SelectedChanged(object sender, int selectedIndex)
    {
      // Must always sync the edit
      this.SyncSelectedColor();

      if (this.UpdatingControl) return;
      if (this.Subject == null) return;
      this.FillRangeTab();
    }

    /// <summary>
    /// Starts the pick-from-region mode. It has the same guards as the point mode, but the color
    /// list is hidden because the region panel covers the same area.
    /// </summary>
    private void colorListCtrl1_AddRegionColorRequested()
    {
      if (this.UpdatingControl) return;
      if (this.Subject == null) return;

      // Make sure nothing is currently being edited.
      if (bEditingColor) return;

      // Only allow this if there is an input image
      if (this.Subject.InputImage == null) return;
      if (!this.Subject.InputImage.Allocated) return;

      // Set flag so that the region doesn't get displayed until the Accept
      // or Cancel button is pressed.
      bEditingColor = true;

      // Turn on the controls for getting a color from a region in the image.
      // Priority: This control needs to be displayed *before* colorListCtrl1
      //           is made invisible.  This is needed for the next step.
      gbColorFromRegion.Visible = true;
      // The list is both disabled and hidden, which matches what FillColorsTab sets when the
      // Region record bit is on.
      colorListCtrl1.Enabled = false;
      colorListCtrl1.Visible = false;
      gbSelectedColor.Visible = false;    // Must have this control toggle with the color list

      // Place a roi in the image near the center if no roi is present
      ICogRegion roi;

      // The rectangle is kept in UserData, so a later region pick reuses the last placed region.
      if (this.Subject.UserData.Contains("RegionForCreatingColor"))
      {
        roi = this.Subject.UserData["RegionForCreatingColor"] as ICogRegion;
      }
      else
      {
        double imageWidth = Subject.InputImage.Width;
        double imageHeight = Subject.InputImage.Height;

        CogRectangle rectangle = new CogRectangle();
        rectangle.Interactive = true;
        rectangle.GraphicDOFEnable = CogRectangleDOFConstants.All;
        rectangle.SelectedSpaceName = "#";                   // always use universal coordinates
        // Example: a 640 x 480 image gives a rectangle centered at (320, 240), 192 wide and 144
        // high.
        rectangle.SetCenterWidthHeight(0.5 * imageWidth, 0.5 * imageHeight, 0.3 * imageWidth, 0.3 * imageHeight);          // near the center

        roi = rectangle;
        this.Subject.UserData.Add("RegionForCreatingColor", roi);
      }

      // Init the color this controls uses
      CogImageColorSpaceConstants colorSpace = this.Subject.InputImage.ColorSpace;
      CogSimpleColor newColor = new CogSimpleColor(colorSpace);
      // The "Rgn_" prefix keeps region-made names apart from point-made ones; numbering restarts
      // for each prefix.
      newColor.Name = newColorName("Rgn_");

      // Initialize the control for color from region
      // IMPORTANT!  This must be initialized after colorListCtrl1 has been made invisible.
      ctrlColorFromRegion.Image = this.Subject.InputImage;
      ctrlColorFromRegion.ImageRegion = roi;
      ctrlColorFromRegion.Subject = newColor;
      // The NoThrow variant computes the color from the region without throwing if the region
      // cannot be used.
      ctrlColorFromRegion.InputViaRegionNoThrow();

      // Init the control for the region used with color from region
      ctrlRegionForColor.Subject = roi;
      ctrlRegionForColor.Image = this.Subject.InputImage;

      // Enable the region graphic.
      CogColorSegmenterCurrentRecordConstants currentRecordEnable;
      currentRecordEnable = this.Subject.CurrentRecordEnable | CogColorSegmenterCurrentRecordConstants.Region;
      // Turns on the region graphic, so the rectangle appears on the display.
      this.Subject.CurrentRecordEnable = currentRecordEnable;

      // Mark it as selected
      ICogGraphicInteractive graphic = (ICogGraphicInteractive)roi;
      // The cast assumes the region also implements ICogGraphicInteractive, as CogRectangle does.
      graphic.Selected = true;
    }

    /// <summary>
    /// Raised when the user picks another region shape in the region editor during a region pick.
    /// </summary>
    private void ctrlRegionForColor_SubjectChanged(object sender, EventArgs e)
    {
      if (this.UpdatingControl) return;
      if (this.Subject == null) return;

      // roi may be null when the editor has no shape; in that case UserData is left without a
      // stored region.
      ICogRegion roi = ctrlRegionForColor.Subject;

      // Update the other control
      ctrlColorFromRegion.ImageRegion = roi;

      // Need delete the old region, but NOT from the graphics overlay.
      if (this.Subject.UserData.Contains("RegionForCreatingColor"))
      {
        // Removed before the new entry is added, because UserData.Add is called with a key that
        // may already exist.
        this.Subject.UserData.Remove("RegionForCreatingColor");
      }
      if (roi != null)
      {
        this.Subject.UserData.Add("RegionForCreatingColor", roi);
      }

      // Trigger the graphic overlay to change.
      CogColorSegmenterCurrentRecordConstants currentRecordEnable;
      // The bit is cleared and then set in two separate assignments. The final value is the same
      // as before, but the tool first sees the region graphic turned off and then on again, now
      // with the new shape.
      currentRecordEnable = this.Subject.CurrentRecordEnable & ~CogColorSegmenterCurrentRecordConstants.Region;
      this.Subject.CurrentRecordEnable = currentRecordEnable;
      this.Subject.CurrentRecordEnable = currentRecordEnable | CogColorSegmenterCurrentRecordConstants.Region;
    }

    /// <summary>
    /// Shared by the three plane buttons. It shows the clicked plane of the selected color range
    /// and its cached histogram, if one exists.
    /// </summary>
    private void rbPlane__Click(object sender, EventArgs e)
    {
      if (this.UpdatingControl) return;
      if (this.Subject == null) return;
      if (Subject.RunParams.ColorRangeCollection.Count <= 0) return;

      // Selected is used as the index into the tool's collection, because the list control shows
      // that same collection.
      CogColorRangeItem colorRangeItem = Subject.RunParams.ColorRangeCollection[colorListCtrl1.Selected];

      int[] histogram = null;
      CogPlaneRange planeRange = null;
      // The sender decides the plane: rbPlane0 gives PlaneRange0, rbPlane1 gives PlaneRange1,
      // rbPlane2 gives PlaneRange2.
      if (sender == rbPlane0)
      {
        planeRange = colorRangeItem.PlaneRange0;
      }
      else if (sender == rbPlane1)
      {
        planeRange = colorRangeItem.PlaneRange1;
      }
      else if (sender == rbPlane2)
      {
        planeRange = colorRangeItem.PlaneRange2;
      }

      // Only colors made from a region have histograms in the cache. For point-made colors,
      // histogram stays null and only the range is shown.
      if (this.Subject.UserData.Contains("PrivateHistogramCache"))
      {
        Hashtable cache = (Hashtable)(Subject.UserData["PrivateHistogramCache"]);
        if (cache.Contains(planeRange))
        {
          histogram = (int[])cache[planeRange];
        }
      }

      // The histogram is set before the range, the same order FillRangeTab uses.
      this.colorHistoEdit1.Histogram = histogram;
      this.colorHistoEdit1.Range = planeRange;
    }

    private void btnChangeOvlColor_Click(object sender, EventArgs e)
    {
      if (this.UpdatingControl) return;
      if (this.Subject == null) return;

      // The dialog opens in its basic form, but the user can expand it to choose any custom color.
      colorDialog1.AllowFullOpen = true;
      colorDialog1.AnyColor = true;
      colorDialog1.FullOpen = false;
      DialogResult result = colorDialog1.ShowDialog(this);
      if (result == DialogResult.OK)
      {
        // Packs the color with red in the low byte. Example: R=200, G=100, B=50 gives 50<<16 |
        // 100<<8 | 200 = 3302600.
        int overlayColor = (int)colorDialog1.Color.B << 16 | (int)colorDialog1.Color.G << 8 | (int)colorDialog1.Color.R;
        Subject.OverlayColor = (CogColorConstants)overlayColor;
      }
    }
    /// <summary>
    /// Shared by the three "Show Input Image" buttons; each one selects one of the mutually
    /// exclusive diagnostic modes.
    /// </summary>
    private void rbDiag_Click(object sender, EventArgs e)
    {
      if (this.UpdatingControl) return;
      if (this.Subject == null) return;

      CogColorSegmenterLastRunRecordDiagConstants lrd = this.Subject.LastRunRecordDiagEnable;

      // Both image bits are cleared first, so the result has at most one of them set. rbNoImg adds
      // neither bit, which means no input image is recorded.
      lrd &= ~(CogColorSegmenterLastRunRecordDiagConstants.InputImage | CogColorSegmenterLastRunRecordDiagConstants.InputImageDeepCopy);
      if (sender == rbNoCopy)
      {
        lrd |= CogColorSegmenterLastRunRecordDiagConstants.InputImage;
      }
      else if (sender == rbCopyImg)
      {
        lrd |= CogColorSegmenterLastRunRecordDiagConstants.InputImageDeepCopy;
      }
      this.Subject.LastRunRecordDiagEnable = lrd;
      // The tool's own tooltip says a diagnostic change shows only after a rerun; in electric mode
      // it runs here.
      RunIfElectric();
    }

    private void rbHist__Click(object sender, EventArgs e)
    {
      if (this.UpdatingControl) return;
      if (this.Subject == null) return;
      // Only the display scaling changes; HistoSettingsChanged from the histogram control triggers
      // any rerun.
      colorHistoEdit1.Logarithmic = (sender == rbLog);
    }

    /// <summary>
    /// The name combo box on the Range tab is a second way to select a color; it moves the list
    /// selection.
    /// </summary>
    private void cbColorName_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (this.UpdatingControl) return;
      if (this.Subject == null) return;

      // SelectedIndex is -1 when nothing is selected; the bounds check below rejects that case.
      int nNewSelection = cbColorName.SelectedIndex;

      // Ensure that the selection is where it is supposed to be.
      if ((nNewSelection >= 0) && (nNewSelection < colorListCtrl1.Subject.Count))
      {
        // Setting Selected may raise SelectedChanged on the list control, which resyncs the color
        // edit and refills the Range tab.
        colorListCtrl1.Selected = nNewSelection;
        if (tabControl1.SelectedTab == tpRange)
        {
          // Refills directly with the chosen item, so the plane and histogram views follow the
          // combo box.
          this.FillRangeTab(colorListCtrl1.Subject[nNewSelection]);
        }
      }
    }

    private void ckEnabled_CheckedChanged(object sender, EventArgs e)
    {
      if (this.UpdatingControl) return;
      if (this.Subject == null) return;

      // The combo box is filled from the same collection in the same order, so its index also
      // indexes the collection.
      int nSelection = cbColorName.SelectedIndex;

      if ((nSelection >= 0) && (nSelection < colorListCtrl1.Subject.Count))
      {
        // The "Enabled" checkbox maps to the item's Selected property, which decides whether this
        // color range takes part when the tool runs.
        Subject.RunParams.ColorRangeCollection[nSelection].Selected = ckEnabled.Checked;
        RunIfElectric();
      }
    }

    private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Only the tab now shown is refreshed; the others are filled when they are selected.
      this.FillCurrentTab();
    }

    /// <summary>
    /// Copies the region chosen in the Region tab editor to the tool; a null region is passed
    /// through unchanged.
    /// </summary>
    private void cogRegionEdit1_SubjectChanged(object sender, EventArgs e)
    {
      ICogRegion region = cogRegionEdit1.Subject;
      if (Subject != null)
      {
        // This handler has no UpdatingControl check, so a rebind in FillRegionTab that raises
        // SubjectChanged writes the same region back to the tool.
        Subject.Region = region;
      }
    }
    #endregion Private Methods

    #region Private Utilities
    /// <summary>
    /// Builds the first name of the form prefix plus a counter with at least two digits that no
    /// color range in the collection uses yet. It returns null without a tool.
    /// </summary>
    private string newColorName(string namePrefix)
    {
      if (this.Subject == null)
        return null;

      string name;

      bool foundName;
      int val = 0;
      // The count is read once, before the loop; the loop does not change the collection.
      int numColors = this.Subject.RunParams.ColorRangeCollection.Count;

      do
      {
        foundName = false;
        // Example: with names "Pnt_00" and "Pnt_01" present, the loop tries "Pnt_00" and "Pnt_01",
        // both found, and returns "Pnt_02". Past 99 the format gives "Pnt_100".
        name = namePrefix + val.ToString("00");
        val++;
        for (int indx = 0; indx < numColors; indx++)
        {
          // String.Compare with no options is case-sensitive, so "pnt_00" would not block
          // "Pnt_00".
          if (String.Compare(name, this.Subject.RunParams.ColorRangeCollection[indx].Name) == 0)
          {
            foundName = true;
            break;
          }
        }
      } while (foundName);

      return name;
    }

    /// <summary>
    /// Chooses which panel the Colors tab shows, based on the tool's CurrentRecordEnable bits. With
    /// the point bit, the point panel is shown and the list is visible but disabled. With the
    /// region bit, the region panel is shown and the list is hidden. With neither bit, the list and
    /// the selected-color editor are shown.
    /// </summary>
    private void FillColorsTab()
    {
      // Since this also gets called when the color is changed from
      // a point or region, don't go updating things else we lose the point
      // marker or region graphic.
      if (bEditingColor)
        return;

      // ControlUpdate marks the scope in which UpdatingControl is true, so the handlers above
      // ignore the changes made here.
      using (this.ControlUpdate())
      {
        // Defaults for a missing tool, RunParams or collection: the list is visible but disabled,
        // and no picker panel is shown.
        bool enableColorList = true;
        bool enableColorListCtrl = false;
        bool enableCreateFromPoint = false;
        bool enableCreateFromRegion = false;

        if (this.Subject != null)
        {
          if (this.Subject.RunParams != null)
          {
            if (this.Subject.RunParams.ColorRangeCollection != null)
            {
              enableColorListCtrl = true;

              enableCreateFromPoint = ((this.Subject.CurrentRecordEnable & CogColorSegmenterCurrentRecordConstants.PointMarker) != 0);
              enableCreateFromRegion = ((this.Subject.CurrentRecordEnable & CogColorSegmenterCurrentRecordConstants.Region) != 0);

              // The region panel covers the area of the list, so the list is hidden only in that
              // case.
              if (enableCreateFromRegion)
                enableColorList = false;

              if (enableCreateFromPoint || enableCreateFromRegion)
                enableColorListCtrl = false;
            }
          }
        }

        colorListCtrl1.Visible = enableColorList;
        colorListCtrl1.Enabled = enableColorListCtrl;
        // Refreshes the list's current cell after its visibility and enabled state change.
        colorListCtrl1.SetCurrentCell();

        gbColorFromPoint.Visible = enableCreateFromPoint;
        gbColorFromRegion.Visible = enableCreateFromRegion;

        // The selected-color editor shares the right-hand area with the point panel, so it is
        // shown only when neither picker is active.
        gbSelectedColor.Visible = !enableCreateFromPoint && !enableCreateFromRegion;
        // When the list is disabled, the color editor is disabled too, so the selected color
        // cannot be edited during a pick or without a collection.
        this.ctrlSelectedColorEdit.Enabled = colorListCtrl1.Enabled;
      }
    }

    /// <summary>
    /// Finds the color range item selected in the list and passes it to the overload below; it
    /// passes null for any missing link or out-of-range selection.
    /// </summary>
    private void FillRangeTab()
    {
      CogColorRangeItem colorRangeItem = null;
      // Each empty branch leaves colorRangeItem null. Example: with 3 items and Selected = 3, the
      // chain reaches the last guard and the tab is cleared.
      if (this.Subject == null)
      { }
      else if (this.Subject.RunParams == null)
      { }
      else if (this.Subject.RunParams.ColorRangeCollection == null)
      { }
      else if (this.Subject.RunParams.ColorRangeCollection.Count < 1)
      { }
      else if (colorListCtrl1.Selected < 0)
      { }
      else if (colorListCtrl1.Selected >= Subject.RunParams.ColorRangeCollection.Count)
      { }
      else
        colorRangeItem = Subject.RunParams.ColorRangeCollection[colorListCtrl1.Selected];

      // A null item sends the overload to its branch that clears and disables the tab.
      FillRangeTab(colorRangeItem);
    }

    /// <summary>
    /// Shows one color range item on the Range tab: the histogram and range of the chosen plane,
    /// the plane labels for its color space, the name list, the color swatch and the enabled flag.
    /// With a null item or no tool, the tab is reset and disabled instead.
    /// </summary>
    private void FillRangeTab(CogColorRangeItem colorRangeItem)
    {
      bool subjectExists = (this.Subject != null);
      bool colorRangeItemExists = (colorRangeItem != null);

      using (this.ControlUpdate())
      {
        if (subjectExists && colorRangeItemExists)
        {
          // Comboboxes
          int[] histogram = null;
          // The checked plane button decides the plane. If none is checked, plane 0 is checked and
          // used, so one button is always checked afterwards.
          CogPlaneRange planeRange = null;

          if (this.rbPlane0.Checked)
          {
            planeRange = colorRangeItem.PlaneRange0;
          }
          else if (this.rbPlane1.Checked)
          {
            planeRange = colorRangeItem.PlaneRange1;
          }
          else if (this.rbPlane2.Checked)
          {
            planeRange = colorRangeItem.PlaneRange2;
          }
          else
          {
            this.rbPlane0.Checked = true;
            planeRange = colorRangeItem.PlaneRange0;
          }

          // Same cache lookup as rbPlane__Click; the histogram stays null when the item has no
          // cached entry.
          if (this.Subject.UserData.Contains("PrivateHistogramCache"))
          {
            Hashtable cache = (Hashtable)(Subject.UserData["PrivateHistogramCache"]);
            if (cache.Contains(planeRange))
            {
              histogram = (int[])cache[planeRange];
            }
          }

          this.colorHistoEdit1.Histogram = histogram;
          this.colorHistoEdit1.Range = planeRange;

          // Set the text of the Plane Buttons
          if (colorRangeItem.GetColor().ColorSpace == CogImageColorSpaceConstants.RGB)
          {
            this.rbPlane0.Text = "R";
            this.rbPlane1.Text = "G";
            this.rbPlane2.Text = "B";
          }
          else if (colorRangeItem.GetColor().ColorSpace == CogImageColorSpaceConstants.HSI)
          {
            this.rbPlane0.Text = "H";
            this.rbPlane1.Text = "S";
            this.rbPlane2.Text = "I";
          }

          // Fill in the color name combo box
          cbColorName.Enabled = false;
          cbColorName.Items.Clear();
          if (this.Subject.RunParams != null && this.Subject.RunParams.ColorRangeCollection != null)
          {
            foreach (CogColorRangeItem color in this.Subject.RunParams.ColorRangeCollection)
            {
              cbColorName.Items.Add(color.Name);
            }
            int selection = colorListCtrl1.Selected;
            // The combo box lists the collection in the same order as the list control, so the
            // list's selected index is also valid here.
            cbColorName.SelectedIndex = selection;
          }
          cbColorName.Enabled = true;

          // Write the color space of the reference color
          edSpace.Text = colorRangeItem.GetColor().ColorSpace.ToString();

          // Draw the current Color
          pnlColor.BackColor = colorRangeItem.GetColor().SystemColorValue;

          // Gray out the enable checkbox when there are no inspections
          bool enable = false;
          if (this.Subject.RunParams != null && this.Subject.RunParams.ColorRangeCollection != null)
          {
            // This indexes with Selected, which FillRangeTab() has already checked against the
            // collection's range.
            enable = this.Subject.RunParams.ColorRangeCollection[colorListCtrl1.Selected].Selected;
          }

          ckEnabled.Checked = enable;

          // Gray radio buttons when there are no inspections
          rbLinear.Checked = !colorHistoEdit1.Logarithmic;
          rbLog.Checked = colorHistoEdit1.Logarithmic;
          gbLog.Enabled = true;
          gbPlane.Enabled = true;

          // Gray out all the boxes when there are no inspections
          bool visible = false;
          if (this.Subject.RunParams != null && this.Subject.RunParams.ColorRangeCollection != null)
          {
            // With an item in hand the collection is not empty, so gbColor ends up enabled on this
            // path.
            visible = this.Subject.RunParams.ColorRangeCollection.Count > 0;
          }

          gbColor.Enabled = visible;
        }
        else
        {
          // Reset branch: plane 0 is selected and the histogram is cleared.
          rbPlane0.Checked = true;
          colorHistoEdit1.Histogram = null;
          colorHistoEdit1.Range = null;

          // Set the text of the Plane Buttons
          rbPlane0.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkrbPlane0");
          // The plane buttons get back their localized default labels, the same keys localizeGUI
          // uses.
          rbPlane1.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkrbPlane1");
          rbPlane2.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkrbPlane2");

          // Clear the color name combo box
          cbColorName.Enabled = false;
          cbColorName.Items.Clear();
          cbColorName.Enabled = true;

          // Clear the color space text box
          edSpace.Text = "";

          // Clear the color box
          pnlColor.BackColor = edSpace.BackColor;

          // Gray out the enable checkbox
          ckEnabled.Checked = false;

          // Gray radio buttons
          rbLinear.Checked = !colorHistoEdit1.Logarithmic;
          rbLog.Checked = colorHistoEdit1.Logarithmic;
          // The scaling and plane groups and the color group are disabled, since there is no item
          // to show.
          gbLog.Enabled = false;
          gbPlane.Enabled = false;
          gbColor.Enabled = false;
        }
      }
    }

    /// <summary>
    /// Shows the overlay color swatch and the input-image diagnostic mode from the tool. Without a
    /// tool it changes nothing.
    /// </summary>
    private void FillGraphicsTab()
    {
      using (this.ControlUpdate())
      {
        if (this.Subject != null)
        {
          CogColorSegmenterLastRunRecordDiagConstants diag = this.Subject.LastRunRecordDiagEnable;
          CogColorConstants ovlColor = this.Subject.OverlayColor;
          // Unpacks the value stored by btnChangeOvlColor_Click. The low byte is passed to
          // Color.FromArgb as red and the byte at bits 16 to 23 as blue. Example: 3302600 gives a
          // swatch with R=200, G=100, B=50.
          int cc = (int)ovlColor;
          int b = cc & 255;
          int g = (cc >> 8) & 255;
          int r = (cc >> 16);
          Color col = Color.FromArgb(255, b, g, r);

          pnlOvlColor.BackColor = col;

          // If both bits were set, InputImage would win because it is tested first. rbDiag_Click
          // never sets both bits.
          if ((diag & CogColorSegmenterLastRunRecordDiagConstants.InputImage) != 0)
          {
            rbNoCopy.Checked = true;
          }
          else if ((diag & CogColorSegmenterLastRunRecordDiagConstants.InputImageDeepCopy) != 0)
          {
            rbCopyImg.Checked = true;
          }
          else
          {
            rbNoImg.Checked = true;
          }
        }
      }
    }

    /// <summary>
    /// Binds the Region tab editor to the tool's region and input image; each becomes null when
    /// there is no tool.
    /// </summary>
    private void FillRegionTab()
    {
      cogRegionEdit1.Subject = (Subject != null) ? Subject.Region : null;
      // The cast passes the tool's input image through as an ICogImage.
      cogRegionEdit1.Image = (ICogImage)((Subject != null) ? Subject.InputImage : null);
    }

    /// <summary>
    /// Refills only the tab that is currently selected; it does nothing when no tool is bound.
    /// </summary>
    private void FillCurrentTab()
    {
      if (this.Subject == null)
      {
        return;
      }

      // tabPageSettings is the page titled "Colors"; it comes from the base class.
      if (this.tabControl1.SelectedTab == tabPageSettings)
      {
        this.FillColorsTab();
        return;
      }
      if (this.tabControl1.SelectedTab == this.tpRange)
      {
        this.FillRangeTab();
        return;
      }
      if (this.tabControl1.SelectedTab == this.tpRegion)
      {
        this.FillRegionTab();
        return;
      }
      if (this.tabControl1.SelectedTab == this.tpGraphic)
      {
        this.FillGraphicsTab();
        return;
      }
    }

    /// <summary>
    /// Raised by the color object attached in SyncSelectedColor when the user edits it in
    /// ctrlSelectedColorEdit. The edited color is written back to the selected item.
    /// </summary>
    private void SelectedColorChanged(object sender, CogChangedEventArgs e)
    {
      CogSimpleColor newColor = (CogSimpleColor)sender;

      // This assumes Selected still indexes the item whose color is being edited;
      // SyncSelectedColor reattaches this handler whenever the selection changes.
      Subject.RunParams.ColorRangeCollection[colorListCtrl1.Selected].SetColor(newColor);
      this.RunIfElectric();
    }

    /// <summary>
    /// Points the selected-color editor at the color of the selected list item and subscribes
    /// SelectedColorChanged to that color object, so edits in the editor reach the collection.
    /// </summary>
    private void SyncSelectedColor()
    {
      // Detaches from the previous color first, so edits to a color that is no longer shown do not
      // write into the collection.
      if (ctrlSelectedColorEdit.Subject != null)
      {
        ctrlSelectedColorEdit.Subject.Changed -= new CogChangedEventHandler(SelectedColorChanged);
      }

      // With no tool, no collection, an empty collection or no selection, the editor is cleared
      // and nothing is subscribed.
      if (this.Subject == null ||this.Subject.RunParams == null || this.Subject.RunParams.ColorRangeCollection == null || this.Subject.RunParams.ColorRangeCollection.Count < 1 || this.colorListCtrl1.Selected < 0)
      {
        ctrlSelectedColorEdit.Subject = null;
        return;
      }

      // The handler is attached to the object returned by GetColor, and that same object becomes
      // the editor's subject.
      CogSimpleColor newColor = this.Subject.RunParams.ColorRangeCollection[colorListCtrl1.Selected].GetColor();
      newColor.Changed += new CogChangedEventHandler(SelectedColorChanged);
      ctrlSelectedColorEdit.Subject = newColor;
    }

    // returns true, if planeRange is contained in the colorRangeCollection
    // returns false, if it is not contained in the colorRangeCollection
    private bool planeRangeInUse(CogPlaneRange planeRange)
    {
      // Used by histogramCacheCleanse to decide which cached histograms still belong to a color
      // range.
      if (this.Subject == null)
      {
        return false;
      }
      // The collection and RunParams are not checked for null here; this is reached only after a
      // tool exists.
      int numColorRange = this.Subject.RunParams.ColorRangeCollection.Count;
      if (numColorRange < 1)
      {
        return false;
      }
      bool found = false;
      // Checks all three plane ranges of each item with == and stops at the first match.
      for (int indx = 0; indx < numColorRange && !found; indx++)
      {
        CogColorRangeItem colorRangeItem = Subject.RunParams.ColorRangeCollection[indx];
        if (colorRangeItem.PlaneRange0 == planeRange)
        {
          found = true;
        }
        else if (colorRangeItem.PlaneRange1 == planeRange)
        {
          found = true;
        }
        else if (colorRangeItem.PlaneRange2 == planeRange)
        {
          found = true;
        }
      }
      return found;
    }

    // cleanse the cached histograms,
    // removing all that are not found in the current list of colorRanges
    private void histogramCacheCleanse()
    {
      if (this.Subject == null)
      {
        return;
      }
      // Returns early if there is no tool, no UserData or no cache entry.
      if (Subject.UserData == null)
      {
        return;
      }
      if (!Subject.UserData.Contains("PrivateHistogramCache"))
      {
        return;
      }

      ArrayList removeList = new ArrayList();
      Hashtable cache = (Hashtable)(Subject.UserData["PrivateHistogramCache"]);

      // We can't remove items from a Hashtable while enumerating on it.
      // So, build up a "remove" list and then run through that, removing
      // all of the cached items in it.

      foreach (CogPlaneRange planeRange in cache.Keys)
      {
        // Example: if a region-made color was removed from the list, its three plane ranges are no
        // longer found, so their three histograms are queued for removal.
        if (!this.planeRangeInUse(planeRange))
        {
          removeList.Add(planeRange);
        }
      }

      int removeCount = removeList.Count;

      for (int indx = 0; indx < removeCount; indx++)
      {
        CogPlaneRange planeRange = (CogPlaneRange)removeList[indx];
        cache.Remove(planeRange);
      }
    }

    /// <summary>
    /// Ends a region pick. It adds a color range computed from the region's mean and variance,
    /// caches a histogram for each plane, turns off the region graphic and reruns in electric mode.
    /// </summary>
    private void btnColorFromRegionAccept_Click(object sender, EventArgs e)
    {
      if (this.UpdatingControl) return;
      if (this.Subject == null) return;

      // Cleared before the changes below, so FillColorsTab, when reached from them, is not skipped
      // by its bEditingColor guard.
      bEditingColor = false;

      // Turn the controls off/on
      gbColorFromRegion.Visible = false;
      colorListCtrl1.Enabled = true;
      colorListCtrl1.Visible = true;

      // Get the new reference color
      CogSimpleColor newColor = new CogSimpleColor(ctrlColorFromRegion.Subject);
      // The color space chosen in the picker may differ from the image's space; input below is the
      // image in the picker's space.
      CogImageColorSpaceConstants color = newColor.ColorSpace;
      ICogRegion roi = ctrlColorFromRegion.ImageRegion;
      CogImage24PlanarColor source = ctrlColorFromRegion.Image;
      CogImage24PlanarColor input = null;

      // Create the new reference color range item with the right color space
      if (color == source.ColorSpace)
      {
        input = source;
      }
      else if (color == CogImageColorSpaceConstants.HSI)
      {
        input = (CogImage24PlanarColor)CogImageConvert.GetHSIImage(source, 0, 0, 0, 0);
      }
      else if (color == CogImageColorSpaceConstants.RGB)
      {
        input = (CogImage24PlanarColor)CogImageConvert.GetRGBImage(source, 0, 0, 0, 0);
      }

      CogColorRangeItem newColorRangeItem = new CogColorRangeItem(newColor);
      try
      {
        // Sets the item's plane ranges from the mean and variance of input's pixels inside roi.
        newColorRangeItem.UpdateUsingMeanVarianceFromImageRegion(input, roi);
      }
      catch
      {
        // Try again after setting the region to null.
        // This happens when the region is an ROI that isn't anywhere in the image.
        roi = null;
      }

      // This warning is shown after the catch above, and also when the picker had no region at
      // all. The retry then passes a null region.
      if (roi == null)
      {
        System.Windows.Forms.MessageBox.Show(CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkColorFromRegionWarningMessage"), CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkColorFromRegionWarningTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        newColorRangeItem.UpdateUsingMeanVarianceFromImageRegion(input, roi);
      }

      // This must be done after the UpdateUsingMeanVariance function is called.
      newColorRangeItem.SetColor(newColor);

      // Add the new reference color range to the list
      this.Subject.RunParams.ColorRangeCollection.Add(newColorRangeItem);

      // Compute and cache the computed planar histograms.
      bool inputIsRGB = (input.ColorSpace == CogImageColorSpaceConstants.RGB);
      CogImagePlaneConstants egPlane = inputIsRGB ? CogImagePlaneConstants.Red : CogImagePlaneConstants.Hue;
      CogImagePlaneConstants ugPlane = inputIsRGB ? CogImagePlaneConstants.Green : CogImagePlaneConstants.Saturation;
      CogImagePlaneConstants vbPlane = inputIsRGB ? CogImagePlaneConstants.Blue : CogImagePlaneConstants.Intensity;


      CogHistogram histogram = new CogHistogram();
      // The histogram tool is run with RegionMode set to None on each of the three planes, with
      // the same roi used for the color range.
      histogram.RegionMode = CogRegionModeConstants.None;

      CogHistogramResult histogramResult;
      histogramResult = histogram.Execute(input.GetPlane(egPlane), roi);
      int[] planeEGHistogram = histogramResult.GetHistogram();

      histogramResult = histogram.Execute(input.GetPlane(ugPlane), roi);
      int[] planeUGHistogram = histogramResult.GetHistogram();

      histogramResult = histogram.Execute(input.GetPlane(vbPlane), roi);
      int[] planeVBHistogram = histogramResult.GetHistogram();

      // Make sure the histogram cache doesn't have some extra stuff in it.
      histogramCacheCleanse();

      // Add the computed histograms to the local cache.
      if (this.Subject.UserData.Contains("PrivateHistogramCache"))
      {
        Hashtable cache = (Hashtable)(this.Subject.UserData["PrivateHistogramCache"]);
        // Hashtable.Add throws if a key is already present, so this relies on the new item's three
        // plane ranges not being keys in the cache yet.
        cache.Add(newColorRangeItem.PlaneRange0, planeEGHistogram);
        cache.Add(newColorRangeItem.PlaneRange1, planeUGHistogram);
        cache.Add(newColorRangeItem.PlaneRange2, planeVBHistogram);
      }
      else
      {
        // The first region-made color creates the cache and stores it in the tool's UserData,
        // where FillRangeTab and rbPlane__Click read it.
        Hashtable cache = new Hashtable();
        cache.Add(newColorRangeItem.PlaneRange0, planeEGHistogram);
        cache.Add(newColorRangeItem.PlaneRange1, planeUGHistogram);
        cache.Add(newColorRangeItem.PlaneRange2, planeVBHistogram);
        this.Subject.UserData.Add("PrivateHistogramCache", cache);
      }

      // Turn the region off.  It should be thought of as being permanent
      // only in the sense of being the marker for the new color range item
      // that was just created.  The region should really be regarded as
      // a temporary helper gadget that got thrown away once the color range
      // item was created.
      CogColorSegmenterCurrentRecordConstants currentRecordEnable;
      // Clearing the bit hides the region graphic, and FillColorsTab then leaves the region panel
      // hidden.
      currentRecordEnable = this.Subject.CurrentRecordEnable & ~CogColorSegmenterCurrentRecordConstants.Region;
      this.Subject.CurrentRecordEnable = currentRecordEnable;

      RunIfElectric();
    }

    /// <summary>
    /// Ends a region pick without adding a color. The rectangle stays in UserData, so the next pick
    /// starts from it.
    /// </summary>
    private void btnColorFromRegionCancel_Click(object sender, EventArgs e)
    {
      if (this.UpdatingControl) return;
      if (this.Subject == null) return;

      bEditingColor = false;

      // Turn the controls off/on
      gbColorFromRegion.Visible = false;
      // Undoes both changes made to the list when the pick started.
      colorListCtrl1.Enabled = true;
      colorListCtrl1.Visible = true;

      // Turn the region off.
      CogColorSegmenterCurrentRecordConstants currentRecordEnable;
      currentRecordEnable = this.Subject.CurrentRecordEnable & ~CogColorSegmenterCurrentRecordConstants.Region;
      this.Subject.CurrentRecordEnable = currentRecordEnable;
    }

    /// <summary>
    /// Ends a point pick: the color read at the marker becomes a new color range. No histogram is
    /// cached, so the Range tab shows none for this item.
    /// </summary>
    private void btnColorFromPointAccept_Click(object sender, EventArgs e)
    {
      if (this.UpdatingControl) return;
      if (this.Subject == null) return;

      // Cleared before the collection and record-bit changes, so FillColorsTab reached from them
      // is not skipped.
      bEditingColor = false;
      gbColorFromPoint.Visible = false;
      colorListCtrl1.Enabled = true;

      // Get the new reference color and add it to the table
      CogSimpleColor newColor = new CogSimpleColor(ctrlColorFromPoint.Subject);
      // The item is built from the picked color; its plane ranges come from the CogColorRangeItem
      // constructor, as no image statistics are computed here.
      CogColorRangeItem newColorRangeItem = new CogColorRangeItem(newColor);
      this.Subject.RunParams.ColorRangeCollection.Add(newColorRangeItem);

      // Turn off the point marker
      CogColorSegmenterCurrentRecordConstants currentRecordEnable;
      // Clearing the point bit hides the marker; the marker stays in UserData for the next pick.
      currentRecordEnable = this.Subject.CurrentRecordEnable & ~CogColorSegmenterCurrentRecordConstants.PointMarker;
      this.Subject.CurrentRecordEnable = currentRecordEnable;

      RunIfElectric();
    }

    /// <summary>
    /// Ends a point pick without adding a color; the list stays visible and is enabled again.
    /// </summary>
    private void btnColorFromPointCancel_Click(object sender, EventArgs e)
    {
      if (this.UpdatingControl) return;
      if (this.Subject == null) return;

      bEditingColor = false;

      gbColorFromPoint.Visible = false;
      colorListCtrl1.Enabled = true;

      // Turn off the point marker
      CogColorSegmenterCurrentRecordConstants currentRecordEnable;
      currentRecordEnable = this.Subject.CurrentRecordEnable & ~CogColorSegmenterCurrentRecordConstants.PointMarker;
      this.Subject.CurrentRecordEnable = currentRecordEnable;
    }

    /// <summary>
    /// Replaces the designer's texts and tooltips with strings looked up by key in
    /// CogControlsResourceKeys. The plane button labels set here are reset again by FillRangeTab,
    /// to R/G/B or H/S/I when an item is shown and to these same keys when the tab is cleared.
    /// </summary>
    private void localizeGUI()
    {
      // tabPageSettings comes from the base class; here it gets the localized Colors title.
      this.tabPageSettings.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RktabPageSettings");
      this.tpRange.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RktpRange");
      this.gbLog.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkgbLog");
      _toolTips.SetToolTip(this.gbLog, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkgbLogTip"));
      this.rbLog.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkrbLog");
      _toolTips.SetToolTip(this.rbLog, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkrbLogTip"));
      this.rbLinear.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkrbLinear");
      _toolTips.SetToolTip(this.rbLinear, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkrbLinearTip"));
      this.gbColor.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkgbColor");
      _toolTips.SetToolTip(this.gbColor, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkgbColorTip"));
      this.ckEnabled.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkckEnabled");
      _toolTips.SetToolTip(this.ckEnabled, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkckEnabledTip"));
      _toolTips.SetToolTip(this.cbColorName, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkcbColorNameTip"));
      _toolTips.SetToolTip(this.pnlColor, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkpnlColorTip"));
      _toolTips.SetToolTip(this.edSpace, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkedSpaceTip"));
      this.lblSpace.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RklblSpace");
      _toolTips.SetToolTip(this.lblSpace, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RklblSpacTip"));
      this.lblName.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RklblName");
      _toolTips.SetToolTip(this.lblName, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RklblNameTip"));
      this.gbPlane.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkgbPlane");
      _toolTips.SetToolTip(this.gbPlane, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkgbPlaneTip"));
      this.rbPlane2.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkrbPlane2");
      _toolTips.SetToolTip(this.rbPlane2, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkrbPlane2Tip"));
      this.rbPlane1.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkrbPlane1");
      _toolTips.SetToolTip(this.rbPlane1, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkrbPlane1Tip"));
      this.rbPlane0.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkrbPlane0");
      _toolTips.SetToolTip(this.rbPlane0, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkrbPlane0Tip"));
      this.tpGraphic.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RktpGraphic");
      this.gbDiag.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkgbDiag");
      _toolTips.SetToolTip(this.gbDiag, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkgbDiagTip"));
      this.ckRegion.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkckRegion");
      _toolTips.SetToolTip(this.ckRegion, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkckRegionTip"));
      this.rbNoImg.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkrbNoImg");
      _toolTips.SetToolTip(this.rbNoImg, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkrbNoImgTip"));
      this.rbCopyImg.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkrbCopyImg");
      _toolTips.SetToolTip(this.rbCopyImg, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkrbCopyImgTip"));
      this.rbNoCopy.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkrbNoCopy");
      _toolTips.SetToolTip(this.rbNoCopy, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkrbNoCopyTip"));
      this.label1.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "Rklabel1");
      this.gbResult.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkgbResult");
      _toolTips.SetToolTip(this.gbResult, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkgbResultTip"));
      _toolTips.SetToolTip(this.pnlOvlColor, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkpnlOvlColorTip"));
      this.ckSegImage.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkckSegImage");
      _toolTips.SetToolTip(this.ckSegImage, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkckSegImageTip"));
      this.btnChangeOvlColor.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkbtnChangeOvlColor");
      _toolTips.SetToolTip(this.btnChangeOvlColor, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkbtnChangeOvlColorTip"));
      this.ckOverlay.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkckOverlay");
      _toolTips.SetToolTip(this.ckOverlay, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkckOverlayTip"));
      this.gbColorFromPoint.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkgbColorFromPoint");
      _toolTips.SetToolTip(this.gbColorFromPoint, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkgbColorFromPointTip"));
      this.btnColorFromPointCancel.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkbtnColorFromPointCancel");
      _toolTips.SetToolTip(this.btnColorFromPointCancel, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkbtnColorFromPointCancelTip"));
      this.btnColorFromPointAccept.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkbtnColorFromPointAccept");
      _toolTips.SetToolTip(this.btnColorFromPointAccept, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkbtnColorFromPointAcceptTip"));
      this.gbColorFromRegion.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkgbColorFromRegion");
      _toolTips.SetToolTip(this.gbColorFromRegion, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkgbColorFromRegionTip"));
      this.btnColorFromRegionCancel.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkbtnColorFromRegionCancel");
      _toolTips.SetToolTip(this.btnColorFromRegionCancel, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkbtnColorFromRegionCancelTip"));
      this.btnColorFromRegionAccept.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkbtnColorFromRegionAccept");
      _toolTips.SetToolTip(this.btnColorFromRegionAccept, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkbtnColorFromRegionAcceptTip"));
      this.tpRegion.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RktpRegion");
      this.gbSelectedColor.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkgbSelectedColor");
      _toolTips.SetToolTip(this.gbSelectedColor, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkgbSelectedColorTip"));
    }
    #endregion Private Utilities
	}
}
