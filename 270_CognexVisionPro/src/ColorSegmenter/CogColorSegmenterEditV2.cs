/*
 * Edits a color segmenter tool through four tabs: the colors list with its selected-color editor,
 * the per-plane range histograms, the tool region and the result graphics. Whenever a tool is set
 * or its values change, the RunParams reference is re-read and the color list, range, region and
 * graphics tabs are rebuilt from it. New colors are added in two modes, sampled from an
 * interactive point marker or from a taught region. Each mode keeps its graphic in the tool's
 * UserData and mirrors it into the current record's InputImage sub-record so the display shows it.
 * Edits made while the tool is running are deferred through the property provider's loop-safe
 * delegate queue; histograms computed for region-taught colors are cached in UserData, keyed by
 * plane range.
 */
#region Using directives

using Cognex.VisionPro.ColorSegmenter.Implementation;
using Cognex.VisionPro.ColorSegmenter.Implementation.Internal;
using Cognex.VisionPro.ColorSegmenter.Implementation.Resources;
using Cognex.VisionPro.Core;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.ImageProcessing;
using Cognex.VisionPro.Implementation.Internal;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

#endregion Using directives

namespace Cognex.VisionPro.ColorSegmenter
{
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(CogColorSegmenterEditV2), "CogColorSegmenterEdit.bmp")]
    public partial class CogColorSegmenterEditV2 : CogToolEditControlBaseV2
    {
        #region Fields
        /// <summary>
        /// UserData key of the Hashtable that maps each CogPlaneRange object to the int[] histogram
        /// computed when its color was taught from a region.
        /// </summary>
        private const string mHistogramDictionaryKey = "PrivateHistogramCache";
        /// <summary>
        /// Bit tested in the StateFlags of RunParams Changed events; when set, the color list is
        /// rebound and the range tab is reset.
        /// </summary>
        private const long mColorRangeCollectionChangedFlag = 1;
        /// <summary>
        /// The next four constants are bits tested in the tool's StateFlags in
        /// SubjectValuesChanged; a single event can carry several of them at once.
        /// </summary>
        private const long mInputImageChangedFlag = 128;
        private const long mRunParamsChangedFlag = 256;
        private const long mRegionChangedFlag = 512;
        private const long mGraphicsChangedFlag = 2048;

        /// <summary>
        /// True between an add-from-point request and its Accept or Cancel; while set, the color
        /// list is disabled and the records keep the point marker.
        /// </summary>
        private bool mAddingColorFromPoint;
        /// <summary>
        /// Same as the point flag, but for the add-from-region mode; ToolRecordsUpdated checks the
        /// point flag first, so only one graphic is re-added per update.
        /// </summary>
        private bool mAddingColorFromRegion;
        /// <summary>
        /// Re-entrancy guard: held while a list selection is being pushed to the other controls, so
        /// the SelectedChanged they raise back is ignored.
        /// </summary>
        private CogInUseFlag mEditGridSelectionFlag;
        /// <summary>
        /// Cached RunParams of the current tool; its Changed event is hooked to runParams_Changed,
        /// and the reference is swapped only in updateRunParams.
        /// </summary>
        private CogColorSegmenter mRunParams;
        /// <summary>
        /// Overlay color as the tool's CogColorConstants value, with red in the low byte, green in
        /// the next and blue above them.
        /// </summary>
        private CogColorConstants mOverlayColor;
        /// <summary>
        /// Color of the selected range item currently bound to the simple color editor; its Changed
        /// event writes edits back to the range collection.
        /// </summary>
        private CogSimpleColor mSelectedColor;
        #endregion Fields

        #region Constructors
        /// <summary>
        /// The guard is created before InitializeComponent, because designer-wired handlers can
        /// fire during setup and they read its InUse state.
        /// </summary>
        public CogColorSegmenterEditV2()
        {
            mEditGridSelectionFlag = new CogInUseFlag();
            InitializeComponent();

            // Both add-color groups overlap the list and selected-color group on the Colors tab,
            // so they start hidden until an add mode shows one of them.
            gbColorFromPoint.Visible = false;
            gbColorFromRegion.Visible = false;

            // The selected-color editor may change values but not the color space of an existing
            // range item.
            ctrlSimpleColorEdit.ColorSpaceIsReadOnly = true;

            // Each child editor is registered with the base control so it takes part in the base
            // class handling of the tool.
            RegisterComponent(ctrlColorListEdit);
            RegisterComponent(ctrlSimpleColorEdit);
            ctrlColorListEdit.SelectedColorChanged += new EventHandler(ctrlColorListEdit_SelectedColorChanged);
            // Hooked in code rather than in the designer; both handlers are removed again in
            // Dispose.
            colorSelectionEditV21.SelectedChanged += new ColorSelectionEditV2.SelectedChangedDelegate(this.colorSelectionEditV21_SelectedChanged);

            RegisterComponent(ctrlSimpleColorFromPointEdit);
            RegisterComponent(ctrlSimpleColorFromRegionEdit);
            RegisterComponent(ctrlRegionForColor);

            RegisterComponent(ctrlToolRegion);
            RegisterComponent(ctrlColorHistogramEdit);

            // Runs last so the localized text replaces the placeholder text set by
            // InitializeComponent.
            localizeGUI();
        }
        #endregion
        #region Methods
        /// <summary>
        /// Reverse sync path: a choice made in the color selection control moves the list's
        /// selection, except while the list is itself pushing a selection outward under the guard.
        /// </summary>
        private void colorSelectionEditV21_SelectedChanged(object sender, int selectedIndex)
        {
            if (!mEditGridSelectionFlag.InUse)
            {
                // Assigning only on a real change keeps the list from raising SelectedColorChanged
                // again for the same index.
                if (ctrlColorListEdit.SelectedIndex != selectedIndex)
                {
                    ctrlColorListEdit.SelectedIndex = selectedIndex;
                }
            }
        }

        /// <summary>
        /// Looks up a localized string by resource key from the CogControlsResourceKeys resources.
        /// </summary>
        private String getLocalText(String sKeyString)
        {
            return CogLocalizer.GetString(typeof(CogControlsResourceKeys), sKeyString);
        }

        /// <summary>
        /// Replaces every caption set by the designer with a localized string and sets the matching
        /// tooltips; the plane captions set here are later overwritten by color space names once a
        /// range item is shown.
        /// </summary>
        private void localizeGUI()
        {
            tpgSettings.Text = getLocalText("RktabPageSettings");

            tpRange.Text = getLocalText("RktpRange");
            gbLog.Text = getLocalText("RkgbLog");
            mToolTips.SetToolTip(gbLog, getLocalText("RkgbLogTip"));
            radLog.Text = getLocalText("RkrbLog");
            mToolTips.SetToolTip(radLog, getLocalText("RkrbLogTip"));
            radLinear.Text = getLocalText("RkrbLinear");
            mToolTips.SetToolTip(radLinear, getLocalText("RkrbLinearTip"));
            gbColor.Text = getLocalText("RkgbColor");
            mToolTips.SetToolTip(gbColor, getLocalText("RkgbColorTip"));
            gbPlane.Text = getLocalText("RkgbPlane");
            mToolTips.SetToolTip(gbPlane, getLocalText("RkgbPlaneTip"));
            radPlane2.Text = getLocalText("RkrbPlane2");
            mToolTips.SetToolTip(radPlane2, getLocalText("RkrbPlane2Tip"));
            radPlane1.Text = getLocalText("RkrbPlane1");
            mToolTips.SetToolTip(radPlane1, getLocalText("RkrbPlane1Tip"));
            radPlane0.Text = getLocalText("RkrbPlane0");
            mToolTips.SetToolTip(radPlane0, getLocalText("RkrbPlane0Tip"));

            tpGraphics.Text = getLocalText("RktpGraphic");
            gbDiag.Text = getLocalText("RkgbDiag");
            mToolTips.SetToolTip(gbDiag, getLocalText("RkgbDiagTip"));
            chkRegion.Text = getLocalText("RkckRegion");
            mToolTips.SetToolTip(chkRegion, getLocalText("RkckRegionTip"));
            radNoImg.Text = getLocalText("RkrbNoImg");
            mToolTips.SetToolTip(radNoImg, getLocalText("RkrbNoImgTip"));
            radCopyImg.Text = getLocalText("RkrbCopyImg");
            mToolTips.SetToolTip(radCopyImg, getLocalText("RkrbCopyImgTip"));
            radNoCopy.Text = getLocalText("RkrbNoCopy");
            mToolTips.SetToolTip(radNoCopy, getLocalText("RkrbNoCopyTip"));
            label1.Text = getLocalText("Rklabel1");
            mToolTips.SetToolTip(label1, getLocalText("RkShowInputImageTip"));

            gbResult.Text = getLocalText("RkgbResult");
            mToolTips.SetToolTip(gbResult, getLocalText("RkgbResultTip"));
            mToolTips.SetToolTip(pnlOvlColor, getLocalText("RkpnlOvlColorTip"));
            chkSegImage.Text = getLocalText("RkckSegImage");
            mToolTips.SetToolTip(chkSegImage, getLocalText("RkckSegImageTip"));
            btnChangeOvlColor.Text = getLocalText("RkbtnChangeOvlColor");
            mToolTips.SetToolTip(btnChangeOvlColor, getLocalText("RkbtnChangeOvlColorTip"));
            chkOverlay.Text = getLocalText("RkckOverlay");
            mToolTips.SetToolTip(chkOverlay, getLocalText("RkckOverlayTip"));

            gbColorFromPoint.Text = getLocalText("RkgbColorFromPoint");
            mToolTips.SetToolTip(gbColorFromPoint, getLocalText("RkgbColorFromPointTip"));
            btnColorFromPointCancel.Text = getLocalText("RkbtnColorFromPointCancel");
            mToolTips.SetToolTip(btnColorFromPointCancel, getLocalText("RkbtnColorFromPointCancelTip"));
            btnColorFromPointAccept.Text = getLocalText("RkbtnColorFromPointAccept");
            mToolTips.SetToolTip(btnColorFromPointAccept, getLocalText("RkbtnColorFromPointAcceptTip"));
            gbColorFromRegion.Text = getLocalText("RkgbColorFromRegion");
            mToolTips.SetToolTip(gbColorFromRegion, getLocalText("RkgbColorFromRegionTip"));
            btnColorFromRegionCancel.Text = getLocalText("RkbtnColorFromRegionCancel");
            mToolTips.SetToolTip(btnColorFromRegionCancel, getLocalText("RkbtnColorFromRegionCancelTip"));
            btnColorFromRegionAccept.Text = getLocalText("RkbtnColorFromRegionAccept");
            mToolTips.SetToolTip(btnColorFromRegionAccept, getLocalText("RkbtnColorFromRegionAcceptTip"));

            tpRegion.Text = getLocalText("RktpRegion");

            gbSelectedColor.Text = getLocalText("RkgbSelectedColor");
            mToolTips.SetToolTip(gbSelectedColor, getLocalText("RkgbSelectedColorTip"));
        }

        /// <summary>
        /// Forward sync path from the color list: under the guard it updates the color selection
        /// control, then the selected-color editor and the range tab, so the echo from the
        /// selection control is dropped.
        /// </summary>
        private void ctrlColorListEdit_SelectedColorChanged(Object sender, EventArgs e)
        {
            if (!mEditGridSelectionFlag.InUse)
            {
                using (mEditGridSelectionFlag.StartUsing())
                {
                    updateColorSelection(ctrlColorListEdit.SelectedIndex);
                    selectedChangedSynch(ctrlColorListEdit.SelectedIndex);
                }
            }
        }

        /// <summary>
        /// Signature used to queue a deferred selection update carrying the new row index.
        /// </summary>
        private delegate void SelectionChangeDelegate(int newindex);
        /// <summary>
        /// While the tool is not in use, the selected color and the range tab are rebuilt at once;
        /// otherwise the editor is made read-only and the same work is queued to run once the
        /// property provider drains its loop-safe queue.
        /// </summary>
        private void selectedChangedSynch(int currentSelection)
        {
            if (!SubjectInUse)
            {
                setupSelectedColor(currentSelection);
                fillRangeTabOnChangedIndex(currentSelection);
            }
            else
            {
                ctrlSimpleColorEdit.ReadOnly = true;
                int newindex = currentSelection;
                // The index is captured now, so the queued call shows the row that was selected at
                // click time even if the selection changes before it runs.
                mPropertyProvider.LoopSafeDelegateQueue.Enqueue(new DelegateQueueItem(new SelectionChangeDelegate(enableListGridSelectionAndSimpleColorWithNewIndex), newindex));
            }
        }

        /// <summary>
        /// Queued counterpart of selectedChangedSynch: it undoes the read-only state set when the
        /// work was deferred, re-enables the list and then rebuilds the selected color and range
        /// tab.
        /// </summary>
        private void enableListGridSelectionAndSimpleColorWithNewIndex(int index)
        {
            ctrlSimpleColorEdit.ReadOnly = false;
            ctrlColorListEdit.Enabled = true;

            setupSelectedColor(index);
            fillRangeTabOnChangedIndex(index);
        }

        /// <summary>
        /// Detaches from the previous selected color before a new one is bound, so edits to an old
        /// color no longer write into the collection.
        /// </summary>
        private void UnhookSelectedColorChangedEvents()
        {
            if (mSelectedColor != null)
            {
                mSelectedColor.Changed -= new CogChangedEventHandler(this.mSelectedColor_Changed);
            }
            mSelectedColor = null;
        }

        private void HookupSelectedColorChangedEvents()
        {
            if (mSelectedColor != null)
            {
                mSelectedColor.Changed += new CogChangedEventHandler(this.mSelectedColor_Changed);
            }
        }

        /// <summary>
        /// Binds the simple color editor to the color of the range item at selectedIndex; a
        /// negative index (no selection) or missing RunParams or collection leaves the editor with
        /// no subject.
        /// </summary>
        private void setupSelectedColor(int selectedIndex)
        {
            UnhookSelectedColorChangedEvents();

            if ((selectedIndex >= 0) && (mRunParams != null) && (mRunParams.ColorRangeCollection != null))
            {
                mSelectedColor = mRunParams.ColorRangeCollection[selectedIndex].GetColor();
                HookupSelectedColorChangedEvents();

                ctrlSimpleColorEdit.Subject = mSelectedColor;
            }
            else
            {
                ctrlSimpleColorEdit.Subject = null;
            }
        }

        /// <summary>
        /// Writes an edit made in the simple color editor back into the range item at the list's
        /// current SelectedIndex, read when the event fires.
        /// </summary>
        private void mSelectedColor_Changed(object sender, CogChangedEventArgs e)
        {
            CogSimpleColor sender_ = (CogSimpleColor)sender;
            mRunParams.ColorRangeCollection[ctrlColorListEdit.SelectedIndex].SetColor(sender_);
        }

        /// <summary>
        /// Fills the range tab for the range item at index: the plane captions follow the item's
        /// color space, the checked plane radio picks its plane range, and that range's cached
        /// histogram is shown if one exists.
        /// </summary>
        private void fillRangeTabOnChangedIndex(int index)
        {
            AssertSafe();

            // With no selection, tool, RunParams or collection, the captions revert to generic
            // plane names and the histogram editor is cleared.
            if (index < 0 || Subject == null || mRunParams == null || mRunParams.ColorRangeCollection == null)
            {
                radPlane0.Text = getLocalText("RkrbPlane0");
                radPlane1.Text = getLocalText("RkrbPlane1");
                radPlane2.Text = getLocalText("RkrbPlane2");
                gbPlane.Enabled = false;
                gbLog.Enabled = false;

                ctrlColorHistogramEdit.Subject = null;
                ctrlColorHistogramEdit.Histogram = null;
                return;
            }

            CogColorRangeItem rangeItem = mRunParams.ColorRangeCollection[index];

            SetupLocalTextForPlanes(rangeItem);

            int[] histogram = null;
            CogPlaneRange planeRange = null;

            gbPlane.Enabled = true;

            // The checked radio button decides which of the item's three plane ranges is edited;
            // the handlers on these buttons keep that choice in sync.
            if (radPlane0.Checked)
            {
                planeRange = rangeItem.PlaneRange0;
            }
            else if (radPlane1.Checked)
            {
                planeRange = rangeItem.PlaneRange1;
            }
            else if (radPlane2.Checked)
            {
                planeRange = rangeItem.PlaneRange2;
            }

            // Only colors taught from a region get histograms in the cache, so for a color taught
            // from a point the histogram stays null and the scale group is disabled.
            if (Subject.UserData.Contains(mHistogramDictionaryKey))
            {
                Hashtable histogramDictionary = (Hashtable)Subject.UserData[mHistogramDictionaryKey];
                if (histogramDictionary.Contains(planeRange))
                {
                    histogram = (int[])histogramDictionary[planeRange];
                } 
            }

            ctrlColorHistogramEdit.Histogram = histogram;
            gbLog.Enabled = (histogram != null);

            // The histogram is set before the subject, so the editor sees the matching data when
            // it is bound to the new plane range.
            ctrlColorHistogramEdit.Subject = planeRange;
        }

        /// <summary>
        /// Renames the three plane radios after the item's color space; for RGB they become R, G, B
        /// and for HSI they become H, S, I, while any other color space leaves the current
        /// captions.
        /// </summary>
        private void SetupLocalTextForPlanes(CogColorRangeItem aItem)
        {
            if (aItem == null)
            {
                return;
            }      

            CogSimpleColor mColor = aItem.GetColor();          
            switch (mColor.ColorSpace)
            {
                case CogImageColorSpaceConstants.RGB:
                    radPlane0.Text = getLocalText("RkR");
                    radPlane1.Text = getLocalText("RkG");
                    radPlane2.Text = getLocalText("RkB");
                    break;
                case CogImageColorSpaceConstants.HSI:
                    radPlane0.Text = getLocalText("RkH");
                    radPlane1.Text = getLocalText("RkS");
                    radPlane2.Text = getLocalText("RkI");
                    break;
            }
            
        }

        #endregion Methods
        #region Properties
        /// <summary>
        /// Typed view of the base subject; the setter calls SetSubject only when the new tool is a
        /// different reference.
        /// </summary>
        public CogColorSegmenterTool Subject
        {
            get
            {
                return GetSubject() as CogColorSegmenterTool;
            }
            set
            {
                if (value != Subject)
                {
                    SetSubject(value);
                }
            }
        }
        #endregion Properties
        #region Event handling
        /// <summary>
        /// Leaves any add-color mode before the tool changes, so a new tool never starts with a
        /// point marker or region pending.
        /// </summary>
        protected override void OnSubjectChanging(EventArgs e)
        {
            base.OnSubjectChanging(e);
            mAddingColorFromPoint = false;
            mAddingColorFromRegion = false;
        }

        /// <summary>
        /// RunParams are re-read first, because every setup method below reads mRunParams; with no
        /// tool, the list, selection control and histogram are unbound.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
            updateRunParams();
            if (Subject == null)
            {
                ctrlColorListEdit.Subject = null;
                colorSelectionEditV21.DataSource = null;
                ctrlColorHistogramEdit.Subject = null;
                ctrlColorHistogramEdit.Histogram = null;
            }
            else
            {
                updateColorRangeCollection();

                mOverlayColor = Subject.OverlayColor;
            }
            setupColorTab();
            setupRangeTab();
            setupRegionTab();
            setupGraphicsTab();
        }

        /// <summary>
        /// Each bit triggers only the tabs that depend on it; for example StateFlags of 768 (256
        /// plus 512) re-reads RunParams, rebinds the list and range tab, redoes the color tab and
        /// then the region tab, while graphics stay untouched.
        /// </summary>
        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);
            if ((e.StateFlags & mRunParamsChangedFlag) != 0)
            {
                updateRunParams();
                updateColorRangeCollection();
                setupRangeTab();
            }
            // The color tab depends on RunParams, the input image and the region, so any of those
            // three bits refreshes it.
            if ((e.StateFlags & (mRunParamsChangedFlag | mInputImageChangedFlag | mRegionChangedFlag)) != 0)
            {
                setupColorTab();
            }

            if ((e.StateFlags & mRegionChangedFlag) != 0)
            {
                setupRegionTab();
            }

            if ((e.StateFlags & mGraphicsChangedFlag) != 0)
            {
                mOverlayColor = Subject.OverlayColor;
                setupGraphicsTab();
            }
        }

        /// <summary>
        /// While the tool runs, the add-color group of the active mode and the range controls are
        /// disabled; they are re-enabled when it stops.
        /// </summary>
        protected override void SubjectInUseChanged()
        {
            base.SubjectInUseChanged();
            setupGraphicsTab();

            gbColorFromPoint.Enabled = !(SubjectInUse && mAddingColorFromPoint);
            gbColorFromRegion.Enabled = !(SubjectInUse && mAddingColorFromRegion);

            if (SubjectInUse)
            {
                ctrlColorHistogramEdit.Enabled = false;
                gbColor.Enabled = false;
                gbPlane.Enabled = false;
            }
            else
            {
                ctrlColorHistogramEdit.Enabled = true;
                gbColor.Enabled = true;
                gbPlane.Enabled = true;
            }
        }

        /// <summary>
        /// Puts the add-from-point marker stored in UserData into the current record's InputImage
        /// sub-record so the display draws it; it returns quietly if any of tool, UserData entry,
        /// record or InputImage sub-record is missing.
        /// </summary>
        private void addPointMarkerToCurrentRecord()
        {
            CogPointMarker pointMarker = null;

            if (Subject == null)
            {
                return;
            }

            if (Subject.UserData == null)
            {
                return;
            }

            if(Subject.UserData.Contains("PointMarkerForCreatingColor"))
            {
                pointMarker = (CogPointMarker)Subject.UserData["PointMarkerForCreatingColor"];                 
            }
          
            if (pointMarker == null)
            {
                return;
            }          

            if (this.CurrentRecord == null)
            {
                return;
            }

            if (!this.CurrentRecord.SubRecords.ContainsKey("InputImage"))
            {
                return;
            }
      
            ICogRecord inputImageSubRecord = this.CurrentRecord.SubRecords["InputImage"];
            // The sub-record is added with Configuration usage and wraps the same marker object
            // held in UserData.
            inputImageSubRecord.SubRecords.Add(new CogRecord(
               "PointMarkerForCreatingColor",
                typeof(CogPointMarker),
                CogRecordUsageConstants.Configuration,
                true,
                pointMarker,
                 ""));

            return;
        }

        /// <summary>
        /// Region counterpart of addPointMarkerToCurrentRecord; the record type is taken from the
        /// region's runtime type, since UserData may hold any ICogRegion the user chose.
        /// </summary>
        private void addRegionToCurrentRecord()
        {
            ICogRegion regionOnImage= null;

            if (Subject == null)
            {
                return;
            }

            if (Subject.UserData == null)
            {
                return;
            }

            if(Subject.UserData.Contains("RegionForCreatingColor"))
            {
                regionOnImage = (ICogRegion)Subject.UserData["RegionForCreatingColor"];                 
            }

            if (regionOnImage == null)
            {
                return;
            }          

            if (this.CurrentRecord == null)
            {
                return;
            }

            if (!this.CurrentRecord.SubRecords.ContainsKey("InputImage"))
            {
                return;
            }
            ICogRecord inputImageSubRecord = this.CurrentRecord.SubRecords["InputImage"];
            inputImageSubRecord.SubRecords.Add(new CogRecord(
               "RegionForCreatingColor",
                regionOnImage.GetType(),
                CogRecordUsageConstants.Configuration,
                true,
                regionOnImage,
                ""));

            return;
        }

        /// <summary>
        /// Drops the point marker sub-record from the current record's InputImage sub-record when
        /// present; the marker itself stays in UserData for reuse.
        /// </summary>
        private void removePointMarkerFromCurrentRecord()
        {
            if (this.CurrentRecord == null)
            {
                return;
            }

            if (!this.CurrentRecord.SubRecords.ContainsKey("InputImage"))
            {
                return;
            }

            ICogRecord inputImageSubRecord = this.CurrentRecord.SubRecords["InputImage"];
            if(inputImageSubRecord.SubRecords.ContainsKey("PointMarkerForCreatingColor"))
            {
                inputImageSubRecord.SubRecords.Remove("PointMarkerForCreatingColor");
            }
        }

        /// <summary>
        /// Drops the region sub-record when present; callers that add a region call this first, so
        /// the sub-record holds only one entry under that key.
        /// </summary>
        private void removeRegionFromCurrentRecord()
        {
            if (this.CurrentRecord == null)
            {
                return;
            }

            if (!this.CurrentRecord.SubRecords.ContainsKey("InputImage"))
            {
                return;
            }           

            ICogRecord inputImageSubRecord = this.CurrentRecord.SubRecords["InputImage"];
            if (inputImageSubRecord.SubRecords.ContainsKey("RegionForCreatingColor"))
            {
                inputImageSubRecord.SubRecords.Remove("RegionForCreatingColor");
            }
        }

        /// <summary>
        /// When the tool's records are refreshed, the graphic of the active add mode is added back
        /// so it stays on the display until Accept or Cancel.
        /// </summary>
        protected override void ToolRecordsUpdated(bool currentRecordUpdated, bool lastRunRecordUpdated)
        {
            base.ToolRecordsUpdated(currentRecordUpdated, lastRunRecordUpdated);

            if (mAddingColorFromPoint)
            {
                addPointMarkerToCurrentRecord();
            }
            else if (mAddingColorFromRegion)
            {
                addRegionToCurrentRecord();
            }

            return;
        }

        protected override void OnHelpClick()
        {
            ShowBrowsigatorHelp("CogColorSegmenterEditV2",
                          CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkBrowsigator"),
                          "ControlReference.chm",
                          "CognexColorSegmenter.ColorSegmenter.html");
        }
        #endregion

        #region Private Methods :--->UISetup

        /// <summary>
        /// Rebuilds the Colors tab: outside the add modes the list and selected-color group are
        /// shown, the list is enabled only with a tool, an input image, a range collection and no
        /// add mode, and all three color-picking editors get the current input image.
        /// </summary>
        private void setupColorTab()
        {
            AssertSafe();

            // During an add mode the visibility chosen by the request handler is kept; this method
            // only restores the normal layout.
            if (!mAddingColorFromPoint && !mAddingColorFromRegion)
            {
                gbColorFromPoint.Visible = false;
                gbColorFromRegion.Visible = false;

                ctrlColorListEdit.Visible = true;
                gbSelectedColor.Visible = true;
            }

            ctrlColorListEdit.Enabled = (Subject != null) &&
                ((Subject != null) && (Subject.InputImage != null)) &&
                ((mRunParams != null) && (mRunParams.ColorRangeCollection != null)) &&
                (!mAddingColorFromPoint && !mAddingColorFromRegion);

            // Unlike the list, the color selection control stays enabled during an add mode.
            colorSelectionEditV21.Enabled = (Subject != null) &&
                ((Subject != null) && (Subject.InputImage != null)) &&
                ((mRunParams != null) && (mRunParams.ColorRangeCollection != null));

            gbColor.Enabled = colorSelectionEditV21.Enabled;

            // The selected-color editor follows the list's enabled state, assigned only when the
            // two differ.
            if (ctrlSimpleColorEdit.Enabled != ctrlColorListEdit.Enabled)
            {
                ctrlSimpleColorEdit.Enabled = ctrlColorListEdit.Enabled;
            }

            CogImage24PlanarColor inputImage = (Subject != null) ? Subject.InputImage : null;

            ctrlSimpleColorFromPointEdit.Image = inputImage;
            ctrlSimpleColorFromRegionEdit.Image = inputImage;
            ctrlRegionForColor.Image = inputImage;
        }

        /// <summary>
        /// Resets the plane captions and disables the plane and scale groups when there is no tool
        /// or the list is empty; otherwise the range controls are enabled only while the tool is
        /// not in use.
        /// </summary>
        private void setupRangeTab()
        {
            if ((Subject == null) || (ctrlColorListEdit.ContainedGridView.RowCount == 0))
            {
                radPlane0.Text = getLocalText("RkrbPlane0");
                radPlane1.Text = getLocalText("RkrbPlane1");
                radPlane2.Text = getLocalText("RkrbPlane2");
                gbPlane.Enabled = false;
                gbLog.Enabled = false;

                return;
            }

            if (SubjectInUse)
            {
                ctrlColorHistogramEdit.Enabled = false;
                gbColor.Enabled = false;
                gbPlane.Enabled = false;
            }
            else
            {
                ctrlColorHistogramEdit.Enabled = true;
                gbColor.Enabled = true;
                gbPlane.Enabled = true;
            }
        }

        /// <summary>
        /// The region tab edits the tool's own region against its input image; with no tool both
        /// are cleared.
        /// </summary>
        private void setupRegionTab()
        {
            AssertSafe();
            ctrlToolRegion.Subject = Subject;
            ctrlToolRegion.Image = (Subject != null) ? Subject.InputImage : null;
        }

        /// <summary>
        /// Shows the overlay color in the swatch panel; the change button is disabled while the
        /// tool runs or when there is no tool.
        /// </summary>
        private void setupGraphicsTab()
        {
            btnChangeOvlColor.Enabled = ((!SubjectInUse) && (Subject != null));

            if (Subject == null)
            {
                return;
            }

            // Unpacks the color: the low byte, held in b, becomes the red argument, and bits 16
            // and up become blue. For R=255, G=128, B=0 the stored value is 0x0080FF, giving
            // Color.FromArgb(255, 255, 128, 0).
            Int32 nCogColor = (Int32)mOverlayColor;
            int b = nCogColor & 0x000000FF;
            int g = (nCogColor >>  8) & 0x000000FF;
            int r = (nCogColor >> 16);
            Color ovlColor = Color.FromArgb(255, b, g, r);

            pnlOvlColor.BackColor = ovlColor;
        }
        #endregion Private Methods :--->UISetup

        #region Private Methods :--->UI events

        /// <summary>
        /// Signature used to queue a deferred plane switch, carrying the radio button that was
        /// clicked.
        /// </summary>
        private delegate void radPlaneChangedDelegate(Object sender);
        /// <summary>
        /// Shows the clicked plane's range and histogram; while the tool runs, the plane group and
        /// histogram editor are disabled and the switch is queued until the property provider
        /// drains its loop-safe queue.
        /// </summary>
        private void radPlane_Click(object sender, EventArgs e)
        {
            if ((Subject == null) && (mRunParams == null))
            {
                return;
            }
            if (mRunParams.ColorRangeCollection.Count <= 0)
            {
                return;
            }

            if (SubjectInUse)
            {
                gbPlane.Enabled = false;
                ctrlColorHistogramEdit.Enabled = false;
                mPropertyProvider.LoopSafeDelegateQueue.Enqueue(new DelegateQueueItem(new radPlaneChangedDelegate(radPlaneChanged), sender));
            }
            else
            {
                radPlaneChanged(sender);
            }
        }

        /// <summary>
        /// Re-enables the controls disabled by a deferred click, then binds the histogram editor to
        /// the clicked plane's range of the selected item, with its cached histogram or none.
        /// </summary>
        private void radPlaneChanged(Object sender)
        {
            gbPlane.Enabled = true;
            ctrlColorHistogramEdit.Enabled = true;

            CogColorRangeItem rangeItem = mRunParams.ColorRangeCollection[ctrlColorListEdit.SelectedIndex];
            int[] histogram = null;
            CogPlaneRange planeRange = null;

            if (sender == radPlane0)
            {
                planeRange = rangeItem.PlaneRange0;
            }
            else if (sender == radPlane1)
            {
                planeRange = rangeItem.PlaneRange1;
            }
            else if (sender == radPlane2)
            {
                planeRange = rangeItem.PlaneRange2;
            }

            // Same cache lookup as fillRangeTabOnChangedIndex: only region-taught colors have an
            // entry, so the scale group is enabled only when one is found.
            if (Subject.UserData.Contains(mHistogramDictionaryKey))
            {
                Hashtable histogramDictionary = (Hashtable)Subject.UserData[mHistogramDictionaryKey];
                if (histogramDictionary.Contains(planeRange))
                {
                    histogram = (int[])histogramDictionary[planeRange];
                }
            }

            ctrlColorHistogramEdit.Histogram = histogram;
            ctrlColorHistogramEdit.Subject = planeRange;

            gbLog.Enabled = (histogram != null);
        }

        /// <summary>
        /// Switches the histogram graph between linear and logarithmic scale; both radio buttons
        /// share this handler.
        /// </summary>
        private void radHist_Click(object sender, EventArgs e)
        {
            if (Subject == null)
            {
                return;
            }

            ctrlColorHistogramEdit.Logarithmic = (sender == radLog);
        }

        /// <summary>
        /// Lets the user pick an overlay color and stores it in the tool, queuing the write if the
        /// tool is in use when the dialog closes.
        /// </summary>
        private void btnChangeOvlColor_Click(object sender, EventArgs e)
        {
            AssertSafe();
            if (Subject == null)
            {
                return;
            }

            colorDialog1.AllowFullOpen = true;
            colorDialog1.AnyColor = true;
            colorDialog1.FullOpen = false;
            DialogResult dr = colorDialog1.ShowDialog(this);     
            if (dr == DialogResult.OK)
            {
                // Packs the chosen color with red in the low byte and blue in bits 16 to 23;
                // R=255, G=128, B=0 gives 0x0080FF, which setupGraphicsTab unpacks back to the
                // same color.
                int nCogColor = (int)colorDialog1.Color.B << 16
                                | (int)colorDialog1.Color.G << 8
                                | (int)colorDialog1.Color.R;

                if (!SubjectInUse)
                {
                    Subject.OverlayColor = (CogColorConstants)nCogColor;
                }
                else
                {
                    mPropertyProvider.LoopSafeDelegateQueue.Enqueue(new DelegateQueueItem(new SubjectInUseTrueWhileInModalForm(changeSubjectOverlayColor), nCogColor));
                }
            }

        }

        /// <summary>
        /// Signature used to queue the overlay color write, carrying the packed color value.
        /// </summary>
        private delegate void SubjectInUseTrueWhileInModalForm(int c);
        /// <summary>
        /// Queued counterpart of the direct write in btnChangeOvlColor_Click.
        /// </summary>
        private void changeSubjectOverlayColor(int c)
        {
            AssertSafe();
            Subject.OverlayColor = (CogColorConstants)c;
        }
        #endregion Private Methods :--->UI events

        #region Private Methods :--->Helper methods

        /// <summary>
        /// Swaps the cached RunParams for the tool's current one, unhooking the old Changed handler
        /// first so a replaced RunParams no longer drives this control and the handler is never
        /// attached twice.
        /// </summary>
        private void updateRunParams()
        {
            AssertSafe();

            if (mRunParams != null)
            {
                mRunParams.Changed -= new CogChangedEventHandler(this.runParams_Changed);
            }

            mRunParams = (Subject == null) ? null : Subject.RunParams;

            if (mRunParams != null)
            {
                mRunParams.Changed += new CogChangedEventHandler(this.runParams_Changed);
            }
        }

        /// <summary>
        /// Changed events may arrive on another thread; the handler re-invokes itself on the UI
        /// thread before touching controls.
        /// </summary>
        private void runParams_Changed(Object sender, CogChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new CogChangedEventHandler(runParams_Changed), new Object[] {sender, e});
                return;
            }

            // The setup calls below run while mSafeFlag is held; they call AssertSafe themselves.
            using(mSafeFlag.StartUsing())
            {
                // The RunParams could have been changed by the user or an app (the whole RunParams
                // could have been changed or a property of the RunParams could have been changed).
                if ((e.StateFlags & mColorRangeCollectionChangedFlag) != 0)
                {
                    updateColorRangeCollection();
                    setupRangeTab();
                }

                // The color tab is refreshed on every RunParams change, since its enabled states
                // read the collection.
                setupColorTab();
            }
        }

        /// <summary>
        /// Binds the color list to the current range collection, or to null when there are no
        /// RunParams.
        /// </summary>
        private void updateColorRangeCollection()
        {
            CogColorRangeCollection aRangeCollection = (mRunParams != null) ? mRunParams.ColorRangeCollection : null;
            ctrlColorListEdit.Subject = aRangeCollection;
        }

        /// <summary>
        /// Binds the color selection control to the collection, treating an empty collection as
        /// none, and selects the item at index; a negative index or missing collection clears its
        /// subject.
        /// </summary>
        private void updateColorSelection(int index)
        {
            CogColorRangeCollection aRangeCollection = null;
            if(mRunParams != null)
            {
                if(mRunParams.ColorRangeCollection.Count > 0)
                {
                    aRangeCollection = mRunParams.ColorRangeCollection;
                }
            }
            colorSelectionEditV21.DataSource = aRangeCollection;
            if ((aRangeCollection != null) && (index >= 0))
            {
                colorSelectionEditV21.Subject = aRangeCollection[index];
            }
            else
            {
                colorSelectionEditV21.Subject = null;
            }
        }

        /// <summary>
        /// Keeps the taught region in step with the region editor: the UserData entry is replaced
        /// by the editor's subject or removed when it is null, the sampling editor gets the same
        /// region, and the display record is rebuilt.
        /// </summary>
        private void ctrlRegionForColor_SubjectChanged(object sender, EventArgs e)
        {
            AssertSafe();
            ICogRegion aRegion = ctrlRegionForColor.Subject;
            if (Subject.UserData.Contains("RegionForCreatingColor"))
            {
                Subject.UserData.Remove("RegionForCreatingColor");
            }
            if (aRegion != null)
            {
                Subject.UserData.Add("RegionForCreatingColor", (object)aRegion);
            }
            ctrlSimpleColorFromRegionEdit.ImageRegion = aRegion;
            // Removal comes before adding, so the InputImage sub-record ends up with the new
            // region only; with a null region nothing is added back.
            this.removeRegionFromCurrentRecord();
            this.addRegionToCurrentRecord();
            this.PushRecordsToDisplays();
        }
        #endregion Private Methods :--->Helper methods

        #region Private Methods :--->UI events :--->Create new color :--->Pick point

        /// <summary>
        /// Starts the add-from-point mode; it needs a tool with an allocated input image, otherwise
        /// it does nothing.
        /// </summary>
        private void ctrlColorListEdit_AddPickColorRequested()
        {
            AssertSafe();

            if (Subject == null) return;
            if (Subject.InputImage == null) return;
            if (!Subject.InputImage.Allocated) return;

            CogPointMarker pointMarker;

            // NB: Re-use the point marker from the settings tab if the user had already been there
            if (Subject.UserData.Contains("PointMarkerForCreatingColor"))
            {
                pointMarker = (CogPointMarker)Subject.UserData["PointMarkerForCreatingColor"];
            }
            else
            {
                // A new marker starts at the image center; for a 640 by 480 image it sits at (320,
                // 240). It is stored in UserData so later requests and record updates find it.
                pointMarker = new CogPointMarker();
                pointMarker.Interactive = true;
                pointMarker.GraphicDOFEnable = CogPointMarkerDOFConstants.All;
                pointMarker.GraphicType = CogPointMarkerGraphicTypeConstants.InteractivePlus;
                pointMarker.SelectedSpaceName = "#";
                pointMarker.X = 0.5 * Subject.InputImage.Width;
                pointMarker.Y = 0.5 * Subject.InputImage.Height;
                Subject.UserData.Add("PointMarkerForCreatingColor", pointMarker);
            }

            // The new color uses the input image's color space and a name such as Pnt_00 that no
            // existing range item has.
            CogSimpleColor newColorSCObject = new CogSimpleColor(Subject.InputImage.ColorSpace);
            newColorSCObject.Name = newColorName("Pnt_");

            ctrlSimpleColorFromPointEdit.PointMarker = pointMarker;
            ctrlSimpleColorFromPointEdit.Subject = newColorSCObject;
            // The editor is set to read its color from the point marker before the add-from-point
            // group is shown.
            ctrlSimpleColorFromPointEdit.InputViaPointMarker();
            mAddingColorFromPoint = true;
            gbSelectedColor.Visible = false;
            gbColorFromPoint.Visible = true;

            // The marker is added to the current record and pushed to the displays before it is
            // selected, so the selection applies to a graphic already on the display.
            addPointMarkerToCurrentRecord();
            PushRecordsToDisplays();

            ICogGraphicInteractive iPointMarker;
            iPointMarker = (ICogGraphicInteractive)pointMarker;
            iPointMarker.Selected = true;
   
            // Called after the mode flag is set, so the list is disabled for the duration of the
            // mode.
            setupColorTab();
        }

        /// <summary>
        /// Ends the add-from-point mode: the marker leaves the record, the sampled color becomes a
        /// new range item named after it, and the tool runs if the button is marked electric.
        /// </summary>
        private void btnColorFromPointAccept_Click(object sender, EventArgs e)
        {
            AssertSafe();

            // The flag is cleared first, so a record update raised by the steps below no longer
            // re-adds the marker.
            mAddingColorFromPoint = false;

            this.removePointMarkerFromCurrentRecord();
            this.PushRecordsToDisplays();

            CogSimpleColor newColorSCObject = ctrlSimpleColorFromPointEdit.Subject;
            CogColorRangeItem crItem = new CogColorRangeItem(newColorSCObject);
            crItem.Name = newColorSCObject.Name;
            mRunParams.ColorRangeCollection.Add(crItem);
            setupColorTab();
            this.RunIfElectric(sender);
        }

        /// <summary>
        /// Leaves the add-from-point mode without adding a color; the marker stays in UserData for
        /// the next request.
        /// </summary>
        private void btnColorFromPointCancel_Click(object sender, EventArgs e)
        {
            mAddingColorFromPoint = false;
            this.removePointMarkerFromCurrentRecord();
            this.PushRecordsToDisplays();
            setupColorTab();
        }

        #endregion Private Methods :--->UI events :--->Create new color :--->Pick point

        #region Private Methods :--->UI events :--->Create new color :--->Teach region

        /// <summary>
        /// Starts the add-from-region mode; it reuses the region stored in UserData or creates an
        /// interactive rectangle in the middle of the image.
        /// </summary>
        private void ctrlColorListEdit_AddRegionColorRequested()
        {
            AssertSafe();

            if (Subject == null) return;
            if (Subject.InputImage == null) return;
            if (!Subject.InputImage.Allocated) return;

            ICogRegion region;
            if (Subject.UserData.Contains("RegionForCreatingColor"))
            {
                region = (ICogRegion)Subject.UserData["RegionForCreatingColor"];
            }
            else
            {

                CogRectangle regionRectangle = new CogRectangle();
                regionRectangle.Interactive = true;
                regionRectangle.GraphicDOFEnable = CogRectangleDOFConstants.All;
                regionRectangle.SelectedSpaceName = "#";
                Double w = Subject.InputImage.Width;
                Double h = Subject.InputImage.Height;
                // The rectangle covers 30 percent of each dimension around the center; for 640 by
                // 480 it is centered at (320, 240) with size 192 by 144.
                regionRectangle.SetCenterWidthHeight(0.5 * w, 0.5 * h, 0.3 * w, 0.3 * h);
                region  = regionRectangle;
                Subject.UserData.Add("RegionForCreatingColor", region);
            }

            CogSimpleColor newColorSCObject = new CogSimpleColor(Subject.InputImage.ColorSpace);
            newColorSCObject.Name = newColorName("Rgn_");

            ctrlSimpleColorFromRegionEdit.ImageRegion = region;
            ctrlSimpleColorFromRegionEdit.Subject = newColorSCObject;
            ctrlSimpleColorFromRegionEdit.Image = Subject.InputImage;
            // The initial sample uses the no-throw variant, so a region that cannot be sampled
            // does not abort opening the mode.
            ctrlSimpleColorFromRegionEdit.InputViaRegionNoThrow();
            ctrlRegionForColor.Subject = region;
            gbColorFromRegion.Visible = true;
            // The region group is as wide as the tab, so the list is hidden too, unlike the point
            // mode which hides only the selected-color group.
            ctrlColorListEdit.Visible = false;
            gbSelectedColor.Visible = false;
            mAddingColorFromRegion = true;
            this.removeRegionFromCurrentRecord();
            this.addRegionToCurrentRecord();
            this.PushRecordsToDisplays();
            ICogGraphicInteractive regionInteractive = (ICogGraphicInteractive)region;
            regionInteractive.Selected = true;
            setupColorTab();
        }

        /// <summary>
        /// Turns the taught region into a new range item: the image is converted to the new color's
        /// space if needed, the item's range is computed from the region's mean and variance, three
        /// plane histograms are cached for it, and the mode ends.
        /// </summary>
        private void btnColorFromRegionAccept_Click(object sender, EventArgs e)
        {
            AssertSafe();

            CogSimpleColor newColorSCObject = ctrlSimpleColorFromRegionEdit.Subject;
            ICogRegion srcRegion = ctrlRegionForColor.Subject;
            CogImage24PlanarColor srcImage = (CogImage24PlanarColor)ctrlRegionForColor.Image;

            CogImage24PlanarColor srcImageInNewImagesColorSpace = null;

            // The conversion calls here run only when the color spaces differ, and then only to
            // HSI or to RGB.
            if(newColorSCObject.ColorSpace == srcImage.ColorSpace)
            {
                srcImageInNewImagesColorSpace = srcImage;
            }
            else if (newColorSCObject.ColorSpace == CogImageColorSpaceConstants.HSI)
            {
                srcImageInNewImagesColorSpace = (CogImage24PlanarColor)CogImageConvert.GetHSIImage(srcImage, 0, 0, 0, 0);
            }
            else if (newColorSCObject.ColorSpace == CogImageColorSpaceConstants.RGB)
            {
                srcImageInNewImagesColorSpace = (CogImage24PlanarColor)CogImageConvert.GetRGBImage(srcImage, 0, 0, 0, 0);
            }

            CogColorRangeItem crItem = new CogColorRangeItem(newColorSCObject);
            // If the update throws, srcRegion is set to null, a warning is shown and the update is
            // repeated with the null region; the histograms below then use that null region as
            // well.
            try
            {
            crItem.UpdateUsingMeanVarianceFromImageRegion(srcImageInNewImagesColorSpace, srcRegion);
            }
            catch
            {
            	srcRegion = null;
            }
            if(srcRegion == null)
            {
                System.Windows.Forms.MessageBox.Show(getLocalText("RkColorFromRegionWarningMessage"), getLocalText("RkColorFromRegionWarningTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                crItem.UpdateUsingMeanVarianceFromImageRegion(srcImageInNewImagesColorSpace, srcRegion);
            }
            // The item's color is set from the sampled color after the range update, then the item
            // joins the collection and takes the color's name.
            crItem.SetColor(newColorSCObject);
            mRunParams.ColorRangeCollection.Add(crItem);

            crItem.Name = newColorSCObject.Name;

            // The new range item is added to the cache here.
            {
                // Here I am computing histograms of the new range item too
                CogImagePlaneConstants idxP0 = CogImagePlaneConstants.Red;
                CogImagePlaneConstants idxP1 = CogImagePlaneConstants.Green;
                CogImagePlaneConstants idxP2 = CogImagePlaneConstants.Blue;

                // Plane selection follows the converted image: Red, Green and Blue for RGB, and
                // Hue, Saturation and Intensity otherwise.
                if (srcImageInNewImagesColorSpace.ColorSpace != CogImageColorSpaceConstants.RGB)
                {
                    idxP0 = CogImagePlaneConstants.Hue;
                    idxP1 = CogImagePlaneConstants.Saturation;
                    idxP2 = CogImagePlaneConstants.Intensity;
                }

                CogHistogram aHisto = new CogHistogram();
                // Each plane is measured over the region's pixel-aligned bounding box.
                aHisto.RegionMode = CogRegionModeConstants.PixelAlignedBoundingBox;
                CogHistogramResult aHistoResult;
                aHistoResult = aHisto.Execute(srcImageInNewImagesColorSpace.GetPlane(idxP0), srcRegion);
                int[] histogram0 = aHistoResult.GetHistogram();

                aHistoResult = aHisto.Execute(srcImageInNewImagesColorSpace.GetPlane(idxP1), srcRegion);
                int[] histogram1 = aHistoResult.GetHistogram();

                aHistoResult = aHisto.Execute(srcImageInNewImagesColorSpace.GetPlane(idxP2), srcRegion);
                int[] histogram2 = aHistoResult.GetHistogram();


                // Stale entries are purged before the three new ones are added; the new item is
                // already in the collection, so its own ranges count as in use.
                histogramCacheCleanse();

                if (Subject.UserData.Contains(mHistogramDictionaryKey))
                {
                    Hashtable aHistogramDictionary = (Hashtable)Subject.UserData[mHistogramDictionaryKey];

                    // The cache is keyed by the new item's plane range objects, which is what
                    // fillRangeTabOnChangedIndex and radPlaneChanged look up.
                    aHistogramDictionary.Add(crItem.PlaneRange0, histogram0);
                    aHistogramDictionary.Add(crItem.PlaneRange1, histogram1);
                    aHistogramDictionary.Add(crItem.PlaneRange2, histogram2);
                }
                else
                {
                    Hashtable aHistogramDictionary = new Hashtable();
                    aHistogramDictionary.Add(crItem.PlaneRange0, histogram0);
                    aHistogramDictionary.Add(crItem.PlaneRange1, histogram1);
                    aHistogramDictionary.Add(crItem.PlaneRange2, histogram2);
                    Subject.UserData.Add(mHistogramDictionaryKey, aHistogramDictionary);
                }
            }

            this.removeRegionFromCurrentRecord();
            this.PushRecordsToDisplays();
            // The flag is cleared after the record cleanup and before setupColorTab, so the list
            // comes back enabled and visible.
            mAddingColorFromRegion = false;

            setupColorTab();
            this.RunIfElectric(sender);
        }

        /// <summary>
        /// Leaves the add-from-region mode without adding a color; the region stays in UserData for
        /// the next request.
        /// </summary>
        private void btnColorFromRegionCancel_Click(object sender, EventArgs e)
        {
            mAddingColorFromRegion = false;
            this.removeRegionFromCurrentRecord();
            this.PushRecordsToDisplays();
            setupColorTab();
        }

        /// <summary>
        /// Builds the first name of the form prefix plus a two-digit counter that no range item
        /// uses; with Pnt_00 and Pnt_01 taken, it tries Pnt_00, Pnt_01 and returns Pnt_02. With no
        /// tool it returns null.
        /// </summary>
        private String newColorName(String namePrefix)
        {
            AssertSafe();
            if (Subject == null)
            {
                return null;
            }

            String newName;
            bool foundUniqueName;

            int cc = 0;
            int numColors = mRunParams.ColorRangeCollection.Count;

            do
            {
                // foundUniqueName is set when the candidate matches an existing name, which
                // repeats the loop with the next counter value.
                foundUniqueName = false;

                newName = namePrefix;
                // The format pads to at least two digits, so from 100 the names grow to three
                // digits.
                newName = newName + cc.ToString("00");
                cc++;

                for (int ii = 0; ii < numColors; ii++)
                {
                    if (String.Compare(newName, mRunParams.ColorRangeCollection[ii].Name) == 0)
                    {
                        foundUniqueName = true;
                        break;
                    }
                }
            }
            while (foundUniqueName);

            return newName;
        }

        #endregion Private Methods :--->UI events :--->Create new color :--->Teach region

        #region Private Methods
        /// <summary>
        /// Removes cached histograms whose plane range no longer belongs to any item in the
        /// collection, so histograms of deleted colors do not pile up in UserData.
        /// </summary>
        private void histogramCacheCleanse()
        {
            AssertSafe();

            if (Subject == null)
            {
                return;
            }

            if (Subject.UserData == null)
            {
                return;
            }

            if (!Subject.UserData.Contains(mHistogramDictionaryKey))
            {
                return;
            }

            // Keys are gathered first and removed afterward, because removing from a Hashtable
            // while enumerating its Keys makes the enumerator throw.
            ArrayList itemsToRemove = new ArrayList();

            Hashtable aHistogramDictionary = (Hashtable)Subject.UserData[mHistogramDictionaryKey];

            foreach (CogPlaneRange aPlaneRange in aHistogramDictionary.Keys)
            {
                if (!planeRangeInUse(aPlaneRange))
                {
                    itemsToRemove.Add(aPlaneRange);
                }
            }

            int sz = itemsToRemove.Count;
            for (int ii = 0; ii < sz; ii++)
            {
                CogPlaneRange aPlaneRange = (CogPlaneRange)itemsToRemove[ii];
                aHistogramDictionary.Remove(aPlaneRange);
            }
        }

        /// <summary>
        /// Tells whether any range item in the collection holds planeRange as one of its three
        /// plane ranges, comparing with ==; it returns false with no tool or an empty collection.
        /// </summary>
        private bool planeRangeInUse(CogPlaneRange planeRange)
        {
            AssertSafe();

            if (Subject == null)
            {
                return false;
            }

            int numColors = mRunParams.ColorRangeCollection.Count;
            
            if(numColors < 1)
            {
                return false;
            }

            bool foundUsage = false;
            // The loop stops at the first item that holds the range.
            for (int ii = 0; (ii < numColors) && (!foundUsage); ii++)
            {
                CogColorRange colorRange = mRunParams.ColorRangeCollection[ii];

                if (colorRange.PlaneRange0 == planeRange)
                {
                    foundUsage = true;
                }
                else if (colorRange.PlaneRange1 == planeRange)
                {
                    foundUsage = true;
                }
                else if (colorRange.PlaneRange2 == planeRange)
                {
                    foundUsage = true;
                }
            }

            return foundUsage;
        }        
        #endregion Private Methods

        #region Dispose
        /// <summary>
        /// Detaches the RunParams handler and the two selection handlers hooked in code before the
        /// designer components are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (mRunParams != null)
                {
                    mRunParams.Changed -= new CogChangedEventHandler(this.runParams_Changed);
                }

                ctrlColorListEdit.SelectedColorChanged -= new  EventHandler(ctrlColorListEdit_SelectedColorChanged);
                colorSelectionEditV21.SelectedChanged -= new ColorSelectionEditV2.SelectedChangedDelegate(this.colorSelectionEditV21_SelectedChanged);

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
