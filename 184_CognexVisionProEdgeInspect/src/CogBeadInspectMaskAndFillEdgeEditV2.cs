/*
 * Lets the user pick one of three boolean lists (mask, left fill, right fill) of a
 * CogBeadInspectRunParams subject with radio buttons, binds the chosen list to the grid
 * sub-control, and writes a True or False value over an index range with the Set Index Range
 * button. Radio-button and button events each build their arguments, then either enqueue a handler
 * on the property provider's delegate queue when SubjectInUse is set or call the handler at once.
 * A gate on the "MaskList" path re-binds the grid and refreshes the button state when that path
 * changes. Gates in mGates are re-pointed at each new subject in InitializeFromSubject and
 * disposed in Dispose, and the two index up-downs keep first no greater than last.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.EdgeInspect.Controls.Resources;

namespace Cognex.VisionPro.EdgeInspect
{
    /// <summary>
    /// Edit control for the mask and fill edge lists of the Bead Inspect tool run parameters.
    /// </summary>
    [ToolboxItem(true)]
    public partial class CogBeadInspectMaskAndFillEdgeEditV2 : CogEditControlBaseV2
    {
        /// <summary>
        /// Every gate made by CreateGate is kept here so InitializeFromSubject can re-point it at a
        /// new subject and Dispose can release it.
        /// </summary>
        private readonly List<ICogGate> mGates = new List<ICogGate>();

        //****************************
        // Constructors
        //****************************
        /// <summary>
        /// Construcor with default parameters
        /// Defaults:
        ///     SubjectInUse = false;
        ///     EnableDelegateQueuing = false;
        /// </summary>
        public CogBeadInspectMaskAndFillEdgeEditV2() :
            this(false, false, false)
        {
        }

        public CogBeadInspectMaskAndFillEdgeEditV2(bool subjectInUse, bool enableDelegateQueuing, bool readOnly = false) :
            base(false, enableDelegateQueuing)
        {
            // Must run first, since every following step reads or sets controls that
            // InitializeComponent creates.
            InitializeComponent();
            // Register sub-control for multithreaded support
            RegisterComponent((ICogMultithreadedComponent)mMaskAndFillEdgeGridEdit);
            // Set range value combo box
            mRangeValueComboBox.SelectedIndex = 0;
            // Set list selection radio buttons
            mMaskRadioButton.Checked = true;
            // Unchecking raises CheckedChanged with Checked false, which each radio handler
            // ignores, so only the mask selection reaches RadioButton_Handler.
            mLeftFillEdgeRadioButton.Checked = false;
            mRightFillEdgeRadioButton.Checked = false;
            // Disable the set index button until needed
            mSetIndexRangeButton.Enabled = false;
            // Initialize mask and fill edge lists
            InitializeMaskAndFillEdgeLists();
            // Modify setting based on read only
            ApplyReadOnly(readOnly);
            // Localize strings
            LocalizeStrings();
            // Set subject in use
            SubjectInUse = subjectInUse;
        }

        /// <summary>
        /// In read-only mode the whole Set Index Range group is hidden, so the grid can still show
        /// the list but the range inputs and button are not visible.
        /// </summary>
        internal void ApplyReadOnly(bool readOnly) =>
            mSetIndexRangeGroup.Visible = readOnly is false;

        /// <summary>
        /// Set the selected list to which ever list is specified
        /// </summary>
        /// <param name="whichList">Mask or Fill Edge</param>
        internal void SetSelectedList(SelectedListType whichList)
        {
            // Checking a button raises its CheckedChanged handler, which re-binds the grid and
            // raises ListSelectionChanged; checking a button that is already checked raises
            // nothing, and unknown values change nothing.
            AssertSafe();
            switch (whichList)
            {
                case SelectedListType.Mask:
                    mMaskRadioButton.Checked = true;
                    break;
                case SelectedListType.LeftFillEdge:
                    mLeftFillEdgeRadioButton.Checked = true;
                    break;
                case SelectedListType.RightFillEdge:
                    mRightFillEdgeRadioButton.Checked = true;
                    break;
                default:
                    return;
            }
        }

        internal void SetSelectedValue(bool val)
        {
            AssertSafe();
            // Index 0 is "True" and index 1 is "False", matching the Items order in
            // InitializeComponent; the change raises ValueSelectionChanged.
            mRangeValueComboBox.SelectedIndex = val ? (int)0 : (int)1;
        }

        /// <summary>
        /// Holds the list choice, range and value as read at click time, so a queued
        /// SetIndexRange_Handler writes what the user saw even if the radio buttons or combo box
        /// change before it runs.
        /// </summary>
        private struct RangeSetData
        {
            public RangeSetData(SelectedListType whichList, int first, int last, bool val)
            {
                WhichList = whichList;
                First = first;
                Last = last;
                Value = val;
            }

            public SelectedListType WhichList { get; }

            public int First { get; }

            public int Last { get; }

            public bool Value { get; }
        }

        public enum SelectedListType { Mask, LeftFillEdge, RightFillEdge }

        /// <summary>
        /// Raised by RadioButton_Handler after the grid has been re-bound to the newly chosen list.
        /// </summary>
        public event System.EventHandler<SelectedListType> ListSelectionChanged;

        /// <summary>
        /// Raised on every combo-box index change, with true when "True" (index 0) is chosen.
        /// </summary>
        public event System.EventHandler<bool> ValueSelectionChanged;

        private void InitializeMaskAndFillEdgeLists()
        {
            // Only the "MaskList" path is watched, yet the handler re-binds whichever list the
            // radio buttons currently select.
            CreateGate("MaskList").Changed += (object e, CogChangedEventArgs r) =>
            {
                AssertSafe();
                mMaskAndFillEdgeGridEdit.Subject = GetSelectedList();
                // Anytime the mask gets changed we need to update the
                // button.
                SetIndexRangeButtonEnable();
            };
        }

        private void SetIndexRangeButtonEnable()
        {
            // The button is enabled only when a selected list exists and either the subject is not
            // in use or delegate queuing is on; for example SubjectInUse true with
            // EnableDelegateQueuing false disables it.
            if (SubjectInUse is false || EnableDelegateQueuing)
            {
                if (GetSelectedList() is not null)
                {
                    mSetIndexRangeButton.Enabled = true;
                    return;
                }
            }
            mSetIndexRangeButton.Enabled = false;
        }

        /// <summary>
        /// Create a gate 
        /// </summary>
        /// <param name="path">Path to watch</param>
        /// <returns>Gate</returns>
        private ICogGate CreateGate(params string[] path)
        {
            AssertSafe();
            // The gate starts with the current Subject, which may be null during construction;
            // InitializeFromSubject later supplies the real subject.
            ICogGate gate = new CogGate(this, Subject, path);
            mGates.Add(gate);
            return gate;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CogBeadInspectRunParams Subject
        {
            get
            {
                return (CogBeadInspectRunParams)GetSubject();
            }
            set
            {
                SetSubject(value);
            }
        }

        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
            // Gates are re-pointed before the grid is re-bound, so their later change events refer
            // to the new subject.
            foreach (ICogGate gate in mGates)
                gate.Subject = Subject;
            AssertSafe();
            mMaskAndFillEdgeGridEdit.Subject = GetSelectedList();
        }

        protected override void SubjectInUseChanged()
        {
            base.SubjectInUseChanged();
            SetIndexRangeButtonEnable();
        }

        protected override void EnableDelegateQueuingChanged()
        {
            base.EnableDelegateQueuingChanged();
            SetIndexRangeButtonEnable();
        }

        //*****************************
        // Localization
        //*****************************
        private static string LocalizeString(string key)
        {
            return CogLocalizer.GetString(typeof(CogResourceKeys), key);
        }

        private void ToolTipSet(Control target, string key)
        {
            // Tooltip text is wrapped at 100 characters per line before it is assigned.
            mToolTips.SetToolTip(target,
              CogHandy.WrapText(
                 CogLocalizer.GetString(typeof(CogResourceKeys), key), 100));
        }

        private void LocalizeStrings()
        {
            // Group box
            mMaskAndFillEdgeGroup.Text = LocalizeString("RkMaskAndFillEdgeGroup");
            mSetIndexRangeGroup.Text = LocalizeString("RkSetIndexRangeGroup");
            // Set index range group buttons
            mMaskRadioButton.Text = LocalizeString("RkMaskRadioButton");
            mLeftFillEdgeRadioButton.Text = LocalizeString("RkLeftFillRadioButton");
            mRightFillEdgeRadioButton.Text = LocalizeString("RkRightFillRadioButton");
            // Set index range fields
            mFirstIndexLabel.Text = LocalizeString("RkIndexRangeFirst");
            mLastIndexLabel.Text = LocalizeString("RkIndexRangeLast");
            mIndexRangeValueLabel.Text = LocalizeString("RkIndexRangeValue");
            mSetIndexRangeButton.Text = LocalizeString("RkSetIndexRangeButton");
            // Tool Tips
            ToolTipSet(mMaskAndFillEdgeGroup, "RkMaskAndFillEdgeGroupToolTip");
            ToolTipSet(mSetIndexRangeGroup, "RkSetIndexRangeGroupToolTip");
            ToolTipSet(mMaskRadioButton, "RkMaskRadioButtonToolTip");
            ToolTipSet(mLeftFillEdgeRadioButton, "RkLeftFillRadioButtonToolTip");
            ToolTipSet(mRightFillEdgeRadioButton, "RkRightFillRadioButtonToolTip");
            ToolTipSet(mFirstIndexLabel, "RkIndexRangeFirstToolTip");
            ToolTipSet(mFirstIndexNumericUpDown, "RkIndexRangeFirstToolTip");
            ToolTipSet(mLastIndexLabel, "RkIndexRangeLastToolTip");
            ToolTipSet(mLastIndexNumericUpDown, "RkIndexRangeLastToolTip");
            ToolTipSet(mIndexRangeValueLabel, "RkIndexRangeValueToolTip");
            ToolTipSet(mRangeValueComboBox, "RkIndexRangeValueToolTip");
            ToolTipSet(mSetIndexRangeButton, "RkSetIndexRangeButtonToolTip");
        }

        /// <summary>
        /// Get the list that is currently selected
        /// </summary>
        /// <returns>A list or null</returns>
        private ICogBoolList GetSelectedList()
        {
            AssertSafe();
            // Right fill is the fallback when neither of the other buttons is checked; each branch
            // yields null when Subject is null.
            if (mMaskRadioButton.Checked)
                return Subject?.MaskList;
            if (mLeftFillEdgeRadioButton.Checked)
                return Subject?.LeftFillList;
            return Subject?.RightFillList;
        }

        /// <summary>
        /// Get the list that is currently selected
        /// </summary>
        /// <param name="whichList">Which list of interest </param>
        /// <returns>A list or null</returns>
        private ICogBoolList GetSelectedList(SelectedListType whichList)
        {
            AssertSafe();
            switch (whichList)
            {
                case SelectedListType.Mask:
                    return Subject?.MaskList;
                case SelectedListType.LeftFillEdge:
                    return Subject?.LeftFillList;
                // Covers RightFillEdge and any other enum value, so an out-of-range value reads
                // the right fill list.
                default:
                    return Subject?.RightFillList;
            }
        }


        /// <summary>
        /// Figure out which list is selected
        /// </summary>
        /// <returns>A enum representing the list</returns>
        private SelectedListType WhichListIsSelected()
        {
            // Uses the same fallback order as GetSelectedList(), so the two always name the same
            // list.
            if (mMaskRadioButton.Checked)
            {
                return SelectedListType.Mask;
            }
            else if (mLeftFillEdgeRadioButton.Checked)
            {
                return SelectedListType.LeftFillEdge;
            }
            else
            {
                return SelectedListType.RightFillEdge;
            }
        }

        /// <summary>
        /// Up-down values are rounded to the nearest integer (3.6 becomes 4), and combo index 0
        /// maps to true.
        /// </summary>
        private void SetIndexRangeButton_Click(object sender, System.EventArgs e)
        {
            // Construct the set index data
            RangeSetData rsd = new RangeSetData(WhichListIsSelected(),
                               (int)System.Math.Round(mFirstIndexNumericUpDown.Value),
                               (int)System.Math.Round(mLastIndexNumericUpDown.Value),
                               (mRangeValueComboBox.SelectedIndex == (int)0));
            // With the subject in use the write is deferred through the delegate queue; otherwise
            // it runs at once on this thread.
            if (SubjectInUse)
            {
                mPropertyProvider.DelegateQueue.Enqueue(
                    new DelegateQueueItem(
                            new EventHandler<RangeSetData>(
                                SetIndexRange_Handler), sender, rsd));
            }
            else
            {
                SetIndexRange_Handler(sender, rsd);
            }

        }

        private void SetIndexRange_Handler(object sender, RangeSetData rsd)
        {
            AssertSafe();
            // Uses the list captured at click time, not the radio button that is checked when the
            // handler runs.
            ICogBoolList list = GetSelectedList(rsd.WhichList);
            if (list is not null && list.Count > 0)
            {
                // Clamps both the up-downs and the range to the list end: with Count 10, first 5
                // and last 20, the last up-down becomes 9 and SetRange(5, 9, value) runs; a null
                // or empty list leaves everything unchanged.
                int maxIndex = list.Count - 1;
                if (mLastIndexNumericUpDown.Value > maxIndex)
                    mLastIndexNumericUpDown.Value = maxIndex;
                if (mFirstIndexNumericUpDown.Value > maxIndex)
                    mFirstIndexNumericUpDown.Value = maxIndex;
                list.SetRange(System.Math.Min(rsd.First, maxIndex), System.Math.Min(rsd.Last, maxIndex), rsd.Value);
            }
        }

        private void MaskRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            // CheckedChanged fires for both the button being cleared and the one being checked, so
            // this check lets only the newly checked button act, once per switch.
            if (mMaskRadioButton.Checked is false)
            {
                return;
            }
            if (SubjectInUse)
            {
                mPropertyProvider.DelegateQueue.Enqueue(
                    new DelegateQueueItem(
                        new EventHandler<SelectedListType>(
                            RadioButton_Handler), sender, SelectedListType.Mask));
            }
            else
            {
                RadioButton_Handler(sender, SelectedListType.Mask);
            }
        }

        private void LeftFillEdgeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (mLeftFillEdgeRadioButton.Checked is false)
            {
                return;
            }
            if (SubjectInUse)
            {
                mPropertyProvider.DelegateQueue.Enqueue(
                    new DelegateQueueItem(
                        new EventHandler<SelectedListType>(
                            RadioButton_Handler), sender, SelectedListType.LeftFillEdge));
            }
            else
            {
                RadioButton_Handler(sender, SelectedListType.LeftFillEdge);
            }
        }


        private void RightFillEdgeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (mRightFillEdgeRadioButton.Checked is false)
            {
                return;
            }
            if (SubjectInUse)
            {
                mPropertyProvider.DelegateQueue.Enqueue(
                    new DelegateQueueItem(
                        new EventHandler<SelectedListType>(RadioButton_Handler),
                        sender,
                        SelectedListType.RightFillEdge));
            }
            else
            {
                RadioButton_Handler(sender, SelectedListType.RightFillEdge);
            }
        }

        private void RadioButton_Handler(object sender, SelectedListType whichList)
        {
            AssertSafe();
            // The grid may receive null when there is no subject.
            mMaskAndFillEdgeGridEdit.Subject = GetSelectedList(whichList);
            ListSelectionChanged?.Invoke(this, whichList);
        }

        private void LastIndexNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Keeps first no greater than last: with first 7, lowering last to 4 moves first to 4;
            // that set raises FirstIndexNumericUpDown_ValueChanged, which sees first equal to last
            // and stops.
            if (mLastIndexNumericUpDown.Value < mFirstIndexNumericUpDown.Value)
            {
                mFirstIndexNumericUpDown.Value = mLastIndexNumericUpDown.Value;
            }
        }

        private void FirstIndexNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Mirror of the last-index rule: raising first above last pulls last up to match, and
            // the resulting event ends because the values are equal.
            if (mFirstIndexNumericUpDown.Value > mLastIndexNumericUpDown.Value)
            {
                mLastIndexNumericUpDown.Value = mFirstIndexNumericUpDown.Value;
            }
        }

        private void mRangeValueComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ValueSelectionChanged?.Invoke(this, mRangeValueComboBox.SelectedIndex == (int)0);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Gates are released before the subject is cleared and the designer components are
                // disposed, and all of this runs before the base class disposes.
                foreach (var gate in mGates)
                    gate.Dispose();
                Subject = null;
                if (components is not null) components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
