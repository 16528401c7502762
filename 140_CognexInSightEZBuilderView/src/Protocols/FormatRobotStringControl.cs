/*
 * Lets the user pick which display fixture supplies the robot position for an
 * IFormatRobotStringProtocol, shows the resulting robot string and its length, and opens the
 * protocol's custom-format editor. When the system changes, UpdateFixtureList seeds a protocol
 * that has no robot position with the first fixture tool's range, rebuilds the drop-down from the
 * display fixtures, and selects either the entry matching the single robot position or a temporary
 * Custom entry. Picking an entry writes its range back and marks the control dirty. Closing the
 * editor re-syncs the custom flag and rebuilds the list.
 */
using Cognex.Common;
using Cognex.Extensions;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.EZBuilderView.ContextPane;
using Cognex.InSight.EZBuilderView.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.WinControls.UI;

namespace Cognex.InSight.EZBuilderView.Protocols
{
    using EZBuilderView = Cognex.InSight.EZBuilderView.Resources.EZBuilderView;

    public partial class FormatRobotStringControl : EasyBuilderOpenDialogUserControl, IEasyBuilderProtocolControl, IHaveLayoutConstraints
    {
        /// <summary>
        /// Temporary drop-down entry with an empty cell range, present only while the protocol uses
        /// a custom format or an empty position; it is removed when a real fixture is picked.
        /// </summary>
        private FixtureItem mCustomPositionItem;
        private IFormatRobotStringProtocol mProtocol;
        private bool mDirty;

        public FormatRobotStringControl()
        {
            InitializeComponent();
            InitializeDropDowns();
        }

        private void InitializeDropDowns()
        {
            // These two entries are placeholders that UpdateFixtureList clears once a system is
            // assigned; the handler is attached once here and detached only briefly during
            // programmatic selection.
            cboFeature.Items.Add(EZBuilderView.Position1);
            cboFeature.Items.Add(EZBuilderView.Position2);
            cboFeature.SelectedIndexChanged += cboFeature_SelectedIndexChanged;
        }

        protected override void EZSystemChanged(EasyBuilderSystem previous)
        {
            if (mEasyBuilderSystem != null)
            {
                var enabled = mEasyBuilderSystem.InSight.State == SolmetorInSightState.Online;
                cboFeature.Enabled = enabled;
                // Both the fixture choice and the custom-format button are usable only while the
                // InSight is Online.
                btnCustomFormat.Enabled = enabled;

                UpdateFixtureList();
            }
        }

        private RadListDataItem Create(FixtureItem item)
        {
            return new RadListDataItem(item.ToString(), item);
        }

        private void UpdateFixtureList()
        {
            // Only a protocol with no robot positions is seeded, using the range at index 0 of the
            // first tool whose IsFixtureTool is true; if no such tool exists, the protocol stays
            // empty.
            if (mProtocol != null && mProtocol.RobotPositions.Count == 0)
            {
                // if we don't have a robot position, then select the first fixture tool in the system
                List<SolmetorCellRange> selection = new List<SolmetorCellRange>();
                foreach (EasyBuilderTool tool in mEasyBuilderSystem.Tools)
                {
                    if (tool.IsFixtureTool)
                    {
                        SolmetorCellRange range = tool.GetDisplayFixtureCellRange(0);
                        selection.Add(range);
                        break;
                    }
                }
                if (selection.Count > 0)
                    mProtocol.RobotPositions = selection;
            }

            var fixtures = mEasyBuilderSystem.GetDisplayFixtures();
            // After rebuilding, the drop-down order matches the fixtures array exactly, which the
            // index match below relies on.
            cboFeature.Items.SafeClear();
            cboFeature.Items.AddRange(fixtures.Select(Create));

            // With zero robot positions, or more than one, no entry is selected.
            if (mProtocol != null && mProtocol.RobotPositions.Count == 1)
            {
                var robotPositions = mProtocol.RobotPositions;
                var robotPosition = mProtocol.RobotPositions[0];
                // The handler is detached so that the selection made here neither writes back to
                // the protocol nor sets Dirty.
                cboFeature.SelectedIndexChanged -= cboFeature_SelectedIndexChanged;
                if (robotPosition.IsEmpty || mProtocol.UseCustomFormat)
                {
                    // A custom format or an empty position has no matching fixture, so a Custom
                    // entry is appended and selected as the last item.
                    mCustomPositionItem = new FixtureItem(null, EZBuilderView.SetupComm_RobotPosition_Custom, SolmetorCellRange.Empty);
                    cboFeature.Items.Add(Create(mCustomPositionItem));
                    cboFeature.SelectedIndex = cboFeature.Items.Count - 1;
                }
                else
                {
                    // try to find the feature position that matches the robot position
                    for (int i = 0; i < fixtures.Length; i++)
                    {
                        FixtureItem fixtureItem = fixtures[i];
                        // For example, with fixtures A, B and C where B's cell range equals the
                        // robot position, SelectedIndex becomes 1; with no match, no index is set.
                        if (fixtureItem.CellRange.Equals(robotPosition))
                        {
                            cboFeature.SelectedIndex = i;
                            break;
                        }
                    }
                }
                cboFeature.SelectedIndexChanged += cboFeature_SelectedIndexChanged;
            }
        }

        protected override bool InternalIsInValidState()
        {
            return mProtocol != null;
        }

        protected override void RefreshCurrentValues()
        {
            if (mProtocol != null)
            {
                RobotFormattedString = mProtocol.RobotFormattedString;
            }
        }

        protected override bool ShouldSendGUIReady
        {
            get
            {
                return false;
            }
        }

        protected override void AfterDialogClosed()
        {
            if (mProtocol != null)
            {
                // UpdateUseCustomFormat must run before UpdateFixtureList, because the list reads
                // UseCustomFormat to decide whether to add the Custom entry.
                mProtocol.UpdateUseCustomFormat();
                UpdateFixtureList();
                this.Dirty = true;
            }
        }

        public IFormatRobotStringProtocol Protocol
        {
            get
            {
                return mProtocol;
            }
            set
            {
                mProtocol = value;

                if (mProtocol != null)
                {
                    // The encoded-location labels are only ever made visible here; a null or empty
                    // value leaves their text and visibility as they were.
                    var locationResult = mProtocol.EncodedLocation;
                    if (!String.IsNullOrEmpty(locationResult))
                    {
                        lblEncodedLocationResult.Text = locationResult;
                        lblEncodedLocation.Visible = true;
                        lblEncodedLocationResult.Visible = true;
                    }
                }
            }
        }

        public bool Dirty
        {
            get
            {
                return mDirty;
            }

            set
            {
                if (mDirty != value)
                {
                    mDirty = value;
                    if (mDirty && DirtyChanged != null)
                    {
                        DirtyChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler DirtyChanged;

        private void btnCustomFormat_Click(object sender, EventArgs e)
        {
            if (mProtocol != null)
            {
                IsDialogOpen = true;
                mProtocol.EditCustomFormat();
            }
        }

        private string RobotFormattedString
        {
            get
            {
                return txtRobotFormattedString.Text;
            }

            set
            {
                txtRobotFormattedString.Text = value;
                // The count is the string's Length, so "10,20,0" shows 7; a null value throws
                // NullReferenceException.
                lblRobotCharCount.Text = value.Length.ToString();
            }
        }

        #region Event Handlers

        private void cboFeature_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            if (mProtocol != null && cboFeature.SelectedIndex < cboFeature.Items.Count)
            {
                FixtureItem details = (FixtureItem)cboFeature.SelectedValue;
                if (details != null)
                {
                    // The selected entry's cell range becomes the sole robot position, including
                    // for the Custom entry, whose range is empty.
                    List<SolmetorCellRange> selection = new List<SolmetorCellRange>();
                    selection.Add(details.CellRange);
                    mProtocol.RobotPositions = selection;
                    Dirty = true;

                    // remove the custom item we created
                    if (!details.Text.Equals(EZBuilderView.SetupComm_RobotPosition_Custom))
                    {
                        // Choosing a real fixture turns the custom format off and removes the
                        // Custom entry, which is found by reference to mCustomPositionItem; if the
                        // removal fails, the field stays set.
                        mProtocol.UseCustomFormat = false;
                        int customIndex = cboFeature.Items.FirstIndex(i => i.Value == mCustomPositionItem);
                        if (mCustomPositionItem != null && customIndex > -1)
                        {
                            try
                            {
                                cboFeature.Items.RemoveAt(customIndex);
                                mCustomPositionItem = null;
                            }
                            catch(ArgumentOutOfRangeException)
                            {
                                //ignore if not found
                            }
                        }
                    }
                }
            }
        }

        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            // Returns the same constraints as the output-string control, so the buttons autosize.
            return new LayoutConstraints { ButtonsShouldAutosize = true };
        }

        #endregion
    }
}
