/*
 * Shows and edits the ordered list of fixtures whose cell ranges become a protocol's robot
 * positions. Init stores the protocol, shows its encoded location and passes the system and
 * protocol to the controller built in the constructor. The controller owns the working list and
 * drives this control through the IFormatRobotStringView members. Button and selection events go
 * straight to the controller, which pushes each changed list back through SetItems. SetItems then
 * commits the cell ranges to the protocol and marks the control dirty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.EZBuilderView.ContextPane;
using NCommon = Cognex.Common;
using Cognex.InSight.EZBuilderView.Resources;

namespace Cognex.InSight.EZBuilderView.Protocols
{
    public partial class FormatRobotStringControl2 : EasyBuilderOpenDialogUserControl, IEasyBuilderProtocolControl, IFormatRobotStringView, IHaveLayoutConstraints
    {
        #region Fields

        readonly FormatRobotStringController mController;
        /// <summary>
        /// Stays false until Init finishes, so Commit writes nothing before then.
        /// </summary>
        bool mOkToCommit;
        IFormatRobotStringProtocol mProtocol;
        bool mDirty;
        /// <summary>
        /// Holds the list last passed to SetItems; btnAdd_Click reads it to leave out fixtures that
        /// are already chosen.
        /// </summary>
        List<FixtureItem> mFixtureList = new List<FixtureItem>();

        #endregion

        #region Construction

        public FormatRobotStringControl2()
        {
            InitializeComponent();
            mController = new FormatRobotStringController(this);
        }

        #endregion

        #region IEasyBuilderProtocolControl

        public void Init(EasyBuilderSystem easyBuilderSystem, IFormatRobotStringProtocol protocol)
        {
            Protocol = protocol;
            EZSystem = easyBuilderSystem;
            mController.Init(easyBuilderSystem, protocol);
            // Set only after the controller's Init, whose SetItems call loads the existing
            // positions; because the flag is still false then, that load neither writes them back
            // nor sets Dirty.
            mOkToCommit = true;
        }

        #endregion

        #region Overrides

        protected override void EZSystemChanged(EasyBuilderSystem previous)
        {
            // Init assigns Protocol before EZSystem, so mProtocol is already available if that
            // assignment runs this override.
            if (mEasyBuilderSystem != null)
                UpdateFixtureList();
        }

        void UpdateFixtureList()
        {
            if (mProtocol != null)
            {
                // Defaults are added only when the protocol has no positions; an existing list is
                // left as it is.
                if (mProtocol.RobotPositions.Count == 0)
                    mProtocol.AddDefaultFixtures();
            }
        }

        protected override bool InternalIsInValidState()
        {
            if (mProtocol == null)
                return false;

            return true;
        }

        protected override void RefreshCurrentValues()
        {
            RobotFormattedString = mProtocol.RobotFormattedString;
        }

        #endregion

        #region Public Properties

        string RobotFormattedString
        {
            get
            {
                return txtRobotFormattedString.Text;
            }

            set
            {
                txtRobotFormattedString.Text = value;
                // The count is the string's Length, so "12,34" shows 5.
                lblRobotCharCount.Text = value.Length.ToString();
            }
        }

        IFormatRobotStringProtocol Protocol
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
                    string encodedLocation = mProtocol.EncodedLocation;
                    // The encoded-location labels are shown only for a non-empty value; a null or
                    // empty value leaves their visibility unchanged.
                    if (!string.IsNullOrEmpty(encodedLocation))
                    {
                        lblEncodedLocationResult.Text = encodedLocation;
                        lblEncodedLocation.Visible = true;
                        lblEncodedLocationResult.Visible = true;
                    }
                }
            }
        }

        #endregion

        #region Event Handlers

        void btnAdd_Click(object sender, EventArgs e)
        {
            IsDialogOpen = true;
            var displayFixtures = new List<FixtureItem>();
            FixtureItem[] allFixtures = mEasyBuilderSystem.GetDisplayFixtures();
            // Starts at 1, so the first display fixture is never offered; the controller's
            // UpdateEnables likewise counts only Length - 1 fixtures as available.
            for (int index = 1; index < allFixtures.Length; index++)
            {
                var fixture = allFixtures[index];
                var fixtureAdd = true;
                foreach (var fixtureInList in mFixtureList)
                {
                    // Duplicates are matched by Text, not by cell range.
                    if (fixtureInList.Text.Equals(fixture.Text))
                    {
                        fixtureAdd = false;
                        break;
                    }
                }

                if (fixtureAdd)
                    displayFixtures.Add(fixture);
            }

            var selectFixturesDialog = new SelectFixturesDialog()
            {
                Text = string.Format(Resources.EZBuilderView.SelectFixturesTitle, mEasyBuilderSystem.InSight.Sensor.HostName),
                FixtureItems = displayFixtures
            };
            mEasyBuilderSystem.Display.OpenDialog(selectFixturesDialog, true, true);

            // The dialog result is checked as soon as OpenDialog returns. A cancel or an empty
            // selection leaves the list unchanged, and the controller's OnAdd enforces the maximum
            // count.
            if (selectFixturesDialog.DialogResult == DialogResult.OK && selectFixturesDialog.SelectedFixtureItems.Count > 0)
            {
                mController.OnAdd(selectFixturesDialog.SelectedFixtureItems);
            }
        }

        void btnRemove_Click(object sender, EventArgs e)
        {
            mController.OnRemove();
        }

        void btnUp_Click(object sender, EventArgs e)
        {
            mController.OnMoveUp();
        }

        void btnDown_Click(object sender, EventArgs e)
        {
            mController.OnMoveDown();
        }

        private void lstFixtures_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            mController.OnSelectedIndexChanged();
        }

        #endregion

        #region IFormatRobotStringView Members

        public void SetItems(List<FixtureItem> fixtures)
        {
            mFixtureList = fixtures;
            lstFixtures.Items.Clear();
            // Each row shows the fixture's ToString() and keeps the FixtureItem itself as its
            // value.
            lstFixtures.Items.AddRange(fixtures.Select(f => new Telerik.WinControls.UI.RadListDataItem(f.ToString(), f)));
            // Every add, remove and move from the controller goes through SetItems, so each one is
            // committed to the protocol at once.
            Commit();
        }

        public int SelectedItemIndex
        {
            get { return lstFixtures.SelectedIndex; }
            set { lstFixtures.SelectedIndex = value; }
        }

        public bool AddEnabled
        {
            get { return btnAdd.Enabled; }
            set { btnAdd.Enabled = value; }
        }

        public bool RemoveEnabled
        {
            get { return btnRemove.Enabled; }
            set { btnRemove.Enabled = value; }
        }

        public bool MoveUpEnabled
        {
            get { return btnUp.Enabled; }
            set { btnUp.Enabled = value; }
        }

        public bool MoveDownEnabled
        {
            get { return btnDown.Enabled; }
            set { btnDown.Enabled = value; }
        }

        public bool Dirty
        {
            get { return mDirty; }

            set
            {
                // DirtyChanged fires only on a change from false to true. Repeated commits while
                // already dirty raise nothing, and clearing the flag raises nothing either.
                if (mDirty != value)
                {
                    mDirty = value;
                    if (mDirty && DirtyChanged != null)
                        DirtyChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler DirtyChanged;

        #endregion

        #region Private Methods

        void Commit()
        {
            if (mProtocol != null && mOkToCommit)
            {
                // The positions are copied in list order, so moving an item up or down changes the
                // order the protocol receives.
                List<SolmetorCellRange> cellRanges = new List<SolmetorCellRange>();
                foreach (FixtureItem item in mFixtureList)
                    cellRanges.Add(item.CellRange);

                // Assigns a new list each time rather than editing the protocol's list in place.
                mProtocol.RobotPositions = cellRanges;

                Dirty = true;
            }
        }

        #endregion

        #region IHaveLayoutConstraints Members

        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            // Requests autosizing buttons from whatever layout reads these constraints.
            return new LayoutConstraints()
            {
                ButtonsShouldAutosize = true
            };
        }

        #endregion
    }
}
