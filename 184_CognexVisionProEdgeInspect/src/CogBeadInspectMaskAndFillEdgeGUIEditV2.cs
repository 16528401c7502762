/*
 * Hosts an editor in which the user marks, along a trained bead path, which calipers are masked
 * and which use left or right fill edges, by dragging or clicking over an image display or through
 * a child list editor. Every edit goes into mRunParamsWorkingCopy, a run-params object built from
 * the caller's at construction, and ModifiedRunParameters returns a further new object built from
 * it. Six radio buttons choose the target list and whether a selection sets entries (Create) or
 * clears them (Erase), and they and the child editor keep each other in step through event
 * handlers. Mouse handlers turn a drag rectangle or a pair of caliper clicks into list changes,
 * and each list's Changed event rebuilds the mask-and-fill graphics. The trained contour is added
 * once as a static graphic, and caliper graphics are rebuilt when a caliper display option
 * changes.
 */
using System;
using System.Collections.Generic;
using Cognex.VisionPro;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using System.ComponentModel;
using Cognex.VisionPro.EdgeInspect.Controls.Resources;
using Cognex.VisionPro.Implementation.Internal;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Cognex.VisionPro.EdgeInspect
{
    /// <summary>
    /// User control that edits the mask, left fill and right fill lists of a bead run-params object
    /// against the calipers of a train result. Its state is a working run-params object, the
    /// current target list and mode, and the progress of a mouse selection, either a rubber-band
    /// rectangle or the first click of a two-click range.
    /// </summary>
    [ToolboxItem(true)]
    public class CogBeadInspectMaskAndFillEdgeGUIEditV2 : CogEditControlBaseV2
    {
        /// <summary>
        /// Decides the value written into the target list: Create writes true and Erase writes
        /// false, as the range and region calls compute it with mSelectedEditMode ==
        /// EditMode.Create.
        /// </summary>
        public enum EditMode
        {
            Create = 0,
            Erase
        }
        
        //
        // Private data members.
        //

        private CogBeadInspectMaskAndFillEdgeEditV2.SelectedListType mSelectedEditTarget;

        private readonly List<ICogGate> mGates = new List<ICogGate>();
        private CogGraphicInteractiveCollection mCaliperGraphics;
        private CogGraphicInteractiveCollection mMaskAndFillGraphics;
        private CogBeadInspectRunParams mRunParamsWorkingCopy;
        private CogBeadInspectTrainResult mTrainResult;
        private EditMode mSelectedEditMode;
        /// <summary>
        /// Caliper index of the first click of a two-click range, or -1 while no first click is
        /// pending.
        /// </summary>
        private int mFirstIndex = -1;
        /// <summary>
        /// Taken from the trained path once in the constructor; it decides whether a two-click
        /// range may wrap past the path's start.
        /// </summary>
        private bool mIsClosedContour;
        /// <summary>
        /// True between a mouse-down on empty space and the following mouse-up, while the
        /// rubber-band rectangle is being drawn.
        /// </summary>
        private bool mRectStarted;
        /// <summary>
        /// Start corner of the rubber-band rectangle, in display mouse coordinates already passed
        /// through FixMouseCoord.
        /// </summary>
        private int mRectStartX;
        private int mRectStartY;

        /// <summary>
        /// Group names under which graphics are added to the display, so each set can be found and
        /// removed as a whole before it is redrawn.
        /// </summary>
        private const string mRectGroupName = "SelectionRectangle";
        private const string mContourGroupName = "Contour";
        private const string mCalipersGroupName = "Calipers";
        private const string mMaskAndFillGroupName = "MaskAndFill";

        //
        // vfocal.forms.uiinstgen: BEGIN GUI Declarations, v9.2.0.10
        //
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.RadioButton mEraseRightFillRadioButton;
        private System.Windows.Forms.RadioButton mCreateRightFillRadioButton;
        private System.Windows.Forms.RadioButton mEraseLeftFillRadioButton;
        private System.Windows.Forms.RadioButton mCreateMaskRadioButton;
        private System.Windows.Forms.RadioButton mEraseMaskRadioButton;
        private System.Windows.Forms.RadioButton mCreateLeftFillRadioButton;
        private System.Windows.Forms.Label mCreateLabel;
        private System.Windows.Forms.Label mEraseLabel;
        private System.Windows.Forms.Label mRightFillLabel;
        private System.Windows.Forms.Label mLeftFillLabel;
        private System.Windows.Forms.Label mMaskLabel;
        private System.Windows.Forms.Panel mDisplayPanel;
        private Cognex.VisionPro.CogDisplayStatusBarV2 mDisplayStatusBar;
        private Cognex.VisionPro.CogDisplayToolbarV2 mDisplayToolbar;
        private Cognex.VisionPro.Display.CogDisplay mDisplay;
        private System.Windows.Forms.CheckBox mCaliperCentersCheckBox;
        private System.Windows.Forms.GroupBox mGraphicOptionsGroupBox;
        private System.Windows.Forms.CheckBox mCaliperRectanglesCheckBox;
        /// <summary>
        /// Child editor that shows the same three lists; its Subject is the working copy, so both
        /// edit one object.
        /// </summary>
        private CogBeadInspectMaskAndFillEdgeEditV2 mBeadInspectMaskAndFillEdgeEdit;

        public CogBeadInspectMaskAndFillEdgeGUIEditV2(CogBeadInspectTrainResult trainResultForCalipers, CogBeadInspectRunParams runParamsToInitFrom, bool showToolTips) : 
            this(trainResultForCalipers, runParamsToInitFrom, showToolTips, false, false)
        {
            
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CogBeadInspectMaskAndFillEdgeGUIEditV2"/> class.
        /// </summary>
        /// <param name="trainResultForCalipers">The <see cref="CogBeadInspectTrainResult"/> object
        /// containing the trained calipers.</param>
        /// <param name="runParamsToInitFrom">The initial run parameters to modify.</param>
        /// <param name="showToolTips">Indicates whether tooltips should be displayed.</param>
        public CogBeadInspectMaskAndFillEdgeGUIEditV2(CogBeadInspectTrainResult trainResultForCalipers, CogBeadInspectRunParams runParamsToInitFrom, bool showToolTips, bool subjectInUse, bool enableDelegateQueuing) :
            base(subjectInUse, enableDelegateQueuing)
        {
            // This call is required by the Windows Forms designer.
            this.InitializeComponent();

            // The checks run after InitializeComponent, so the child controls already exist when
            // an argument is rejected.
            if (trainResultForCalipers is null)
                throw new ArgumentNullException(nameof(trainResultForCalipers));

            if (runParamsToInitFrom is null)
                throw new ArgumentNullException(nameof(runParamsToInitFrom));

            // A supplied mask list must have one entry per trained caliper; a null mask list is
            // accepted and filled in below.
            if (runParamsToInitFrom.MaskList != null && runParamsToInitFrom.MaskList.Count != trainResultForCalipers.NumTrainedCalipers)
                throw new ArgumentException("Mask and Fill Lists must be initialized to the same length as the provided train result.", nameof(runParamsToInitFrom));

            // Registers the child editor with the base control.
            this.RegisterComponent(mBeadInspectMaskAndFillEdgeEdit);

            // Initialize display controls.
            mDisplayStatusBar.Display = mDisplay;
            mDisplayToolbar.Display = mDisplay;

            // The train result is kept and not copied; it provides the path, the calipers and all
            // graphics.
            mTrainResult = trainResultForCalipers;
            mIsClosedContour = mTrainResult.GetTrainedPath().Closed;

            // Edits never touch the caller's object: they go to this newly built one, and lists
            // are created from the train result when it has none.
            mRunParamsWorkingCopy = new CogBeadInspectRunParams(runParamsToInitFrom);
            if (mRunParamsWorkingCopy.MaskList is null)
                mRunParamsWorkingCopy.CreateMaskAndFillLists(mTrainResult);

            // Selects Create/Mask as the starting state; its CheckedChanged handler pushes that
            // list and value to the child editor. The child's selection events are subscribed only
            // after this, so any event it raises in reply is not handled here.
            mCreateMaskRadioButton.Checked = true;

            mBeadInspectMaskAndFillEdgeEdit.ListSelectionChanged += new EventHandler<CogBeadInspectMaskAndFillEdgeEditV2.SelectedListType>(BeadInspectMaskAndFillEdgeEdit_ListSelectionChanged);
            mBeadInspectMaskAndFillEdgeEdit.ValueSelectionChanged += new EventHandler<bool>(BeadInspectMaskAndFillEdgeEdit_ValueSelectionChanged);
            // The child editor is given the working copy itself, so its edits and this control's
            // mouse edits change the same lists.
            mBeadInspectMaskAndFillEdgeEdit.Subject = mRunParamsWorkingCopy;

            // Must follow list creation above, because it subscribes to the three lists' Changed
            // events and those lists must not be null.
            InitializeMaskAndFillEdgeChangedHandlers();

            ShowToolTips = showToolTips;
            mDisplayStatusBar.ShowToolTips = showToolTips;
            mDisplayToolbar.ShowToolTips = showToolTips;

            LocalizeStrings();

            // Modify display attributes for the trained contour.
            AddContourToDisplay();

            // Initialize the rest of the graphics.
            RedrawGraphics(true, true);

            this.SubjectInUse = subjectInUse;
        }

        /// <summary>
        /// Ties all three lists to one redraw handler, so a change from the child editor, from
        /// ClearAllLists or from a mouse selection all refresh the display the same way.
        /// </summary>
        private void InitializeMaskAndFillEdgeChangedHandlers()
        {
            mRunParamsWorkingCopy.MaskList.Changed += RedrawGraphicsOnListChange;
            mRunParamsWorkingCopy.LeftFillList.Changed += RedrawGraphicsOnListChange;
            mRunParamsWorkingCopy.RightFillList.Changed += RedrawGraphicsOnListChange;
        }

        /// <summary>
        /// Rebuilds the mask-and-fill graphics after a list change; RedrawGraphics rebuilds the
        /// caliper graphics along with them.
        /// </summary>
        private void RedrawGraphicsOnListChange(object sender, CogChangedEventArgs e)
        {
            RedrawGraphics(false, true);
        }

        //
        // Control Events.
        //

        private void BeadInspectMaskAndFillEdgeEdit_ListSelectionChanged(object sender, CogBeadInspectMaskAndFillEdgeEditV2.SelectedListType whichList)
        {
            // The radio handlers set mSelectedEditTarget before calling SetSelectedList, so an
            // event the child raises back for that same list ends here and is not processed a
            // second time.
            if (mSelectedEditTarget == whichList)
            {
                return;
            }

            // Checks the radio button for the new list while keeping the current mode; checking it
            // runs that button's CheckedChanged handler, which records the target and sends the
            // list and value back to the child.
            if (whichList == CogBeadInspectMaskAndFillEdgeEditV2.SelectedListType.Mask)
            {
                mSelectedEditTarget = CogBeadInspectMaskAndFillEdgeEditV2.SelectedListType.Mask;
                if (mSelectedEditMode == EditMode.Create)
                {
                    mCreateMaskRadioButton.Checked = true;
                }
                else if (mSelectedEditMode == EditMode.Erase)
                {
                    mEraseMaskRadioButton.Checked = true;
                }
            }
            else if (whichList == CogBeadInspectMaskAndFillEdgeEditV2.SelectedListType.LeftFillEdge)
            {
                mSelectedEditTarget = CogBeadInspectMaskAndFillEdgeEditV2.SelectedListType.LeftFillEdge;
                if (mSelectedEditMode == EditMode.Create)
                {
                    mCreateLeftFillRadioButton.Checked = true;
                }
                else if (mSelectedEditMode == EditMode.Erase)
                {
                    mEraseLeftFillRadioButton.Checked = true;
                }
            }
            else if (whichList == CogBeadInspectMaskAndFillEdgeEditV2.SelectedListType.RightFillEdge)
            {
                mSelectedEditTarget = CogBeadInspectMaskAndFillEdgeEditV2.SelectedListType.RightFillEdge;
                if (mSelectedEditMode == EditMode.Create)
                {
                    mCreateRightFillRadioButton.Checked = true;
                }
                else if (mSelectedEditMode == EditMode.Erase)
                {
                    mEraseRightFillRadioButton.Checked = true;
                }
            }
        }

        /// <summary>
        /// val is the child editor's chosen value: true means Create and false means Erase.
        /// </summary>
        private void BeadInspectMaskAndFillEdgeEdit_ValueSelectionChanged(object sender, bool val)
        {
            // Returns when the value already matches the mode, for example val true while in
            // Create, so a value echoed back from SetSelectedValue changes nothing.
            if ((mSelectedEditMode == EditMode.Erase && val == false) ||
                (mSelectedEditMode == EditMode.Create && val == true))
            {
                return;
            }

            // Checks the opposite-mode radio button of the current target list. The final else
            // covers every target other than Mask and LeftFillEdge.
            if (mSelectedEditTarget == CogBeadInspectMaskAndFillEdgeEditV2.SelectedListType.Mask)
            {
                if (val == true)
                {
                    mCreateMaskRadioButton.Checked = true;
                }
                else
                {
                    mEraseMaskRadioButton.Checked = true;
                }
            }
            else if (mSelectedEditTarget == CogBeadInspectMaskAndFillEdgeEditV2.SelectedListType.LeftFillEdge)
            {
                if (val)
                {
                    mCreateLeftFillRadioButton.Checked = true;
                }
                else
                {
                    mEraseLeftFillRadioButton.Checked = true;
                }
            }
            else
            {
                if (val)
                {
                    mCreateRightFillRadioButton.Checked = true;
                }
                else
                {
                    mEraseRightFillRadioButton.Checked = true;
                }
            }
        }

        //
        // Public properties.
        //

        /// <summary>
        /// Gets the user-defined run parameters.
        /// </summary>
        /// <value>The <see cref="CogBeadInspectRunParams"/>
        /// object created from user editing.</value>
        [Browsable(false), 
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CogBeadInspectRunParams ModifiedRunParameters
        {
            // Each read builds a new run-params object from the working copy, so later edits in
            // this control do not alter a result already returned.
            get { return new CogBeadInspectRunParams(mRunParamsWorkingCopy); }
        }

        /// <summary>
        /// Gets or sets the image to edit.
        /// </summary>
        /// <value>The <see cref="ICogImage"/> you want to edit.</value>
        [Browsable(false), 
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ICogImage Subject
        {
            // The image is held by the base control and cast back to ICogImage on each read.
            get { return (ICogImage)GetSubject(); }
            set { SetSubject(value); }
        }

        /// <summary>
        /// Shows the new subject image. Drawing is turned off before the image is set and fitted;
        /// RedrawGraphics(false, false) rebuilds nothing and only turns drawing back on, so the
        /// display paints once.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
            AssertSafe();
            mDisplay.DrawingEnabled = false;
            mDisplay.Image = Subject;
            mDisplay.Fit(true);
            RedrawGraphics(false, false);
        }

        //
        // Private methods.
        //

        private void AddContourToDisplay()
        {
            // Takes the trained path from the train result, colours it green with direction arrows
            // and adds it to the static graphics under the contour group.
            CogGeneralContour contourToAdd = mTrainResult.GetTrainedPath();
            contourToAdd.Color = CogColorConstants.Green;
            contourToAdd.DirectionAdornment = CogGeneralContourDirectionAdornmentConstants.DirectionArrows;
            mDisplay.StaticGraphics.Add(contourToAdd, mContourGroupName);
        }

        /// <summary>
        /// recreateCaliperGraphics rebuilds only the caliper set; recreateMaskAndFillGraphics
        /// rebuilds both sets, callers with (false, true) included, with calipers added before
        /// mask-and-fill. Each set's old group is removed before the new list is added, so repeated
        /// calls do not stack graphics. With both flags false it only turns drawing back on.
        /// </summary>
        private void RedrawGraphics(bool recreateCaliperGraphics, bool recreateMaskAndFillGraphics)
        {
            // Turn drawing of display off while we redraw.
            mDisplay.DrawingEnabled = false;

            // Both graphic sets are built from mRunParamsWorkingCopy, so the caliper set is
            // rebuilt too whenever the lists change.
            if (recreateCaliperGraphics || recreateMaskAndFillGraphics)
            {
                // Remove any existing caliper graphics.
                if (mDisplay.InteractiveGraphics.FindItem(mCalipersGroupName, CogDisplayZOrderConstants.Front) > -1)
                {
                    mDisplay.InteractiveGraphics.Remove(mCalipersGroupName);
                }

                // Create new caliper graphics.
                CreateCaliperGraphics();

                mDisplay.InteractiveGraphics.AddList(mCaliperGraphics, mCalipersGroupName, false);
            }

            if (recreateMaskAndFillGraphics)
            {
                // Remove any existing mask and fill graphics.
                if (mDisplay.InteractiveGraphics.FindItem(mMaskAndFillGroupName, CogDisplayZOrderConstants.Front) > -1)
                {
                    mDisplay.InteractiveGraphics.Remove(mMaskAndFillGroupName);
                }

                // Create new mask and fill graphics.
                CreateMaskAndFillEdgeGraphics(mRunParamsWorkingCopy);

                mDisplay.InteractiveGraphics.AddList(mMaskAndFillGraphics, mMaskAndFillGroupName, true);
            }

            // Enable the drawing of the display.
            mDisplay.DrawingEnabled = true;
        }

        /// <summary>
        /// Builds a new caliper graphics collection into mCaliperGraphics. Edge list and region are
        /// always included; centers and rectangles are added only while their check boxes are
        /// checked, and the centers box starts checked.
        /// </summary>
        private void CreateCaliperGraphics()
        {
            // Create graphics for calipers, the caliper region, 
            // the caliper center. The region will not automatically
            // be centered on the point set.
            CogBeadInspectTrainResultGraphicConstants graphicsToCreate =
                CogBeadInspectTrainResultGraphicConstants.CaliperCompleteEdgeList
                    | CogBeadInspectTrainResultGraphicConstants.CaliperRegion;

            if (mCaliperCentersCheckBox.Checked)
            {
                graphicsToCreate |= CogBeadInspectTrainResultGraphicConstants.CaliperCenter;
            }

            if (mCaliperRectanglesCheckBox.Checked)
            {
                graphicsToCreate |= CogBeadInspectTrainResultGraphicConstants.CaliperCompleteRectangle;
            }


            // mCaliperGraphics is also read in mDisplay_MouseDown, where its Count is the last
            // index of a wrapped range on a closed path.
            mCaliperGraphics = mTrainResult.CreateTrainResultGraphics(graphicsToCreate, mRunParamsWorkingCopy, true);
        }

        /// <summary>
        /// Builds the collection that marks mask positions and left and right fill sides from the
        /// given run parameters, and stores it in mMaskAndFillGraphics for RedrawGraphics to add.
        /// </summary>
        private void CreateMaskAndFillEdgeGraphics(CogBeadInspectRunParams runParamsToGenerateFrom)
        {
            // Create the graphics that will represent the 
            // position of each mask and correspond to the
            // fill sides of the system in the display.
            CogBeadInspectTrainResultGraphicConstants graphicsToCreate =
                CogBeadInspectTrainResultGraphicConstants.CaliperCompleteEdgeList
                    | CogBeadInspectTrainResultGraphicConstants.MaskPosition
                    | CogBeadInspectTrainResultGraphicConstants.LeftSide
                    | CogBeadInspectTrainResultGraphicConstants.RightSide;


            mMaskAndFillGraphics = mTrainResult.CreateTrainResultGraphics(graphicsToCreate, runParamsToGenerateFrom, true);
        }
        #region Localization
        /// <summary>
        /// Replaces the placeholder texts set in InitializeComponent with strings looked up by
        /// resource key, then gives each radio button, label and graphic option a tooltip.
        /// </summary>
        private void LocalizeStrings()
        {
            mMaskLabel.Text = LocalizeString("RkMaskRadioButton");
            mLeftFillLabel.Text = LocalizeString("RkLeftFillRadioButton");
            mRightFillLabel.Text = LocalizeString("RkRightFillRadioButton");
            mCreateLabel.Text = LocalizeString("RkCreateRadioButton");
            mEraseLabel.Text = LocalizeString("RkEraseRadioButton");
            mGraphicOptionsGroupBox.Text = LocalizeString("RkGraphicOptions");
            mCaliperCentersCheckBox.Text = LocalizeString("RkCaliperCenters");
            mCaliperRectanglesCheckBox.Text = LocalizeString("RkCaliperRects");

            ToolTipSet(mCreateMaskRadioButton, "RkCreateMaskToolTip");
            ToolTipSet(mEraseMaskRadioButton, "RkEraseMaskToolTip");

            ToolTipSet(mCreateLeftFillRadioButton, "RkCreateLeftToolTip");
            ToolTipSet(mEraseLeftFillRadioButton, "RkEraseLeftToolTip");

            ToolTipSet(mCreateRightFillRadioButton, "RkCreateRightToolTip");
            ToolTipSet(mEraseRightFillRadioButton, "RkEraseRightToolTip");

            ToolTipSet(mCreateLabel, "RkCreateRBLabelToolTip");
            ToolTipSet(mEraseLabel, "RkEraseRBLabelToolTip");

            ToolTipSet(mMaskLabel, "RkMaskRBLabelToolTip");
            ToolTipSet(mLeftFillLabel, "RkLeftFillRBLabelToolTip");
            ToolTipSet(mRightFillLabel, "RkRightFillRBLabelToolTip");

            ToolTipSet(mGraphicOptionsGroupBox, "RkGraphicOptionsGroupBoxToolTip");
            ToolTipSet(mCaliperCentersCheckBox, "RkCaliperCentersCheckBoxToolTip");
            ToolTipSet(mCaliperRectanglesCheckBox, "RkCaliperRectsCheckBoxToolTip");
        }

        /// <summary>
        /// Looks up a string by key in the CogResourceKeys resources through CogLocalizer.
        /// </summary>
        private static string LocalizeString(string key)
        {
            return CogLocalizer.GetString(typeof(CogResourceKeys), key);
        }

        /// <summary>
        /// Looks up the tooltip text like LocalizeString, passes it through CogHandy.WrapText with
        /// a width of 100 and sets it on mToolTips for the target control.
        /// </summary>
        private void ToolTipSet(Control target, string key)
        {
            mToolTips.SetToolTip(target, CogHandy.WrapText(CogLocalizer.GetString(typeof(CogResourceKeys), key), 100));
        }
        #endregion



        #region GUI

        /// <summary>
        /// Each radio handler records a mode and a target list and then sends that list to the
        /// child editor, along with true for Create or false for Erase. The handler does not read
        /// Checked, so it runs whenever the button's CheckedChanged event is raised.
        /// </summary>
        private void mCreateMaskRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            mSelectedEditMode = EditMode.Create;
            mSelectedEditTarget = CogBeadInspectMaskAndFillEdgeEditV2.SelectedListType.Mask;
            mBeadInspectMaskAndFillEdgeEdit.SetSelectedList(mSelectedEditTarget);
            mBeadInspectMaskAndFillEdgeEdit.SetSelectedValue(true);
        }

        private void mCreateLeftFillRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            mSelectedEditMode = EditMode.Create;
            mSelectedEditTarget = CogBeadInspectMaskAndFillEdgeEditV2.SelectedListType.LeftFillEdge;
            mBeadInspectMaskAndFillEdgeEdit.SetSelectedList(mSelectedEditTarget);
            mBeadInspectMaskAndFillEdgeEdit.SetSelectedValue(true);
        }

        private void mCreateRightFillRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            mSelectedEditMode = EditMode.Create;
            mSelectedEditTarget = CogBeadInspectMaskAndFillEdgeEditV2.SelectedListType.RightFillEdge;
            mBeadInspectMaskAndFillEdgeEdit.SetSelectedList(mSelectedEditTarget);
            mBeadInspectMaskAndFillEdgeEdit.SetSelectedValue(true);
        }

        /// <summary>
        /// Erase handlers match the Create ones but send false, so later mouse selections clear
        /// entries.
        /// </summary>
        private void mEraseMaskRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            mSelectedEditMode = EditMode.Erase;
            mSelectedEditTarget = CogBeadInspectMaskAndFillEdgeEditV2.SelectedListType.Mask;
            mBeadInspectMaskAndFillEdgeEdit.SetSelectedList(mSelectedEditTarget);
            mBeadInspectMaskAndFillEdgeEdit.SetSelectedValue(false);
        }

        private void mEraseLeftFillRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            mSelectedEditMode = EditMode.Erase;
            mSelectedEditTarget = CogBeadInspectMaskAndFillEdgeEditV2.SelectedListType.LeftFillEdge;
            mBeadInspectMaskAndFillEdgeEdit.SetSelectedList(mSelectedEditTarget);
            mBeadInspectMaskAndFillEdgeEdit.SetSelectedValue(false);
        }

        private void mEraseRightFillRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            mSelectedEditMode = EditMode.Erase;
            mSelectedEditTarget = CogBeadInspectMaskAndFillEdgeEditV2.SelectedListType.RightFillEdge;
            mBeadInspectMaskAndFillEdgeEdit.SetSelectedList(mSelectedEditTarget);
            mBeadInspectMaskAndFillEdgeEdit.SetSelectedValue(false);
        }

        /// <summary>
        /// Sets all elements of all BoolLists to false.
        /// </summary>
        public void ClearAllLists()
        {
            // MaskList.Count sets the range for all three lists, which relies on them having equal
            // length; the constructor ties the mask list to the trained caliper count.
            int lastIndex = mRunParamsWorkingCopy.MaskList.Count - 1;

            mRunParamsWorkingCopy.MaskList.SetRange(0, lastIndex, false);
            mRunParamsWorkingCopy.LeftFillList.SetRange(0, lastIndex, false);
            mRunParamsWorkingCopy.RightFillList.SetRange(0, lastIndex, false);
        }

        /// <summary>
        /// Keeps the low 16 bits of a coordinate and reads them as a signed short, so a negative
        /// position comes out negative. For example 65535 (0xFFFF) becomes -1, while 100 stays 100.
        /// </summary>
        private int FixMouseCoord(int fromWin32)
        {
            // if the origin of the window is shown,
            // Win32 will return negative coordinates. convert these numbers to
            // 16 bit representation, then cast back to signed int (C# int).
            return ((short)(fromWin32 & 0xFFFF));
        }

        /// <summary>
        /// A left click in Pointer or UserDefined mouse mode does one of two things. On empty space
        /// it starts a rubber-band rectangle; on a caliper it either stores the click as the first
        /// end of a range or, on the second click, writes the range into the target list.
        /// </summary>
        private void mDisplay_MouseDown(object sender, MouseEventArgs e)
        {
            if ((e.Button != MouseButtons.Left)
                || ((mDisplay.MouseMode != CogDisplayMouseModeConstants.Pointer)
                && (mDisplay.MouseMode != CogDisplayMouseModeConstants.UserDefined)))
            {
                return;
            }

            int x = FixMouseCoord(e.X);
            int y = FixMouseCoord(e.Y);
            CogCompositeShape cs = null;
            // The first selected display item, if it is a composite shape, is taken as the clicked
            // caliper, and its ID is used as the caliper index.
            if ((mDisplay.Selection is object) && (mDisplay.Selection.Count > 0))
            {
                cs = mDisplay.Selection[0] as CogCompositeShape;
            }

            // No region hit, so user should be selecting
            // calipers, so start the rectangle
            if (cs is null)
            {
                // Start capturing mouse selection
                mDisplay.Capture = true;

                // A click on empty space also drops any pending first click of a two-click range.
                mFirstIndex = -1;

                mRectStarted = true;
                mRectStartX = x;
                mRectStartY = y;
            }
            else
            {
                // First of shift range
                if (mFirstIndex == -1)
                {
                    // The first click only stores the index; nothing changes until the second
                    // caliper click.
                    mFirstIndex = cs.ID;
                    return;
                }

                // Second of shift range
                int secondIndex = cs.ID;
                int firstIndex = mFirstIndex;


                List<CogReadOnlyBoolRange> givenRanges = new List<CogReadOnlyBoolRange>();

                // Add the range(s)
                if (mIsClosedContour)
                {
                    // On a closed path the range runs forward from the first click and may wrap.
                    // With 10 caliper graphics, first 7 and second 2 give ranges 7..9 and 0..2;
                    // first 2 and second 7 give 2..7.
                    if (firstIndex > secondIndex)
                    {
                        // User selected caliper with w/r/t
                        // the train start point
                        givenRanges.Add(new CogReadOnlyBoolRange(firstIndex, mCaliperGraphics.Count - 1, (mSelectedEditMode == EditMode.Create)));
                        givenRanges.Add(new CogReadOnlyBoolRange(0, secondIndex, (mSelectedEditMode == EditMode.Create)));
                    }
                    else
                    {
                        givenRanges.Add(new CogReadOnlyBoolRange(firstIndex, secondIndex, (mSelectedEditMode == EditMode.Create)));
                    }
                }
                else
                {
                    // On an open path the click order does not matter: first 7 and second 2 are
                    // sorted into the single range 2..7.
                    firstIndex = Math.Min(mFirstIndex, secondIndex);
                    secondIndex = Math.Max(mFirstIndex, secondIndex);
                    givenRanges.Add(new CogReadOnlyBoolRange(firstIndex, secondIndex, (mSelectedEditMode == EditMode.Create)));
                }

                // Resets before writing, so the next caliper click starts a new range.
                mFirstIndex = -1;

                // Each range carries true in Create mode and false in Erase mode.
                SetTargetFromRangeList(givenRanges);
            }
        }

        /// <summary>
        /// Ends a rubber-band selection. The rectangle is normalised from its two corners, mapped
        /// into image space, and every caliper inside it has its entry in the target list set to
        /// the current mode's value.
        /// </summary>
        private void mDisplay_MouseUp(object sender, MouseEventArgs e)
        {
            // Don't do anything with a right button click
            // or if we're not in a selecting mouse mode as no
            // rectangle was started in this case.
            if ((e.Button != MouseButtons.Left)
                || ((mDisplay.MouseMode != CogDisplayMouseModeConstants.Pointer)
                && (mDisplay.MouseMode != CogDisplayMouseModeConstants.UserDefined)))
            {
                return;
            }

            int x = FixMouseCoord(e.X);
            int y = FixMouseCoord(e.Y);

            // Release mouse capture
            mDisplay.Capture = false;

            // Set the calipers within the selected rectangle
            if (mRectStarted)
            {
                mRectStarted = false;
                // The rubber-band outline is removed before the size check, so even an empty
                // rectangle leaves no outline behind.
                RemoveStaticGroup(mRectGroupName);

                double startX = Math.Min(mRectStartX, x);
                double startY = Math.Min(mRectStartY, y);
                double endX = Math.Max(mRectStartX, x);
                double endY = Math.Max(mRectStartY, y);

                // Null rect - nothing to select
                if ((endX == startX) || (endY == startY))
                {
                    return;
                }

                CogRectangle tempRect = new CogRectangle();
                tempRect.SetXYWidthHeight(startX, startY, endX - startX, endY - startY);

                // The rectangle is built in mouse coordinates; this transform links them to the
                // image's selected space, and the cast treats it as linear so MapLinear can turn
                // the rectangle into an affine rectangle.
                ICogTransform2D linearTransform =
                    mDisplay.GetTransform(mDisplay.Image.SelectedSpaceName, "*");
                CogRectangleAffine cra = tempRect.MapLinear((CogTransform2DLinear)linearTransform, CogCopyShapeConstants.GeometryOnly);

                // Only the list matching the current target is changed; the train result decides
                // which calipers fall inside the region.
                switch (mSelectedEditTarget)
                {
                    case CogBeadInspectMaskAndFillEdgeEditV2.SelectedListType.Mask:
                        mTrainResult.AddCalipersWithinRegionToList(cra, mRunParamsWorkingCopy.MaskList, mSelectedEditMode == EditMode.Create);
                        break;

                    case CogBeadInspectMaskAndFillEdgeEditV2.SelectedListType.LeftFillEdge:
                        mTrainResult.AddCalipersWithinRegionToList(cra, mRunParamsWorkingCopy.LeftFillList, mSelectedEditMode == EditMode.Create);
                        break;

                    case CogBeadInspectMaskAndFillEdgeEditV2.SelectedListType.RightFillEdge:
                        mTrainResult.AddCalipersWithinRegionToList(cra, mRunParamsWorkingCopy.RightFillList, mSelectedEditMode == EditMode.Create);
                        break;
                }
            }
        }

        /// <summary>
        /// While a rectangle is in progress, replaces the outline on every mouse move with four
        /// line segments drawn from the start corner to the current pointer position.
        /// </summary>
        private void mDisplay_MouseMove(object sender, MouseEventArgs e)
        {
            int x = FixMouseCoord(e.X);
            int y = FixMouseCoord(e.Y);

            // Do some rubber rect drawing
            if (mRectStarted)
            {
                // Rectangle outline that gets updated as the user moves the mouse
                RemoveStaticGroup(mRectGroupName);

                CogGraphicCollection staticList = new CogGraphicCollection();

                // Line from start to right of start x, y
                CogLineSegment s = new CogLineSegment();
                // The segments use the "*" space, the same space the mouse coordinates are mapped
                // from on mouse-up.
                s.SelectedSpaceName = "*";
                s.StartX = mRectStartX;
                s.StartY = mRectStartY;
                s.EndX = x;
                s.EndY = mRectStartY;
                // One segment object is reused by changing its end points; a copy is added after
                // each of the first three edges, and the object itself is added as the fourth.
                staticList.Add(s.Copy(CogCopyShapeConstants.All));

                // Line from right of start to current x, y
                s.EndX = mRectStartX;
                s.EndY = y;
                staticList.Add(s.Copy(CogCopyShapeConstants.All));

                // Line from right,start to current x, y
                s.StartX = x;
                s.StartY = y;
                staticList.Add(s.Copy(CogCopyShapeConstants.All));

                // Line from current x,y to right,start
                s.EndX = x;
                s.EndY = mRectStartY;
                staticList.Add(s);

                mDisplay.StaticGraphics.AddList(staticList, mRectGroupName);
                // Keeps the outline above the contour and the other static graphics.
                mDisplay.StaticGraphics.MoveToFront(mRectGroupName);
            }
        }

        /// <summary>
        /// Writes each range, inclusive at both ends, into the list picked by mSelectedEditTarget;
        /// for a wrapped range on a closed path this is done once for each of its two parts.
        /// </summary>
        private void SetTargetFromRangeList(List<CogReadOnlyBoolRange> rangesToSet)
        {
            foreach (CogReadOnlyBoolRange r in rangesToSet)
            {
                if (mSelectedEditTarget == CogBeadInspectMaskAndFillEdgeEditV2.SelectedListType.Mask)
                {
                    mRunParamsWorkingCopy.MaskList.SetRange(r.FirstIndex, r.LastIndex, r.Value);
                }
                else if (mSelectedEditTarget == CogBeadInspectMaskAndFillEdgeEditV2.SelectedListType.LeftFillEdge)
                {
                    mRunParamsWorkingCopy.LeftFillList.SetRange(r.FirstIndex, r.LastIndex, r.Value);
                }
                else if (mSelectedEditTarget == CogBeadInspectMaskAndFillEdgeEditV2.SelectedListType.RightFillEdge)
                {
                    mRunParamsWorkingCopy.RightFillList.SetRange(r.FirstIndex, r.LastIndex, r.Value);
                }
            }
        }

        private void RemoveStaticGroup(string groupName)
        {
            // Removes the group only when it exists in the static graphics' z-order groups.
            if (mDisplay.StaticGraphics.ZOrderGroups.IndexOf(groupName) >= 0)
            {
                mDisplay.StaticGraphics.Remove(groupName);
            }
        }

        /// <summary>
        /// A display option changed, so only the caliper graphics are rebuilt; the lists and the
        /// mask-and-fill graphics stay unchanged.
        /// </summary>
        private void mCaliperCentersCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            RedrawGraphics(true, false);
        }

        private void mCaliperRectanglesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            RedrawGraphics(true, false);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Detaches this control from the child editor's list-selection event and from the
            // three working lists before the designer components are disposed.
            if (disposing)
            {
                mBeadInspectMaskAndFillEdgeEdit.ListSelectionChanged -= BeadInspectMaskAndFillEdgeEdit_ListSelectionChanged;
                mRunParamsWorkingCopy.MaskList.Changed -= RedrawGraphicsOnListChange;
                mRunParamsWorkingCopy.LeftFillList.Changed -= RedrawGraphicsOnListChange;
                mRunParamsWorkingCopy.RightFillList.Changed -= RedrawGraphicsOnListChange;

                if (components is object)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        //
        // vfocal.forms.uiinstgen: BEGIN GUI Code, v9.2.0.10
        //
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogBeadInspectMaskAndFillEdgeGUIEditV2));
            this.mEraseRightFillRadioButton = new System.Windows.Forms.RadioButton();
            this.mCreateRightFillRadioButton = new System.Windows.Forms.RadioButton();
            this.mEraseLeftFillRadioButton = new System.Windows.Forms.RadioButton();
            this.mCreateMaskRadioButton = new System.Windows.Forms.RadioButton();
            this.mEraseMaskRadioButton = new System.Windows.Forms.RadioButton();
            this.mCreateLeftFillRadioButton = new System.Windows.Forms.RadioButton();
            this.mCreateLabel = new System.Windows.Forms.Label();
            this.mEraseLabel = new System.Windows.Forms.Label();
            this.mRightFillLabel = new System.Windows.Forms.Label();
            this.mLeftFillLabel = new System.Windows.Forms.Label();
            this.mMaskLabel = new System.Windows.Forms.Label();
            this.mDisplayPanel = new System.Windows.Forms.Panel();
            this.mDisplay = new Cognex.VisionPro.Display.CogDisplay();
            this.mDisplayStatusBar = new Cognex.VisionPro.CogDisplayStatusBarV2();
            this.mDisplayToolbar = new Cognex.VisionPro.CogDisplayToolbarV2();
            this.mCaliperCentersCheckBox = new System.Windows.Forms.CheckBox();
            this.mGraphicOptionsGroupBox = new System.Windows.Forms.GroupBox();
            this.mCaliperRectanglesCheckBox = new System.Windows.Forms.CheckBox();
            this.mBeadInspectMaskAndFillEdgeEdit = new Cognex.VisionPro.EdgeInspect.CogBeadInspectMaskAndFillEdgeEditV2();
            this.mDisplayPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mDisplay)).BeginInit();
            this.mGraphicOptionsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // mEraseRightFillRadioButton
            // 
            this.mEraseRightFillRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)
                        | System.Windows.Forms.AnchorStyles.None)));
            this.mEraseRightFillRadioButton.AutoSize = true;
            this.mEraseRightFillRadioButton.Location = new System.Drawing.Point(762, 604);
            this.mEraseRightFillRadioButton.Name = "mEraseRightFillRadioButton";
            this.mEraseRightFillRadioButton.Size = new System.Drawing.Size(14, 13);
            this.mEraseRightFillRadioButton.TabIndex = 31;
            this.mEraseRightFillRadioButton.TabStop = true;
            this.mEraseRightFillRadioButton.UseVisualStyleBackColor = true;
            this.mEraseRightFillRadioButton.CheckedChanged += this.mEraseRightFillRadioButton_CheckedChanged;
            // 
            // mCreateRightFillRadioButton
            // 
            this.mCreateRightFillRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)
                        | System.Windows.Forms.AnchorStyles.None)));
            this.mCreateRightFillRadioButton.AutoSize = true;
            this.mCreateRightFillRadioButton.Location = new System.Drawing.Point(762, 563);
            this.mCreateRightFillRadioButton.Name = "mCreateRightFillRadioButton";
            this.mCreateRightFillRadioButton.Size = new System.Drawing.Size(14, 13);
            this.mCreateRightFillRadioButton.TabIndex = 30;
            this.mCreateRightFillRadioButton.TabStop = true;
            this.mCreateRightFillRadioButton.UseVisualStyleBackColor = true;
            this.mCreateRightFillRadioButton.CheckedChanged += this.mCreateRightFillRadioButton_CheckedChanged;
            // 
            // mEraseLeftFillRadioButton
            // 
            this.mEraseLeftFillRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)
                        | System.Windows.Forms.AnchorStyles.None)));
            this.mEraseLeftFillRadioButton.AutoSize = true;
            this.mEraseLeftFillRadioButton.Location = new System.Drawing.Point(642, 604);
            this.mEraseLeftFillRadioButton.Name = "mEraseLeftFillRadioButton";
            this.mEraseLeftFillRadioButton.Size = new System.Drawing.Size(14, 13);
            this.mEraseLeftFillRadioButton.TabIndex = 29;
            this.mEraseLeftFillRadioButton.TabStop = true;
            this.mEraseLeftFillRadioButton.UseVisualStyleBackColor = true;
            this.mEraseLeftFillRadioButton.CheckedChanged += this.mEraseLeftFillRadioButton_CheckedChanged;
            // 
            // mCreateMaskRadioButton
            // 
            this.mCreateMaskRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)
                        | System.Windows.Forms.AnchorStyles.None)));
            this.mCreateMaskRadioButton.AutoSize = true;
            this.mCreateMaskRadioButton.Location = new System.Drawing.Point(562, 563);
            this.mCreateMaskRadioButton.Name = "mCreateMaskRadioButton";
            this.mCreateMaskRadioButton.Size = new System.Drawing.Size(14, 13);
            this.mCreateMaskRadioButton.TabIndex = 28;
            this.mCreateMaskRadioButton.TabStop = true;
            this.mCreateMaskRadioButton.UseVisualStyleBackColor = true;
            this.mCreateMaskRadioButton.CheckedChanged += this.mCreateMaskRadioButton_CheckedChanged;
            // 
            // mEraseMaskRadioButton
            // 
            this.mEraseMaskRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)
                        | System.Windows.Forms.AnchorStyles.None)));
            this.mEraseMaskRadioButton.AutoSize = true;
            this.mEraseMaskRadioButton.Location = new System.Drawing.Point(562, 604);
            this.mEraseMaskRadioButton.Name = "mEraseMaskRadioButton";
            this.mEraseMaskRadioButton.Size = new System.Drawing.Size(14, 13);
            this.mEraseMaskRadioButton.TabIndex = 27;
            this.mEraseMaskRadioButton.TabStop = true;
            this.mEraseMaskRadioButton.UseVisualStyleBackColor = true;
            this.mEraseMaskRadioButton.CheckedChanged += this.mEraseMaskRadioButton_CheckedChanged;
            // 
            // mCreateLeftFillRadioButton
            // 
            this.mCreateLeftFillRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)
                        | System.Windows.Forms.AnchorStyles.None)));
            this.mCreateLeftFillRadioButton.AutoSize = true;
            this.mCreateLeftFillRadioButton.Location = new System.Drawing.Point(642, 563);
            this.mCreateLeftFillRadioButton.Name = "mCreateLeftFillRadioButton";
            this.mCreateLeftFillRadioButton.Size = new System.Drawing.Size(14, 13);
            this.mCreateLeftFillRadioButton.TabIndex = 26;
            this.mCreateLeftFillRadioButton.TabStop = true;
            this.mCreateLeftFillRadioButton.UseVisualStyleBackColor = true;
            this.mCreateLeftFillRadioButton.CheckedChanged += this.mCreateLeftFillRadioButton_CheckedChanged;
            // 
            // mCreateLabel
            // 
            this.mCreateLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)
                        | System.Windows.Forms.AnchorStyles.None)));
            this.mCreateLabel.AutoSize = true;
            this.mCreateLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mCreateLabel.Location = new System.Drawing.Point(503, 563);
            this.mCreateLabel.Name = "mCreateLabel";
            this.mCreateLabel.Size = new System.Drawing.Size(45, 13);
            this.mCreateLabel.TabIndex = 25;
            this.mCreateLabel.Text = "~Create";
            this.mCreateLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // mEraseLabel
            // 
            this.mEraseLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)
                        | System.Windows.Forms.AnchorStyles.None)));
            this.mEraseLabel.AutoSize = true;
            this.mEraseLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mEraseLabel.Location = new System.Drawing.Point(503, 604);
            this.mEraseLabel.Name = "mEraseLabel";
            this.mEraseLabel.Size = new System.Drawing.Size(41, 13);
            this.mEraseLabel.TabIndex = 24;
            this.mEraseLabel.Text = "~Erase";
            this.mEraseLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // mRightFillLabel
            // 
            this.mRightFillLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)
                        | System.Windows.Forms.AnchorStyles.None)));
            this.mRightFillLabel.AutoSize = true;
            this.mRightFillLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mRightFillLabel.Location = new System.Drawing.Point(759, 537);
            this.mRightFillLabel.Name = "mRightFillLabel";
            this.mRightFillLabel.Size = new System.Drawing.Size(87, 13);
            this.mRightFillLabel.TabIndex = 23;
            this.mRightFillLabel.Text = "~Right Fill Edges";
            // 
            // mLeftFillLabel
            // 
            this.mLeftFillLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)
                        | System.Windows.Forms.AnchorStyles.None)));
            this.mLeftFillLabel.AutoSize = true;
            this.mLeftFillLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mLeftFillLabel.Location = new System.Drawing.Point(639, 537);
            this.mLeftFillLabel.Name = "mLeftFillLabel";
            this.mLeftFillLabel.Size = new System.Drawing.Size(80, 13);
            this.mLeftFillLabel.TabIndex = 22;
            this.mLeftFillLabel.Text = "~Left Fill Edges";
            // 
            // mMaskLabel
            // 
            this.mMaskLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)
                        | System.Windows.Forms.AnchorStyles.None)));
            this.mMaskLabel.AutoSize = true;
            this.mMaskLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mMaskLabel.Location = new System.Drawing.Point(559, 537);
            this.mMaskLabel.Name = "mMaskLabel";
            this.mMaskLabel.Size = new System.Drawing.Size(40, 13);
            this.mMaskLabel.TabIndex = 21;
            this.mMaskLabel.Text = "~Mask";
            // 
            // mDisplayPanel
            // 
            this.mDisplayPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mDisplayPanel.Controls.Add(this.mDisplay);
            this.mDisplayPanel.Controls.Add(this.mDisplayStatusBar);
            this.mDisplayPanel.Controls.Add(this.mDisplayToolbar);
            this.mDisplayPanel.Location = new System.Drawing.Point(0, 0);
            this.mDisplayPanel.Name = "mDisplayPanel";
            this.mDisplayPanel.Size = new System.Drawing.Size(1040, 520);
            this.mDisplayPanel.TabIndex = 36;
            // 
            // mDisplay
            // 
            this.mDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mDisplay.ColorMapLowerClipColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.mDisplay.ColorMapLowerRoiLimit = 0D;
            this.mDisplay.ColorMapPredefined = Cognex.VisionPro.Display.CogDisplayColorMapPredefinedConstants.None;
            this.mDisplay.ColorMapUpperClipColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.mDisplay.ColorMapUpperRoiLimit = 1D;
            this.mDisplay.DoubleTapZoomCycleLength = 2;
            this.mDisplay.DoubleTapZoomSensitivity = 2.5D;
            this.mDisplay.Location = new System.Drawing.Point(0, 25);
            this.mDisplay.MouseWheelMode = Cognex.VisionPro.Display.CogDisplayMouseWheelModeConstants.Zoom;
            this.mDisplay.MouseWheelSensitivity = 1D;
            this.mDisplay.Name = "mDisplay";
            this.mDisplay.OcxState = (System.Windows.Forms.AxHost.State)(resources.GetObject("mDisplay.OcxState"));
            this.mDisplay.Size = new System.Drawing.Size(1023, 470);
            this.mDisplay.TabIndex = 38;
            this.mDisplay.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mDisplay_MouseDown);
            this.mDisplay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mDisplay_MouseUp);
            this.mDisplay.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mDisplay_MouseMove);
            // 
            // mDisplayStatusBar
            // 
            this.mDisplayStatusBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.mDisplayStatusBar.CoordinateSpaceName = "*\\#";
            this.mDisplayStatusBar.CoordinateSpaceName3D = "*\\#";
            this.mDisplayStatusBar.Location = new System.Drawing.Point(480, 497);
            this.mDisplayStatusBar.Name = "mDisplayStatusBar";
            this.mDisplayStatusBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.mDisplayStatusBar.Size = new System.Drawing.Size(558, 22);
            this.mDisplayStatusBar.TabIndex = 37;
            this.mDisplayStatusBar.Use3DCoordinateSpaceTree = false;
            // 
            // mDisplayToolbar
            // 
            this.mDisplayToolbar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.mDisplayToolbar.Location = new System.Drawing.Point(0, 0);
            this.mDisplayToolbar.Name = "mDisplayToolbar";
            this.mDisplayToolbar.Size = new System.Drawing.Size(1041, 25);
            this.mDisplayToolbar.TabIndex = 36;
            // 
            // mCaliperCentersCheckBox
            // 
            this.mCaliperCentersCheckBox.AutoSize = true;
            this.mCaliperCentersCheckBox.Checked = true;
            this.mCaliperCentersCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mCaliperCentersCheckBox.Location = new System.Drawing.Point(16, 19);
            this.mCaliperCentersCheckBox.Name = "mCaliperCentersCheckBox";
            this.mCaliperCentersCheckBox.Size = new System.Drawing.Size(134, 17);
            this.mCaliperCentersCheckBox.TabIndex = 37;
            this.mCaliperCentersCheckBox.Text = "~Show Caliper Centers";
            this.mCaliperCentersCheckBox.UseVisualStyleBackColor = true;
            this.mCaliperCentersCheckBox.CheckedChanged += new System.EventHandler(this.mCaliperCentersCheckBox_CheckedChanged);
            // 
            // mGraphicOptionsGroupBox
            // 
            this.mGraphicOptionsGroupBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.mGraphicOptionsGroupBox.Controls.Add(this.mCaliperRectanglesCheckBox);
            this.mGraphicOptionsGroupBox.Controls.Add(this.mCaliperCentersCheckBox);
            this.mGraphicOptionsGroupBox.Location = new System.Drawing.Point(506, 650);
            this.mGraphicOptionsGroupBox.Name = "mGraphicOptionsGroupBox";
            this.mGraphicOptionsGroupBox.Size = new System.Drawing.Size(340, 62);
            this.mGraphicOptionsGroupBox.TabIndex = 38;
            this.mGraphicOptionsGroupBox.TabStop = false;
            this.mGraphicOptionsGroupBox.Text = "~Graphic Options";
            // 
            // mCaliperRectanglesCheckBox
            // 
            this.mCaliperRectanglesCheckBox.AutoSize = true;
            this.mCaliperRectanglesCheckBox.Location = new System.Drawing.Point(16, 42);
            this.mCaliperRectanglesCheckBox.Name = "mCaliperRectanglesCheckBox";
            this.mCaliperRectanglesCheckBox.Size = new System.Drawing.Size(152, 17);
            this.mCaliperRectanglesCheckBox.TabIndex = 38;
            this.mCaliperRectanglesCheckBox.Text = "~Show Caliper Rectangles";
            this.mCaliperRectanglesCheckBox.UseVisualStyleBackColor = true;
            this.mCaliperRectanglesCheckBox.CheckedChanged += new System.EventHandler(this.mCaliperRectanglesCheckBox_CheckedChanged);
            // 
            // mBeadInspectMaskAndFillEdgeEdit
            // 
            this.mBeadInspectMaskAndFillEdgeEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mBeadInspectMaskAndFillEdgeEdit.Location = new System.Drawing.Point(3, 496);
            this.mBeadInspectMaskAndFillEdgeEdit.Margin = new System.Windows.Forms.Padding(0);
            this.mBeadInspectMaskAndFillEdgeEdit.Name = "mBeadInspectMaskAndFillEdgeEdit";
            this.mBeadInspectMaskAndFillEdgeEdit.Size = new System.Drawing.Size(475, 231);
            this.mBeadInspectMaskAndFillEdgeEdit.TabIndex = 19;
            // 
            // CogBeadInspectMaskAndFillEdgeGUIEditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mGraphicOptionsGroupBox);
            this.Controls.Add(this.mBeadInspectMaskAndFillEdgeEdit);
            this.Controls.Add(this.mDisplayPanel);
            this.Controls.Add(this.mEraseRightFillRadioButton);            
            this.Controls.Add(this.mCreateRightFillRadioButton);
            this.Controls.Add(this.mEraseLeftFillRadioButton);
            this.Controls.Add(this.mCreateMaskRadioButton);
            this.Controls.Add(this.mEraseMaskRadioButton);
            this.Controls.Add(this.mCreateLeftFillRadioButton);
            this.Controls.Add(this.mCreateLabel);
            this.Controls.Add(this.mEraseLabel);
            this.Controls.Add(this.mRightFillLabel);
            this.Controls.Add(this.mLeftFillLabel);
            this.Controls.Add(this.mMaskLabel);
            this.MinimumSize = new System.Drawing.Size(1040, 400);
            this.Name = nameof(CogBeadInspectMaskAndFillEdgeGUIEditV2);
            this.Size = new System.Drawing.Size(1040, 727);
            this.mDisplayPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mDisplay)).EndInit();
            this.mGraphicOptionsGroupBox.ResumeLayout(false);
            this.mGraphicOptionsGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
