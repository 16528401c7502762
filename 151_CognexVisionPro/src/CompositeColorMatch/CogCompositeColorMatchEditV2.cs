/*
 * Edits a composite color match tool through a tabbed control: a colors tab with a color list, a
 * train button and a preview, plus region, run parameter, graphics and result tabs. When a subject
 * is assigned, InitializeFromSubject subscribes to the tool's pattern and fills the list editor
 * and every tab. SubjectValuesChanged and pattern change events then refresh only the parts named
 * by their state flag bits. Adding a color is a mode held in mAddingColor. The mode keeps the
 * chosen region in the tool's UserData under "RegionForCreatingColor" and mirrors it as a graphics
 * subrecord of the current record's "InputImage" entry. Accepting, cancelling or a subject change
 * ends the mode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.CompositeColorMatch.Implementation;
using Cognex.VisionPro.CompositeColorMatch.Implementation.Resources;

namespace Cognex.VisionPro.CompositeColorMatch
{
    /// <summary>
    /// Editor control for a composite color match tool; the constructor passes true to the base
    /// editor and binds most run parameter and graphics controls to subject paths through the
    /// property provider set up in InitializeComponent.
    /// </summary>
    [ToolboxItem(true), ToolboxBitmap(typeof(CogCompositeColorMatchEditV2), "CogCompositeColorMatchEdit.bmp")]
    public class CogCompositeColorMatchEditV2
        : CogToolEditControlBaseV2
    {
        /// <summary>
        /// True from an add-color request until accept, cancel, a subject change or
        /// InitializeFromSubject; while set, the color list is disabled, train clicks are ignored
        /// and ToolRecordsUpdated re-adds the region subrecord.
        /// </summary>
        private bool mAddingColor;
        /// <summary>
        /// Pattern this control is currently subscribed to through mPattern_Changed; only
        /// UpdatePattern reassigns it, so the subscription and the field stay in step.
        /// </summary>
        private CogCompositeColorMatchPattern mPattern;
        private CogInUseFlag mSelectionFlag;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabPage tpgRegion;
        private System.Windows.Forms.TabPage tpgRunParams;
        private System.Windows.Forms.TabPage tpgGraphics;
        private System.Windows.Forms.TabPage tpgResult;
        private System.Windows.Forms.GroupBox gbRegionMode;
        private System.Windows.Forms.RadioButton radBoundingBox;
        private System.Windows.Forms.RadioButton radMasked;
        private System.Windows.Forms.CheckBox chkNormalizeIntensity;
        private System.Windows.Forms.GroupBox gbSort;
        private System.Windows.Forms.RadioButton radSortIndex;
        private System.Windows.Forms.RadioButton radSortScore;
        private System.Windows.Forms.GroupBox gbDiag;
        private System.Windows.Forms.RadioButton radNoImg;
        private System.Windows.Forms.RadioButton radCopyImg;
        private System.Windows.Forms.RadioButton radNoCopy;
        private System.Windows.Forms.Label lblShowInputImage;
        private Cognex.VisionPro.Implementation.Internal.CompositeColorMatchResultCtrlV2 ctrlCompositeColorMatchResult;
        private System.Windows.Forms.GroupBox gbColorFromRegion;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Button btnCancelNewColor;
        private System.Windows.Forms.Button btnAcceptNewColor;
        /// <summary>
        /// Edits the region a new color is taken from; its SubjectChanged event keeps UserData and
        /// the current record in step with the shape it holds.
        /// </summary>
        private Cognex.VisionPro.CogRegionEditV2 ctrlRegionForColor;
        private System.Windows.Forms.GroupBox gbSelectedColor;
        private Cognex.VisionPro.Display.CogDisplay ctrlSelectedColorDisplay;
        /// <summary>
        /// Color list editor whose AddColorRequested event starts add mode and whose
        /// SelectedChanged event drives the selected color preview.
        /// </summary>
        private CompositeColorListEditV2 ctrlCompositeColorListEdit;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numSamplingPercentage;
        private System.Windows.Forms.Label lblSamplingPercentage;
        private System.Windows.Forms.Label lblGaussianSmoothing;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numGaussianSmoothing;
        private System.Windows.Forms.Button btnTrain;
        private System.Windows.Forms.Label lblTrainStatus;
        private System.Windows.Forms.CheckBox chkRegion;
        private Cognex.VisionPro.CogToolRegionEditV2 ctrlToolRegion;

        /// <summary>
        /// InitializeComponent has to run first, because every later line in the constructor uses
        /// controls it creates.
        /// </summary>
        public CogCompositeColorMatchEditV2() : base(true)
        {
            InitializeComponent();

            // Both sort radio buttons are bound to RunParams.SortResultSetByScores in bool mode;
            // inverting the value for the index button makes it checked exactly when sorting by
            // score is off.
            mPropertyProvider.SetControlValueConverter(radSortIndex, new CogInvertBoolConverter());

            mSelectionFlag = new CogInUseFlag();

            // The region-for-color editor is registered with two extra flags, while the tool
            // region and color list editors use the single-argument form.
            RegisterComponent(ctrlRegionForColor, false, true);
            RegisterComponent(ctrlToolRegion);
            RegisterComponent(ctrlCompositeColorListEdit);

            // Localization runs after InitializeComponent and overwrites the "~" placeholder texts
            // that the designer assigned.
            LocalizeGUI();
        }

        /// <summary>
        /// Looks up each visible caption and tooltip by resource key; this includes the settings
        /// page title, which replaces the designer text "Colors".
        /// </summary>
        private void LocalizeGUI()
        {
            // the page titles
            this.tpgSettings.Text = GetLocalText("RkPageSettings");
            this.tpgRegion.Text = GetLocalText("RkTabRegion");

            // group boxes
            this.gbRegionMode.Text = GetLocalText("RkRegionMode");

            // buttons, radio buttons and their tooltips
            this.radBoundingBox.Text = GetLocalText("RkBoundingBox");
            this.mToolTips.SetToolTip(this.radBoundingBox, GetLocalText("RkBoundingBoxToolTip"));
            this.radMasked.Text = GetLocalText("RkMasked");
            this.mToolTips.SetToolTip(this.radMasked, GetLocalText("RkMaskedToolTip"));

            this.tpgResult.Text = GetLocalText("RkResult");
            this.tpgRunParams.Text = GetLocalText("RkRunParams");

            this.chkNormalizeIntensity.Text = GetLocalText("RkNormalizeIntensity");
            this.mToolTips.SetToolTip(this.chkNormalizeIntensity, GetLocalText("RkNormalizeIntensityToolTip"));

            this.gbSort.Text = GetLocalText("RkSort");
            this.radSortIndex.Text = GetLocalText("RkSortIndex");
            this.mToolTips.SetToolTip(this.radSortIndex, GetLocalText("RkSortIndexToolTip"));
            this.radSortScore.Text = GetLocalText("RkSortScore");
            this.mToolTips.SetToolTip(this.radSortScore, GetLocalText("RkSortScoreToolTip"));
            
            this.chkRegion.Text = GetLocalText("RkShowRegion");
            this.mToolTips.SetToolTip(this.chkRegion, GetLocalText("RkRegionToolTip"));

            // The numeric fields get only tooltips; their captions come from the matching labels
            // set further down.
            this.mToolTips.SetToolTip(this.numGaussianSmoothing, GetLocalText("RkTabGaussianSmoothingToolTip"));
            this.mToolTips.SetToolTip(this.numSamplingPercentage, GetLocalText("RkTabSamplingPercentageToolTip"));

            tpgGraphics.Text = GetLocalText("RkGraphics");
            gbDiag.Text = GetLocalText("RkDiag");
            mToolTips.SetToolTip(gbDiag, GetLocalText("RkDiagToolTip"));

            radNoImg.Text = GetLocalText("RkNoImg");
            mToolTips.SetToolTip(radNoImg, GetLocalText("RkNoImgToolTip"));
            radCopyImg.Text = GetLocalText("RkCopyImg");
            mToolTips.SetToolTip(radCopyImg, GetLocalText("RkCopyImgToolTip"));
            radNoCopy.Text = GetLocalText("RkNoCopy");
            mToolTips.SetToolTip(radNoCopy, GetLocalText("RkNoCopyToolTip"));

            lblShowInputImage.Text = GetLocalText("RkShowInputImage");
            mToolTips.SetToolTip(lblShowInputImage, GetLocalText("RkShowInputImageToolTip"));

            gbColorFromRegion.Text = GetLocalText("RkColorFromRegion");
            lblName.Text = GetLocalText("RkName");
            btnCancelNewColor.Text = GetLocalText("RkCancelNewColor");
            mToolTips.SetToolTip(btnCancelNewColor, GetLocalText("RkCancelNewColorToolTip"));
            btnAcceptNewColor.Text = GetLocalText("RkAcceptNewColor");
            mToolTips.SetToolTip(btnAcceptNewColor, GetLocalText("RkAcceptNewColorToolTip"));

            // This initial status text lasts only until SetupColorsTab runs, which sets the
            // trained or not trained text.
            lblTrainStatus.Text = GetLocalText("RkTrainStatus");
            mToolTips.SetToolTip(lblTrainStatus, GetLocalText("RkTrainStatusToolTip"));

            gbSelectedColor.Text = GetLocalText("RkSelectedColor");
            mToolTips.SetToolTip(gbSelectedColor, GetLocalText("RkSelectedColorToolTip"));

            mToolTips.SetToolTip(ctrlSelectedColorDisplay, GetLocalText("RkSelectedColorDisplayToolTip"));
            // SetupColorsTab later replaces this caption with the train or untrain wording,
            // depending on the pattern state.
            btnTrain.Text = GetLocalText("RkTrain");
            mToolTips.SetToolTip(btnTrain, GetLocalText("RkTrainToolTip"));

            lblGaussianSmoothing.Text = GetLocalText("RkGaussianSmoothing");
            mToolTips.SetToolTip(lblGaussianSmoothing, GetLocalText("RkGaussianSmoothingToolTip"));
            lblSamplingPercentage.Text = GetLocalText("RkSamplingPercentage");
            mToolTips.SetToolTip(lblSamplingPercentage, GetLocalText("RkSamplingPercentageToolTip"));
        }

        /// <summary>
        /// Get the localized text for the specified key using our specific resource key class
        /// </summary>
        /// <param name="sKeyString">The key of the string to retrieve</param>
        private string GetLocalText(string sKeyString)
        {
            return CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), sKeyString);
        }
        
        /// <summary>
        /// Gets or sets the subject of the control.
        /// </summary>
        [
            Browsable(false),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public new CogCompositeColorMatchTool Subject
        {
            get
            {
                // The base keeps the subject untyped; casting null gives null, and a subject of
                // any other type throws InvalidCastException here.
                return (CogCompositeColorMatchTool)base.GetSubject();
            }
            set
            {
                base.SetSubject(value);
            }
        }

        /// <summary>
        /// Wired to the SubjectChanging event; it ends add mode against the outgoing subject,
        /// restoring the layout CancelNewColor restores and dropping the region subrecord from the
        /// current record. It does not call SetupColorsTab and does not touch UserData.
        /// </summary>
        private void Subject_Changing(object sender, EventArgs e)
        {
            if (Subject != null && mAddingColor)
            {
                mAddingColor = false;
                gbColorFromRegion.Visible = false;
                gbSelectedColor.Visible = true;
                lblGaussianSmoothing.Visible = true;
                numGaussianSmoothing.Visible = true;
                lblSamplingPercentage.Visible = true;
                numSamplingPercentage.Visible = true;
                ctrlCompositeColorListEdit.Enabled = true;

                RemoveRegionFromCurrentRecord();

                PushRecordsToDisplays();
            }
        }

        /// <summary>
        /// Rebuilds the whole control for a new or cleared subject. The order is: leave add mode,
        /// move the pattern subscription, give the list editor the pattern's color collection (or
        /// null when there is no subject or pattern), rebuild the colors, region and result tabs,
        /// then select the first list entry.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();

            mAddingColor = false;
            UpdatePattern();

            if (Subject == null)
                ctrlCompositeColorListEdit.SetSubjectAndInitialize(null);
            else 
                ctrlCompositeColorListEdit.SetSubjectAndInitialize((Subject.Pattern != null)? Subject.Pattern.CompositeColorCollection : null);
            
            SetupColorsTab();
            SetupRegionTab();
            SetupResultTab();

            // Selection is set last, once the list editor already holds the new collection.
            ctrlCompositeColorListEdit.SelectedIndex = 0;
        }

        /// <summary>
        /// Each group of state flag bits refreshes only its own part. For flags 0x500, the 0x100
        /// bit re-subscribes the pattern and hands the collection to the list editor, the colors
        /// tab is rebuilt once, and the 0x400 bit rebuilds the region tab. The result tab is
        /// rebuilt only when 0x1000 is set.
        /// </summary>
        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);

            if ((e.StateFlags & 0x100L) != 0)
            {
                CogCompositeColorCollection ccc = null;
                UpdatePattern();
                if( mPattern != null )
                    ccc = mPattern.CompositeColorCollection;
                // Assigning Subject here leaves ccc null when the subject has no pattern, which
                // clears the list.
                ctrlCompositeColorListEdit.Subject = ccc;
            }

            // Testing the combined mask rebuilds the colors tab once, even when both bits are set.
            if ((e.StateFlags & (0x100L | 0x400L)) != 0)
            {
                SetupColorsTab();
            }

            if ((e.StateFlags & 0x400L) != 0)
            {
                SetupRegionTab();
            }

            if ((e.StateFlags & 0x1000L) != 0)
            {
                SetupResultTab();
            }
        }

        protected override void SubjectInUseChanged()
        {
            base.SubjectInUseChanged();

            // The region group is disabled only while the tool is in use and a color is being
            // added, which keeps Accept and Cancel unavailable during a run.
            gbColorFromRegion.Enabled = !(SubjectInUse && mAddingColor);
            // Rebuilding the colors tab re-evaluates the train button, whose enabled state depends
            // on SubjectInUse.
            SetupColorsTab();            
        }

        protected override void OnHelpClick()
        {
            ShowBrowsigatorHelp("CogCompositeColorMatchEditV2", GetLocalText("RkBrowsigatorCogCompositeColorMatchEditV2"),
                                "ControlReference.chm", "CognexCompositeColorMatch.CompositeColorMatch.html");
        }

        protected override void ShowToolTipsChanged()
        {
            base.ShowToolTipsChanged();
            // The embedded result control has its own ShowToolTips flag, so the base setting is
            // copied onto it.
            ctrlCompositeColorMatchResult.ShowToolTips = (ShowToolTips);
        }

        /// <summary>
        /// After the base updates the records, the region for the new color is added to the current
        /// record again so that it stays drawn while add mode lasts.
        /// </summary>
        protected override void ToolRecordsUpdated(bool currentRecordUpdated, bool lastRunRecordUpdated)
        {
            base.ToolRecordsUpdated(currentRecordUpdated, lastRunRecordUpdated);
            if( mAddingColor )
                AddRegionToCurrentRecord();
        }

        protected override Control CreateFloatingResultsControl()
        {
            return new CompositeColorMatchResultCtrlV2();
        }

        /// <summary>
        /// The floating results window shows the same result object as the Result tab, or nothing
        /// when there is no subject.
        /// </summary>
        protected override void InitializeFloatingResults()
        {
            SetFloatingResultsSubject((Subject != null) ? Subject.Result : null);
        }

        /// <summary>
        /// Derives the colors tab state from the subject. The list is enabled only when there is a
        /// subject, an input image, a pattern and a color collection and add mode is off. Train
        /// needs a subject and an input image and is disabled while the tool is in use. Add mode is
        /// not checked for train here; btnTrain_Click ignores presses in that mode instead.
        /// </summary>
        private void SetupColorsTab()
        {
            AssertSafe();

            bool trained = false;

            ctrlCompositeColorListEdit.Enabled = ((Subject != null) && (Subject.InputImage != null) && (mPattern != null) && (mPattern.CompositeColorCollection != null) && !mAddingColor);

            CogImage24PlanarColor inImage = (Subject != null) ? Subject.InputImage : null;
            // The region editor follows the tool's input image, which is null when there is no
            // subject.
            ctrlRegionForColor.Image = inImage;

            btnTrain.Enabled = (Subject != null) && (Subject.InputImage != null) && !SubjectInUse;

            // With no subject or no pattern, the status reads as not trained.
            if ((Subject != null) && (Subject.Pattern != null))
            {
                trained = Subject.Pattern.Trained;
            }

            if (trained)
            {
                lblTrainStatus.Text = GetLocalText("RkTrainStatusTrained");
                btnTrain.Text = GetLocalText("RkTrainUntrain");
            }
            else
            {
                // Performs the same lookup GetLocalText wraps, written inline.
                lblTrainStatus.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkTrainStatusNotTrained");
                btnTrain.Text = GetLocalText("RkTrainTrain");
            }

            // if we are NOT adding a color, then we want the selected color group
            // box displayed
            if (!mAddingColor)
            {
                gbColorFromRegion.Visible = false;
                gbSelectedColor.Visible = true;
            }
        }

        private void SetupRegionTab()
        {
            AssertSafe();

            // The tool region editor is bound to the whole tool; its designer Path of "Region"
            // selects which tool property it edits.
            ctrlToolRegion.Subject = Subject;
            ctrlToolRegion.Image = (Subject != null) ? Subject.InputImage : null;
        }

        private void SetupResultTab()
        {
            AssertSafe(); 

            // The Result tab and the floating results window are kept on the same result.
            ctrlCompositeColorMatchResult.Subject = (Subject != null) ? Subject.Result : null;
            SetFloatingResultsSubject((Subject != null) ? Subject.Result : null);
        }

        /// <summary>
        /// Detaching from the old pattern before replacing it stops a pattern that was swapped out
        /// from still calling this control. With no subject or no pattern, mPattern ends up null
        /// and no handler is attached.
        /// </summary>
        private void UpdatePattern()
        {
            AssertSafe();

            if (mPattern != null)
                mPattern.Changed -= mPattern_Changed;

            mPattern = (Subject == null) ? null : Subject.Pattern;
            
            if (mPattern != null)
                mPattern.Changed += mPattern_Changed;
        }

        private void mPattern_Changed(object sender, CogChangedEventArgs e)
        {
            // The pattern can raise Changed off the UI thread; Invoke re-enters this method
            // synchronously on the UI thread and the original call returns.
            if (InvokeRequired)
            {
                Invoke(new CogChangedEventHandler(mPattern_Changed), sender, e);
                return;
            }

            // The updates below run inside the mSafeFlag scope, and SetupColorsTab begins with
            // AssertSafe.
            using (mSafeFlag.StartUsing())
            {
                // Only changes carrying bit 0x8 rebuild the list editor from the collection; every
                // change refreshes the colors tab.
                if ((e.StateFlags & 0x8L) != 0)
                {
                    CogCompositeColorCollection ccc = (mPattern != null)? mPattern.CompositeColorCollection : null;
                    ctrlCompositeColorListEdit.SetSubjectAndInitialize(ccc);
                }

                SetupColorsTab();
            }
        }

        /// <summary>
        /// Puts the stored region into the current record as a graphics subrecord named
        /// "RegionForCreatingColor", under the "InputImage" subrecord. It returns without doing
        /// anything when the subject, UserData, the stored region, the current record or the
        /// "InputImage" entry is missing. It adds without checking for an existing entry, so
        /// callers run RemoveRegionFromCurrentRecord first.
        /// </summary>
        private void AddRegionToCurrentRecord()
        {
            AssertSafe();
            ICogRegion newRegionForCreatingColor = null;
            
            if (Subject == null)
                return;
            if (Subject.UserData == null)
                return;
            if (Subject.UserData.Contains("RegionForCreatingColor"))
                newRegionForCreatingColor = (ICogRegion)Subject.UserData["RegionForCreatingColor"];
            if (newRegionForCreatingColor == null)
                return;
            if (CurrentRecord == null)
                return;

            if (!CurrentRecord.SubRecords.ContainsKey("InputImage"))
                return;

            // The subrecord holds the region object taken from UserData, and its record type is
            // that object's runtime type.
            CurrentRecord.SubRecords["InputImage"].SubRecords.Add(new CogRecord("RegionForCreatingColor", newRegionForCreatingColor.GetType(), CogRecordUsageConstants.Graphics, true, newRegionForCreatingColor, ""));
        }

        /// <summary>
        /// Undoes AddRegionToCurrentRecord; when the record, the "InputImage" entry or the region
        /// entry is missing, the call does nothing.
        /// </summary>
        private void RemoveRegionFromCurrentRecord()
        {
            AssertSafe();
            
            if (CurrentRecord == null)
                return;
            if (!CurrentRecord.SubRecords.ContainsKey("InputImage"))
                return;

            ICogRecord inputSubRecord = CurrentRecord.SubRecords["InputImage"];
            if (inputSubRecord.SubRecords.ContainsKey("RegionForCreatingColor"))
                inputSubRecord.SubRecords.Remove("RegionForCreatingColor");
        }


        /// <summary>
        /// Runs when the user picks another shape in the region editor. The UserData entry is
        /// replaced by removing it and then adding it, and a null region simply removes it. The
        /// subrecord is then refreshed the same way, and the displays are redrawn.
        /// </summary>
        private void ctrlRegionForColor_SubjectChanged(object sender, EventArgs e)
        {
            AssertSafe();
            
            ICogRegion newRegion = ctrlRegionForColor.Subject;

            // update user data to match value in ctrlRegionForColor:
            if(Subject.UserData.Contains("RegionForCreatingColor"))
                Subject.UserData.Remove("RegionForCreatingColor");
            if(newRegion != null)
                Subject.UserData.Add("RegionForCreatingColor", newRegion);

            // update region for creating color in the current record:
            RemoveRegionFromCurrentRecord();
            AddRegionToCurrentRecord();

            PushRecordsToDisplays();
        }

        /// <summary>
        /// Starts add mode only when the input image exists and is allocated; otherwise the request
        /// is ignored. It swaps the selected color group for the region group, hides the smoothing
        /// and sampling fields, and locks the list.
        /// </summary>
        private void ctrlCompositeColorListEdit_AddRegionColorRequested()
        {
            AssertSafe();
            
            if ((Subject == null) || (Subject.InputImage == null) || !Subject.InputImage.Allocated)
                return;

            gbColorFromRegion.Visible = true;
            gbSelectedColor.Visible = false;
            lblGaussianSmoothing.Visible = false;
            numGaussianSmoothing.Visible = false;
            lblSamplingPercentage.Visible = false;
            numSamplingPercentage.Visible = false;
            ctrlCompositeColorListEdit.Enabled = false;
            mAddingColor = true;

            ICogRegion newRegion = null;

            // Accept and Cancel leave the UserData entry in place, so a later add starts from the
            // region last used.
            if (Subject.UserData.Contains("RegionForCreatingColor"))
            {
                newRegion = (ICogRegion)Subject.UserData["RegionForCreatingColor"];
            }
            else
            {
                CogRectangle rect = new CogRectangle();
                rect.Interactive = true;
                rect.GraphicDOFEnable = CogRectangleDOFConstants.All;
                rect.SelectedSpaceName = ("#");
                double w = Subject.InputImage.Width;
                double h = Subject.InputImage.Height;
                // The default rectangle is centred on the image and covers 30 percent of each
                // side; for a 640 by 480 image, that is centre (320, 240), width 192 and height
                // 144.
                rect.SetCenterWidthHeight(0.5 * w, 0.5 * h, 0.3 * w, 0.3 * h);
                newRegion = rect;

                // Storing the new rectangle means AddRegionToCurrentRecord below, and later add
                // requests, find it in UserData.
                Subject.UserData.Add("RegionForCreatingColor", newRegion);
            }

            ctrlRegionForColor.Subject = newRegion;
            ctrlRegionForColor.Image = Subject.InputImage;
            // The suggested name is only a default; AcceptNewColor takes whatever text the box
            // holds at that point.
            txtName.Text = newColorName("Rgn_");

            RemoveRegionFromCurrentRecord();
            AddRegionToCurrentRecord();

            PushRecordsToDisplays();

            ((ICogGraphicInteractive)newRegion).Selected = true;
        }

        private void ctrlCompositeColorListEdit_SelectedChanged(object sender, int selectedIndex)
        {
            // Selection changes are ignored with no subject or while the tool is in use, so the
            // preview can lag behind the list until a later change.
            if ((Subject == null) || SubjectInUse)
                return;
            CogCompositeColorItem cciSel = null;
            if (selectedIndex >= 0)
                if (mPattern != null)
                    if (mPattern.CompositeColorCollection != null)
                        cciSel = mPattern.CompositeColorCollection[selectedIndex];

            // Graphics are cleared on every change, so the region of the previous color never
            // stays drawn over the next one's image.
            ctrlSelectedColorDisplay.StaticGraphics.Clear();
            if (cciSel != null)
            {
                ctrlSelectedColorDisplay.Image = cciSel.Image;
                // A color with no region was taken from its whole image, so only the image is
                // shown.
                if (cciSel.Region != null)    // allow training on entire image.
                {
                    ICogGraphic graphic = (ICogGraphic)cciSel.Region;
                    ctrlSelectedColorDisplay.StaticGraphics.Add(graphic, GetLocalText("RkRegion"));
                }
                // The view is fitted after the image and graphic are set, so it frames the new
                // image.
                ctrlSelectedColorDisplay.Fit(true);
            }
            else
            {
                ctrlSelectedColorDisplay.Image = null;
            }
        }


        /// <summary>
        /// Returns the first name of the form prefix plus counter that matches no existing color,
        /// trying the counter from 00 upward. For existing names "Rgn_00" and "Rgn_01", it tries 00
        /// and 01, finds both taken, and returns "Rgn_02". The "00" format pads only to two digits,
        /// so counter 100 gives "Rgn_100". The loop ends after at most one more try than there are
        /// colors. It returns null with no subject.
        /// </summary>
        private string newColorName(string namePrefix)
        {
            AssertSafe();
            if (Subject == null)
                return null;

            string name;
            bool alreadyExists;
            int count = 0;
            int nColors = 0;
            if( (Subject.Pattern != null) && (Subject.Pattern.CompositeColorCollection != null) )
                nColors = Subject.Pattern.CompositeColorCollection.Count;
            do
            {
                alreadyExists = false;
                name = namePrefix + count.ToString("00");
                ++count;
                for (int i=0; i<nColors; ++i)
                {
                    // Compare(x,y): result<0 if x<y; result==0 if x==y; result>0 if x>y
                    if (string.Compare(name, Subject.Pattern.CompositeColorCollection[i].Name) == 0)
                    {
                        alreadyExists = true;
                        break;
                    }
                }
            }
            while(alreadyExists);

            return name;
        }

        private void btnAcceptNewColor_Click(object sender, EventArgs e)
        {
            AcceptNewColor();
        }

        private void btnCancelNewColor_Click(object sender, EventArgs e)
        {            
            CancelNewColor();
        }

        /// <summary>
        /// Builds a color item from the input image and the edited region. When the constructor
        /// throws, the message is shown and add mode stays on so the region can be adjusted and
        /// accepted again. Only after a successful build does it restore the layout, append the
        /// named item to the pattern's collection and drop the temporary subrecord.
        /// </summary>
        private void AcceptNewColor()
        {
            if (Subject == null)
                return;

            AssertSafe();

            CogImage24PlanarColor image = Subject.InputImage;
            ICogRegion region = ctrlRegionForColor.Subject;
            CogCompositeColorItem newColor = null;

            try
            {
                newColor = new CogCompositeColorItem(image, region);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, GetLocalText("RkNewColCreateFail"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                newColor = null;
            }

            if (newColor == null)
                return;

            mAddingColor = false;
            gbColorFromRegion.Visible = false;
            gbSelectedColor.Visible = true;
            lblGaussianSmoothing.Visible = true;
            numGaussianSmoothing.Visible = true;
            lblSamplingPercentage.Visible = true;
            numSamplingPercentage.Visible = true;
            ctrlCompositeColorListEdit.Enabled = true;

            // The name is used exactly as typed, so it may differ from the suggestion made by
            // newColorName.
            newColor.Name = txtName.Text;
            Subject.Pattern.CompositeColorCollection.Add(newColor);

            RemoveRegionFromCurrentRecord();

            PushRecordsToDisplays();

            SetupColorsTab();
        }

        /// <summary>
        /// Leaves add mode with the same layout restore as AcceptNewColor, without creating a
        /// color. The region stays in UserData for the next add.
        /// </summary>
        private void CancelNewColor()
        {
            if (Subject == null)
                return;

            mAddingColor = false;
            gbColorFromRegion.Visible = false;
            gbSelectedColor.Visible = true;
            lblGaussianSmoothing.Visible = true;
            numGaussianSmoothing.Visible = true;
            lblSamplingPercentage.Visible = true;
            numSamplingPercentage.Visible = true;
            ctrlCompositeColorListEdit.Enabled = true;

            RemoveRegionFromCurrentRecord();

            PushRecordsToDisplays();

            SetupColorsTab();
        }

        /// <summary>
        /// Trains the pattern and refreshes the status and button text; on failure the message is
        /// shown and the tab is not refreshed here.
        /// </summary>
        private void PerformTrain()
        {
            AssertSafe();

            if (Subject == null)
                return;

            if (Subject.Pattern == null)
                return;

            try
            {
                Subject.Pattern.Train();
                SetupColorsTab();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, GetLocalText("RkTrainFail"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
         }

        /// <summary>
        /// The mirror of PerformTrain, calling Untrain with its own error title.
        /// </summary>
        private void PerformUnTrain()
        {
            AssertSafe();

            if (Subject == null)
                return;

            if (Subject.Pattern == null)
                return;

            try
            {
                Subject.Pattern.Untrain();
                SetupColorsTab();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, GetLocalText("RkUntrainFail"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The one button toggles training: a trained pattern is untrained, and any other pattern
        /// is trained.
        /// </summary>
        private void btnTrain_Click(object sender, EventArgs e)
        {
            AssertSafe();

            if (Subject == null)
                return;

            if (Subject.Pattern == null)
                return;

            // Don't process the button click if we are in the middle of adding an image
            if (mAddingColor)
                return;

            if (Subject.Pattern.Trained)
                PerformUnTrain();
            else
                PerformTrain();
        }

        /// <summary>
        /// Disposes the designer components and the base control, then detaches mPattern_Changed
        /// from the subject's current pattern so it no longer calls into this control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);

            if (disposing && Subject != null && Subject.Pattern != null)
                Subject.Pattern.Changed -= mPattern_Changed;
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogCompositeColorMatchEditV2));
            this.tpgRegion = new System.Windows.Forms.TabPage();
            this.ctrlToolRegion = new Cognex.VisionPro.CogToolRegionEditV2();
            this.gbRegionMode = new System.Windows.Forms.GroupBox();
            this.radBoundingBox = new System.Windows.Forms.RadioButton();
            this.radMasked = new System.Windows.Forms.RadioButton();
            this.tpgRunParams = new System.Windows.Forms.TabPage();
            this.gbSort = new System.Windows.Forms.GroupBox();
            this.radSortIndex = new System.Windows.Forms.RadioButton();
            this.radSortScore = new System.Windows.Forms.RadioButton();
            this.chkNormalizeIntensity = new System.Windows.Forms.CheckBox();
            this.tpgGraphics = new System.Windows.Forms.TabPage();
            this.gbDiag = new System.Windows.Forms.GroupBox();
            this.chkRegion = new System.Windows.Forms.CheckBox();
            this.radNoImg = new System.Windows.Forms.RadioButton();
            this.radCopyImg = new System.Windows.Forms.RadioButton();
            this.radNoCopy = new System.Windows.Forms.RadioButton();
            this.lblShowInputImage = new System.Windows.Forms.Label();
            this.tpgResult = new System.Windows.Forms.TabPage();
            this.ctrlCompositeColorMatchResult = new Cognex.VisionPro.Implementation.Internal.CompositeColorMatchResultCtrlV2();
            this.gbColorFromRegion = new System.Windows.Forms.GroupBox();
            this.ctrlRegionForColor = new Cognex.VisionPro.CogRegionEditV2();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.btnAcceptNewColor = new System.Windows.Forms.Button();
            this.btnCancelNewColor = new System.Windows.Forms.Button();
            this.gbSelectedColor = new System.Windows.Forms.GroupBox();
            this.ctrlSelectedColorDisplay = new Cognex.VisionPro.Display.CogDisplay();
            this.ctrlCompositeColorListEdit = new Cognex.VisionPro.CompositeColorMatch.CompositeColorListEditV2();
            this.numSamplingPercentage = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblSamplingPercentage = new System.Windows.Forms.Label();
            this.lblGaussianSmoothing = new System.Windows.Forms.Label();
            this.numGaussianSmoothing = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.btnTrain = new System.Windows.Forms.Button();
            this.lblTrainStatus = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tpgSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).BeginInit();
            this.mainSplitContainer.Panel1.SuspendLayout();
            this.mainSplitContainer.Panel2.SuspendLayout();
            this.mainSplitContainer.SuspendLayout();
            this.tpgRegion.SuspendLayout();
            this.gbRegionMode.SuspendLayout();
            this.tpgRunParams.SuspendLayout();
            this.gbSort.SuspendLayout();
            this.tpgGraphics.SuspendLayout();
            this.gbDiag.SuspendLayout();
            this.tpgResult.SuspendLayout();
            this.gbColorFromRegion.SuspendLayout();
            this.gbSelectedColor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlSelectedColorDisplay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // sbrStatus
            // 
            this.sbrStatus.Location = new System.Drawing.Point(0, 428);
            this.sbrStatus.Size = new System.Drawing.Size(796, 17);
            // 
            // tbrButtons
            // 
            this.tbrButtons.Size = new System.Drawing.Size(796, 28);
            // 
            // sbpStatusMessage
            // 
            this.sbpStatusMessage.Width = 549;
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
            // mCogRecordsDisplay
            // 
            this.mCogRecordsDisplay.Size = new System.Drawing.Size(303, 400);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpgRegion);
            this.tabControl.Controls.Add(this.tpgRunParams);
            this.tabControl.Controls.Add(this.tpgGraphics);
            this.tabControl.Controls.Add(this.tpgResult);
            this.tabControl.Size = new System.Drawing.Size(489, 400);
            this.tabControl.Controls.SetChildIndex(this.tpgResult, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgRunParams, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgRegion, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
            // 
            // tpgSettings
            // 
            this.tpgSettings.Controls.Add(this.gbSelectedColor);
            this.tpgSettings.Controls.Add(this.btnTrain);
            this.tpgSettings.Controls.Add(this.lblTrainStatus);
            this.tpgSettings.Controls.Add(this.numSamplingPercentage);
            this.tpgSettings.Controls.Add(this.lblSamplingPercentage);
            this.tpgSettings.Controls.Add(this.lblGaussianSmoothing);
            this.tpgSettings.Controls.Add(this.numGaussianSmoothing);
            this.tpgSettings.Controls.Add(this.ctrlCompositeColorListEdit);
            this.tpgSettings.Controls.Add(this.gbColorFromRegion);
            this.tpgSettings.Size = new System.Drawing.Size(481, 374);
            this.tpgSettings.Text = "Colors";
            // 
            // lblControlState
            // 
            this.lblControlState.Location = new System.Drawing.Point(9, 356);
            // 
            // mainSplitContainer
            // 
            this.mainSplitContainer.Size = new System.Drawing.Size(796, 400);
            // 
            // tpgRegion
            // 
            this.tpgRegion.Controls.Add(this.ctrlToolRegion);
            this.tpgRegion.Controls.Add(this.gbRegionMode);
            this.tpgRegion.Location = new System.Drawing.Point(4, 22);
            this.tpgRegion.Name = "tpgRegion";
            this.tpgRegion.Padding = new System.Windows.Forms.Padding(3);
            this.tpgRegion.Size = new System.Drawing.Size(481, 325);
            this.tpgRegion.TabIndex = 1;
            this.tpgRegion.Text = "Region";
            // 
            // ctrlToolRegion
            // 
            this.ctrlToolRegion.AllowedShapes = ((Cognex.VisionPro.CogRegionEditAllowedShapeConstants)(((((((((Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Rectangle | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.RotatedRectangle) 
            | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Circle) 
            | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Annulus) 
            | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Polygon) 
            | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Ellipse) 
            | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.CircularSector) 
            | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.ReferencePoint))));
            this.ctrlToolRegion.Location = new System.Drawing.Point(16, 22);
            this.ctrlToolRegion.Name = "ctrlToolRegion";
            this.ctrlToolRegion.Path = "Region";
            this.ctrlToolRegion.Size = new System.Drawing.Size(224, 268);
            this.ctrlToolRegion.TabIndex = 2;
            // 
            // gbRegionMode
            // 
            this.gbRegionMode.Controls.Add(this.radBoundingBox);
            this.gbRegionMode.Controls.Add(this.radMasked);
            this.gbRegionMode.Location = new System.Drawing.Point(264, 18);
            this.gbRegionMode.Name = "gbRegionMode";
            this.gbRegionMode.Size = new System.Drawing.Size(201, 70);
            this.gbRegionMode.TabIndex = 1;
            this.gbRegionMode.TabStop = false;
            this.gbRegionMode.Text = "~Region Mode";
            // 
            // radBoundingBox
            // 
            this.radBoundingBox.AutoSize = true;
            this.mElectricProvider.SetElectric(this.radBoundingBox, true);
            this.radBoundingBox.Location = new System.Drawing.Point(15, 42);
            this.radBoundingBox.Name = "radBoundingBox";
            this.mPropertyProvider.SetPath(this.radBoundingBox, "RunParams.RegionMode");
            this.radBoundingBox.Size = new System.Drawing.Size(98, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radBoundingBox, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
            this.radBoundingBox.TabIndex = 1;
            this.radBoundingBox.TabStop = true;
            this.radBoundingBox.Text = "~Bounding Box";
            this.radBoundingBox.UseVisualStyleBackColor = true;
            this.mPropertyProvider.SetValue(this.radBoundingBox, Cognex.VisionPro.CompositeColorMatch.CogCompositeColorMatchRunParams.RegionModeConstants.BoundingBox);
            // 
            // radMasked
            // 
            this.radMasked.AutoSize = true;
            this.mElectricProvider.SetElectric(this.radMasked, true);
            this.radMasked.Location = new System.Drawing.Point(15, 19);
            this.radMasked.Name = "radMasked";
            this.mPropertyProvider.SetPath(this.radMasked, "RunParams.RegionMode");
            this.radMasked.Size = new System.Drawing.Size(107, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radMasked, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
            this.radMasked.TabIndex = 0;
            this.radMasked.TabStop = true;
            this.radMasked.Text = "~Masked Region";
            this.radMasked.UseVisualStyleBackColor = true;
            // 
            // tpgRunParams
            // 
            this.tpgRunParams.Controls.Add(this.gbSort);
            this.tpgRunParams.Controls.Add(this.chkNormalizeIntensity);
            this.tpgRunParams.Location = new System.Drawing.Point(4, 22);
            this.tpgRunParams.Name = "tpgRunParams";
            this.tpgRunParams.Padding = new System.Windows.Forms.Padding(3);
            this.tpgRunParams.Size = new System.Drawing.Size(481, 374);
            this.tpgRunParams.TabIndex = 2;
            this.tpgRunParams.Text = "RunParams";
            // 
            // gbSort
            // 
            this.gbSort.Controls.Add(this.radSortIndex);
            this.gbSort.Controls.Add(this.radSortScore);
            this.gbSort.Location = new System.Drawing.Point(245, 21);
            this.gbSort.Name = "gbSort";
            this.gbSort.Size = new System.Drawing.Size(197, 50);
            this.gbSort.TabIndex = 9;
            this.gbSort.TabStop = false;
            this.gbSort.Text = "~Sort Results";
            // 
            // radSortIndex
            // 
            this.radSortIndex.AutoSize = true;
            this.mPropertyProvider.SetBoolMode(this.radSortIndex, true);
            this.mElectricProvider.SetElectric(this.radSortIndex, true);
            this.mElectricProvider.SetElectricIconHidden(this.radSortIndex, true);
            this.radSortIndex.Location = new System.Drawing.Point(107, 19);
            this.radSortIndex.Name = "radSortIndex";
            this.mPropertyProvider.SetPath(this.radSortIndex, "RunParams.SortResultSetByScores");
            this.radSortIndex.Size = new System.Drawing.Size(73, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radSortIndex, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
            this.radSortIndex.TabIndex = 1;
            this.radSortIndex.TabStop = true;
            this.radSortIndex.Text = "~By Index";
            this.radSortIndex.UseVisualStyleBackColor = true;
            // 
            // radSortScore
            // 
            this.mPropertyProvider.SetBoolMode(this.radSortScore, true);
            this.mElectricProvider.SetElectric(this.radSortScore, true);
            this.radSortScore.Location = new System.Drawing.Point(21, 19);
            this.radSortScore.Name = "radSortScore";
            this.mPropertyProvider.SetPath(this.radSortScore, "RunParams.SortResultSetByScores");
            this.radSortScore.Size = new System.Drawing.Size(75, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radSortScore, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
            this.radSortScore.TabIndex = 0;
            this.radSortScore.TabStop = true;
            this.radSortScore.Text = "~By Score";
            this.radSortScore.UseVisualStyleBackColor = true;
            this.mPropertyProvider.SetValue(this.radSortScore, true);
            // 
            // chkNormalizeIntensity
            // 
            this.chkNormalizeIntensity.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkNormalizeIntensity, true);
            this.chkNormalizeIntensity.Location = new System.Drawing.Point(32, 37);
            this.chkNormalizeIntensity.Name = "chkNormalizeIntensity";
            this.mPropertyProvider.SetPath(this.chkNormalizeIntensity, "RunParams.NormalizeIntensityEnabled");
            this.chkNormalizeIntensity.Size = new System.Drawing.Size(121, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkNormalizeIntensity, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
            this.chkNormalizeIntensity.TabIndex = 8;
            this.chkNormalizeIntensity.Text = "~Normalize Intensity";
            this.chkNormalizeIntensity.UseVisualStyleBackColor = true;
            // 
            // tpgGraphics
            // 
            this.tpgGraphics.Controls.Add(this.gbDiag);
            this.tpgGraphics.Location = new System.Drawing.Point(4, 22);
            this.tpgGraphics.Name = "tpgGraphics";
            this.tpgGraphics.Padding = new System.Windows.Forms.Padding(3);
            this.tpgGraphics.Size = new System.Drawing.Size(481, 325);
            this.tpgGraphics.TabIndex = 3;
            this.tpgGraphics.Text = "Graphics";
            // 
            // gbDiag
            // 
            this.gbDiag.Controls.Add(this.chkRegion);
            this.gbDiag.Controls.Add(this.radNoImg);
            this.gbDiag.Controls.Add(this.radCopyImg);
            this.gbDiag.Controls.Add(this.radNoCopy);
            this.gbDiag.Controls.Add(this.lblShowInputImage);
            this.gbDiag.Location = new System.Drawing.Point(13, 13);
            this.gbDiag.Name = "gbDiag";
            this.gbDiag.Size = new System.Drawing.Size(454, 88);
            this.gbDiag.TabIndex = 6;
            this.gbDiag.TabStop = false;
            this.gbDiag.Text = "~Diagnostics (re-run the tool to see the effect)";
            // 
            // chkRegion
            // 
            this.chkRegion.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkRegion, true);
            this.chkRegion.Location = new System.Drawing.Point(31, 50);
            this.mPropertyProvider.SetMask(this.chkRegion, 4);
            this.mPropertyProvider.SetMaskEnabled(this.chkRegion, true);
            this.chkRegion.Name = "chkRegion";
            this.mPropertyProvider.SetPath(this.chkRegion, "LastRunRecordDiagEnable");
            this.chkRegion.Size = new System.Drawing.Size(97, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkRegion, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
            this.chkRegion.TabIndex = 4;
            this.chkRegion.Text = "~Show Region";
            this.chkRegion.UseVisualStyleBackColor = true;
            // 
            // radNoImg
            // 
            this.radNoImg.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radNoImg, 3);
            this.mElectricProvider.SetElectric(this.radNoImg, true);
            this.radNoImg.Location = new System.Drawing.Point(346, 24);
            this.radNoImg.Name = "radNoImg";
            this.mPropertyProvider.SetPath(this.radNoImg, "LastRunRecordDiagEnable");
            this.radNoImg.Size = new System.Drawing.Size(58, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radNoImg, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
            this.radNoImg.TabIndex = 3;
            this.radNoImg.TabStop = true;
            this.radNoImg.Text = "~None";
            this.radNoImg.UseVisualStyleBackColor = true;
            // 
            // radCopyImg
            // 
            this.radCopyImg.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radCopyImg, 1);
            this.mPropertyProvider.SetBitsToSetMask(this.radCopyImg, 2);
            this.mElectricProvider.SetElectric(this.radCopyImg, true);
            this.radCopyImg.Location = new System.Drawing.Point(260, 24);
            this.radCopyImg.Name = "radCopyImg";
            this.mPropertyProvider.SetPath(this.radCopyImg, "LastRunRecordDiagEnable");
            this.radCopyImg.Size = new System.Drawing.Size(81, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radCopyImg, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
            this.radCopyImg.TabIndex = 2;
            this.radCopyImg.TabStop = true;
            this.radCopyImg.Text = "~With Copy";
            this.radCopyImg.UseVisualStyleBackColor = true;
            // 
            // radNoCopy
            // 
            this.radNoCopy.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radNoCopy, 2);
            this.mPropertyProvider.SetBitsToSetMask(this.radNoCopy, 1);
            this.mElectricProvider.SetElectric(this.radNoCopy, true);
            this.radNoCopy.Location = new System.Drawing.Point(165, 24);
            this.radNoCopy.Name = "radNoCopy";
            this.mPropertyProvider.SetPath(this.radNoCopy, "LastRunRecordDiagEnable");
            this.radNoCopy.Size = new System.Drawing.Size(96, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radNoCopy, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
            this.radNoCopy.TabIndex = 1;
            this.radNoCopy.TabStop = true;
            this.radNoCopy.Text = "~Without Copy";
            this.radNoCopy.UseVisualStyleBackColor = true;
            // 
            // lblShowInputImage
            // 
            this.lblShowInputImage.AutoSize = true;
            this.lblShowInputImage.Location = new System.Drawing.Point(57, 26);
            this.lblShowInputImage.Name = "lblShowInputImage";
            this.lblShowInputImage.Size = new System.Drawing.Size(100, 13);
            this.lblShowInputImage.TabIndex = 0;
            this.lblShowInputImage.Text = "~Show Input Image";
            // 
            // tpgResult
            // 
            this.tpgResult.Controls.Add(this.ctrlCompositeColorMatchResult);
            this.tpgResult.Location = new System.Drawing.Point(4, 22);
            this.tpgResult.Name = "tpgResult";
            this.tpgResult.Padding = new System.Windows.Forms.Padding(3);
            this.tpgResult.Size = new System.Drawing.Size(481, 325);
            this.tpgResult.TabIndex = 4;
            this.tpgResult.Text = "Result";
            // 
            // ctrlCompositeColorMatchResult
            // 
            this.ctrlCompositeColorMatchResult.Location = new System.Drawing.Point(0, 0);
            this.ctrlCompositeColorMatchResult.Name = "ctrlCompositeColorMatchResult";
            this.ctrlCompositeColorMatchResult.ShowToolTips = false;
            this.ctrlCompositeColorMatchResult.Size = new System.Drawing.Size(482, 369);
            this.ctrlCompositeColorMatchResult.Subject = null;
            this.ctrlCompositeColorMatchResult.TabIndex = 0;
            // 
            // gbColorFromRegion
            // 
            this.gbColorFromRegion.Controls.Add(this.ctrlRegionForColor);
            this.gbColorFromRegion.Controls.Add(this.lblName);
            this.gbColorFromRegion.Controls.Add(this.txtName);
            this.gbColorFromRegion.Controls.Add(this.btnAcceptNewColor);
            this.gbColorFromRegion.Controls.Add(this.btnCancelNewColor);
            this.gbColorFromRegion.Location = new System.Drawing.Point(239, 3);
            this.gbColorFromRegion.Name = "gbColorFromRegion";
            this.gbColorFromRegion.Size = new System.Drawing.Size(240, 363);
            this.gbColorFromRegion.TabIndex = 2;
            this.gbColorFromRegion.TabStop = false;
            this.gbColorFromRegion.Text = "~Color From Region";
            this.gbColorFromRegion.Visible = false;
            // 
            // ctrlRegionForColor
            // 
            this.ctrlRegionForColor.AllowedShapes = ((Cognex.VisionPro.CogRegionEditAllowedShapeConstants)(((((((((Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Rectangle | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.RotatedRectangle) 
            | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Circle) 
            | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Annulus) 
            | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Polygon) 
            | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Ellipse) 
            | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.CircularSector) 
            | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.ReferencePoint))));
            this.ctrlRegionForColor.Location = new System.Drawing.Point(6, 44);
            this.ctrlRegionForColor.MaximumSize = new System.Drawing.Size(224, 268);
            this.ctrlRegionForColor.MinimumSize = new System.Drawing.Size(224, 268);
            this.ctrlRegionForColor.Name = "ctrlRegionForColor";
            this.ctrlRegionForColor.Size = new System.Drawing.Size(224, 268);
            this.ctrlRegionForColor.TabIndex = 3;
            this.ctrlRegionForColor.SubjectChanged += new System.EventHandler(this.ctrlRegionForColor_SubjectChanged);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(15, 22);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(45, 13);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "~Name:";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(112, 20);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(105, 20);
            this.txtName.TabIndex = 2;
            // 
            // btnAcceptNewColor
            // 
            this.btnAcceptNewColor.Location = new System.Drawing.Point(22, 320);
            this.btnAcceptNewColor.Name = "btnAcceptNewColor";
            this.btnAcceptNewColor.Size = new System.Drawing.Size(75, 29);
            this.btnAcceptNewColor.TabIndex = 1;
            this.btnAcceptNewColor.Text = "~Accept";
            this.btnAcceptNewColor.UseVisualStyleBackColor = true;
            this.btnAcceptNewColor.Click += new System.EventHandler(this.btnAcceptNewColor_Click);
            // 
            // btnCancelNewColor
            // 
            this.btnCancelNewColor.Location = new System.Drawing.Point(144, 320);
            this.btnCancelNewColor.Name = "btnCancelNewColor";
            this.btnCancelNewColor.Size = new System.Drawing.Size(75, 29);
            this.btnCancelNewColor.TabIndex = 2;
            this.btnCancelNewColor.Text = "~Cancel";
            this.btnCancelNewColor.UseVisualStyleBackColor = true;
            this.btnCancelNewColor.Click += new System.EventHandler(this.btnCancelNewColor_Click);
            // 
            // gbSelectedColor
            // 
            this.gbSelectedColor.Controls.Add(this.ctrlSelectedColorDisplay);
            this.gbSelectedColor.Location = new System.Drawing.Point(239, 3);
            this.gbSelectedColor.Name = "gbSelectedColor";
            this.gbSelectedColor.Size = new System.Drawing.Size(240, 282);
            this.gbSelectedColor.TabIndex = 4;
            this.gbSelectedColor.TabStop = false;
            this.gbSelectedColor.Text = "~Currently Selected Color";
            // 
            // ctrlSelectedColorDisplay
            // 
            this.ctrlSelectedColorDisplay.ColorMapLowerClipColor = System.Drawing.Color.Black;
            this.ctrlSelectedColorDisplay.ColorMapLowerRoiLimit = 0D;
            this.ctrlSelectedColorDisplay.ColorMapPredefined = Cognex.VisionPro.Display.CogDisplayColorMapPredefinedConstants.None;
            this.ctrlSelectedColorDisplay.ColorMapUpperClipColor = System.Drawing.Color.Black;
            this.ctrlSelectedColorDisplay.ColorMapUpperRoiLimit = 1D;
            this.ctrlSelectedColorDisplay.DoubleTapZoomCycleLength = 2;
            this.ctrlSelectedColorDisplay.DoubleTapZoomSensitivity = 2.5D;
            this.ctrlSelectedColorDisplay.Location = new System.Drawing.Point(9, 19);
            this.ctrlSelectedColorDisplay.MouseWheelMode = Cognex.VisionPro.Display.CogDisplayMouseWheelModeConstants.Zoom;
            this.ctrlSelectedColorDisplay.MouseWheelSensitivity = 1D;
            this.ctrlSelectedColorDisplay.Name = "ctrlSelectedColorDisplay";
            this.ctrlSelectedColorDisplay.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("ctrlSelectedColorDisplay.OcxState")));
            this.ctrlSelectedColorDisplay.Size = new System.Drawing.Size(223, 257);
            this.ctrlSelectedColorDisplay.TabIndex = 0;
            // 
            // ctrlCompositeColorListEdit
            // 
            this.ctrlCompositeColorListEdit.Location = new System.Drawing.Point(3, 0);
            this.ctrlCompositeColorListEdit.Name = "ctrlCompositeColorListEdit";
            this.ctrlCompositeColorListEdit.ReadOnly = false;
            this.ctrlCompositeColorListEdit.SelectedIndex = -1;
            this.ctrlCompositeColorListEdit.Size = new System.Drawing.Size(230, 314);
            this.ctrlCompositeColorListEdit.Subject = null;
            this.ctrlCompositeColorListEdit.TabIndex = 5;
            this.ctrlCompositeColorListEdit.AddColorRequested += new Cognex.VisionPro.CompositeColorMatch.CompositeColorListEditV2.AddColorRequestedDelegate(this.ctrlCompositeColorListEdit_AddRegionColorRequested);
            this.ctrlCompositeColorListEdit.SelectedChanged += new Cognex.VisionPro.CompositeColorMatch.CompositeColorListEditV2.SelectedChangedDelegate(this.ctrlCompositeColorListEdit_SelectedChanged);
            // 
            // numSamplingPercentage
            // 
            this.numSamplingPercentage.Location = new System.Drawing.Point(395, 315);
            this.numSamplingPercentage.Minimum = 0.01D;
            this.numSamplingPercentage.Name = "numSamplingPercentage";
            this.mPropertyProvider.SetPath(this.numSamplingPercentage, "Pattern.SamplingPercentage");
            this.numSamplingPercentage.Size = new System.Drawing.Size(55, 20);
            this.numSamplingPercentage.TabIndex = 12;
            this.numSamplingPercentage.Value = 100D;
            // 
            // lblSamplingPercentage
            // 
            this.lblSamplingPercentage.AutoSize = true;
            this.lblSamplingPercentage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSamplingPercentage.Location = new System.Drawing.Point(265, 319);
            this.lblSamplingPercentage.Name = "lblSamplingPercentage";
            this.lblSamplingPercentage.Size = new System.Drawing.Size(118, 13);
            this.lblSamplingPercentage.TabIndex = 11;
            this.lblSamplingPercentage.Text = "~Sampling Percentage:";
            // 
            // lblGaussianSmoothing
            // 
            this.lblGaussianSmoothing.AutoSize = true;
            this.lblGaussianSmoothing.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGaussianSmoothing.Location = new System.Drawing.Point(265, 295);
            this.lblGaussianSmoothing.Name = "lblGaussianSmoothing";
            this.lblGaussianSmoothing.Size = new System.Drawing.Size(114, 13);
            this.lblGaussianSmoothing.TabIndex = 10;
            this.lblGaussianSmoothing.Text = "~Gaussian Smoothing:";
            // 
            // numGaussianSmoothing
            // 
            this.numGaussianSmoothing.Location = new System.Drawing.Point(395, 291);
            this.numGaussianSmoothing.Maximum = 24D;
            this.numGaussianSmoothing.Minimum = 0D;
            this.numGaussianSmoothing.Name = "numGaussianSmoothing";
            this.mPropertyProvider.SetPath(this.numGaussianSmoothing, "Pattern.GaussianSmoothing");
            this.numGaussianSmoothing.Size = new System.Drawing.Size(55, 20);
            this.numGaussianSmoothing.TabIndex = 9;
            // 
            // btnTrain
            // 
            this.btnTrain.Enabled = false;
            this.btnTrain.Location = new System.Drawing.Point(159, 331);
            this.btnTrain.Name = "btnTrain";
            this.btnTrain.Size = new System.Drawing.Size(75, 29);
            this.btnTrain.TabIndex = 14;
            this.btnTrain.Text = "~Train";
            this.btnTrain.UseVisualStyleBackColor = true;
            this.btnTrain.Click += new System.EventHandler(this.btnTrain_Click);
            // 
            // lblTrainStatus
            // 
            this.lblTrainStatus.AutoSize = true;
            this.lblTrainStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTrainStatus.Location = new System.Drawing.Point(10, 335);
            this.lblTrainStatus.Name = "lblTrainStatus";
            this.lblTrainStatus.Size = new System.Drawing.Size(112, 20);
            this.lblTrainStatus.TabIndex = 13;
            this.lblTrainStatus.Text = "~Not Trained";
            // 
            // CogCompositeColorMatchEditV2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.MinimumSize = new System.Drawing.Size(490, 445);
            this.Name = "CogCompositeColorMatchEditV2";
            this.Size = new System.Drawing.Size(796, 445);
            this.SubjectChanging += new System.EventHandler(this.Subject_Changing);
            ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tpgSettings.ResumeLayout(false);
            this.tpgSettings.PerformLayout();
            this.mainSplitContainer.Panel1.ResumeLayout(false);
            this.mainSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).EndInit();
            this.mainSplitContainer.ResumeLayout(false);
            this.tpgRegion.ResumeLayout(false);
            this.gbRegionMode.ResumeLayout(false);
            this.gbRegionMode.PerformLayout();
            this.tpgRunParams.ResumeLayout(false);
            this.tpgRunParams.PerformLayout();
            this.gbSort.ResumeLayout(false);
            this.gbSort.PerformLayout();
            this.tpgGraphics.ResumeLayout(false);
            this.gbDiag.ResumeLayout(false);
            this.gbDiag.PerformLayout();
            this.tpgResult.ResumeLayout(false);
            this.gbColorFromRegion.ResumeLayout(false);
            this.gbColorFromRegion.PerformLayout();
            this.gbSelectedColor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ctrlSelectedColorDisplay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Inverts a bool in both directions; a value that is not a bool throws
        /// InvalidCastException, and null throws NullReferenceException when unboxed.
        /// </summary>
        class CogInvertBoolConverter : ICogControlValueConverter
        {
            #region ICogControlValueConverter Members

            public object Convert(object rawValue)
            {
                // Turns the tool's value into the check state shown on the control: a true from
                // the tool shows as unchecked.
                return !((bool)rawValue);
            }

            public object ConvertBack(object cookedValue)
            {
                // Turns a check state back into the tool's value, so checking the index button
                // writes false.
                return !((bool)cookedValue);
            }

            #endregion
        }
    }
}
