/*
 * Lays out and runs the setup step of grid calibration as a passive view: the user picks grid
 * type, spacing, units, pose count, pose-location mode and movement flags, and edits rich-text
 * notes. The constructor builds the controls, stacks them under the title and fills the grid-type
 * list, and a controller is attached later through ICalibrateGridSetupView.Initialize. User edits
 * reach the controller as notifications with no arguments, and the controller reads or writes
 * values through the explicit interface properties. Most setters raise mBlockEvents around their
 * change so that the control events it causes are not passed back to the controller as user edits.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Provides the UI for the third step in the Grid Calibration process
    /// </summary>
    internal class CalibrateGridSetupControl : CalibrateGridControl, ICalibrateGridSetupView, ICalibrateGridControlView
    {
        /// <summary>
        /// True only while a property setter is changing a control from code, and the change
        /// handlers skip the controller while it is set. The print-button and resize handlers do
        /// not check it. It is a plain flag, not a counter, so a blocking setter that called
        /// another blocking setter would clear it early.
        /// </summary>
        private bool mBlockEvents;
        /// <summary>
        /// Receives every user-change notification. It stays null until
        /// ICalibrateGridSetupView.Initialize is called and is cleared again by Dispose.
        /// </summary>
        private ICalibrateGridSetupController mController;
        private System.Windows.Forms.NumericUpDown numNumberOfPoses;
        private System.Windows.Forms.NumericUpDown numGridSpacing;
        private System.Windows.Forms.ComboBox cboGridUnits;
        private System.Windows.Forms.Button btnPrintGrid;
        private System.Windows.Forms.Label lblNumberOfPoses;
        private System.Windows.Forms.Label lblGridUnits;
        private System.Windows.Forms.Label lblGridSpacing;
        private System.Windows.Forms.Label lblSetup;
        private System.Windows.Forms.ComboBox cboGridType;
        private System.Windows.Forms.Label lblGridType;
        private System.Windows.Forms.Label lblNotes;
        private System.Windows.Forms.RichTextBox txtNotes;
        private System.Windows.Forms.GroupBox grpPoseLocations;
        private System.Windows.Forms.RadioButton optPoseLocationsAutomatic;
        private System.Windows.Forms.CheckBox chkRotation;
        private System.Windows.Forms.CheckBox chkUpAndDown;
        private System.Windows.Forms.CheckBox chkSideToSide;
        private System.Windows.Forms.RadioButton optPoseLocationsUserSpecified;
        private System.ComponentModel.Container components;
        /// <summary>
        /// Region of the parent form given to the notes label and notes box, stored by DataArea.
        /// </summary>
        private Rectangle mDataArea;

        /// <summary>
        /// The title of this step.
        /// </summary>
        public override string Step
        {
            get { return this.lblSetup.Text; }
            set { this.lblSetup.Text = value; }
        }

        /// <summary>
        /// Order matters, because the GridType property maps list indexes 0 to 3 onto grid types by
        /// position, so reordering these entries means changing both switches there. This
        /// initializer runs before the constructor body, so the array is filled by the time
        /// ShowGridTypes uses it.
        /// </summary>
        private string[] mGridTypes = new string[]{ 
                Strings.CalibGridCheckerboardWith(), 
                Strings.CalibGridCheckerboardNo(), 
                Strings.CalibGridDotsWith(), 
                Strings.CalibGridDotsNo()};

        /// <summary>
        /// PlaceControls must follow InitializeComponent because it reads the sizes and positions
        /// that the resources set. Filling the list selects no item, so GridType reads as its
        /// default until something sets it.
        /// </summary>
        public CalibrateGridSetupControl()
        {
            InitializeComponent();
            PlaceControls();
            mBlockEvents = false;
            ShowGridTypes(mGridTypes);
        }

        /// <summary>
        /// Indicates where, on the parent form, this control will be displayed.
        /// </summary>
        public Rectangle DataArea
        {
            get
            {
                return mDataArea;
            }
            set
            {
                // Puts the notes label 10 pixels in from the area's top-left corner, then fills
                // the space below the label with the notes box, leaving 10-pixel gaps.
                mDataArea = value;

                this.lblNotes.Top = mDataArea.Top + 10;
                this.lblNotes.Left = mDataArea.Left + 10;
                int noteLeft = this.lblNotes.Left;
                int noteTop = this.lblNotes.Top + this.lblNotes.Height + 10;
                // Width runs from the box's left edge to 10 pixels short of the area's right edge, so
                // an area at left 100 and 400 wide puts the box at left 110 and gives a width of 380.
                int noteWidth = mDataArea.Left + mDataArea.Width - noteLeft - 10;
                // For example, an area at top 50 and 300 high with a 13-pixel label puts the label
                // at 60 and the box at 83, giving a height of 50 + 300 - 83 - 10 = 257.
                int noteHeight = mDataArea.Top + mDataArea.Height - noteTop - 10;
                this.txtNotes.Bounds = new Rectangle(noteLeft, noteTop, noteWidth, noteHeight);
            }
        }
        /// <summary>
        /// Called when this control can be released
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
          // Only an explicit Dispose drops the controller and the designer container, while
          // finalization goes straight to the base class.
          if (disposing)
          {
            mController = null;

            if (components != null)
            {
              components.Dispose();
            }
          }
            base.Dispose(disposing);
        }
        //######################################################################################
        #region Private Methods and Data
        private void PlaceControls()
        {
            // Controls only go below the title
            int widest = 0;
            // Stacks the four labels in one column at x 8, each 10 pixels below the one above,
            // while widest collects the largest right edge. With a title bottom of 20 and 13-pixel
            // labels, the tops fall at 30, 53, 76 and 99.
            this.lblSetup.Location = new Point(4, 4);
            
            this.lblGridType.Location = new Point(8, this.lblSetup.Bottom + 10);
            if (this.lblGridType.Right > widest)
                widest = this.lblGridType.Right;
            this.lblGridSpacing.Location = new Point(8, this.lblGridType.Bottom + 10);
            if (this.lblGridSpacing.Right > widest)
                widest = this.lblGridSpacing.Right;
            this.lblGridUnits.Location = new Point(8, this.lblGridSpacing.Bottom + 10);
            if (this.lblGridUnits.Right > widest)
                widest = this.lblGridUnits.Right;
            this.lblNumberOfPoses.Location = new Point(8, this.lblGridUnits.Bottom + 10);
            if (this.lblNumberOfPoses.Right > widest)
                widest = this.lblNumberOfPoses.Right;

            // Grid
            AlignControls(this.lblGridType, this.cboGridType, widest);
            // Each label and its input are passed to the inherited AlignControls together with the
            // same widest right edge.
            AlignControls(this.lblGridSpacing, this.numGridSpacing, widest);
            AlignControls(this.lblGridUnits, this.cboGridUnits, widest);
            AlignControls(this.lblNumberOfPoses, this.numNumberOfPoses, widest);
            // The pose group and print button are placed from the inputs' final positions, so
            // these lines must come after the AlignControls calls.
            this.grpPoseLocations.Top = this.numNumberOfPoses.Bottom + 10;
            this.grpPoseLocations.Left = this.lblNumberOfPoses.Left;
            this.btnPrintGrid.Left = this.cboGridUnits.Right + 20;
            this.btnPrintGrid.Top = this.cboGridUnits.Top;
        }

        /// <summary>
        /// Replaces the grid-type items and resizes the combo to fit the new strings, and clearing
        /// the items drops any previous selection.
        /// </summary>
        private void ShowGridTypes(string[] types)
        {
            this.cboGridType.Items.Clear();
            this.cboGridType.Items.AddRange(types);
            SizeComboWidth(this.cboGridType, types);
        }

        /// <summary>
        /// Creates the controls, applies localized layout from resources and wires each handler. It
        /// starts with the Automatic option and all three movement boxes checked.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalibrateGridSetupControl));
            this.cboGridUnits = new System.Windows.Forms.ComboBox();
            this.numNumberOfPoses = new System.Windows.Forms.NumericUpDown();
            this.numGridSpacing = new System.Windows.Forms.NumericUpDown();
            this.btnPrintGrid = new System.Windows.Forms.Button();
            this.lblNumberOfPoses = new System.Windows.Forms.Label();
            this.lblGridUnits = new System.Windows.Forms.Label();
            this.lblGridSpacing = new System.Windows.Forms.Label();
            this.lblSetup = new System.Windows.Forms.Label();
            this.cboGridType = new System.Windows.Forms.ComboBox();
            this.lblGridType = new System.Windows.Forms.Label();
            this.lblNotes = new System.Windows.Forms.Label();
            this.grpPoseLocations = new System.Windows.Forms.GroupBox();
            this.chkRotation = new System.Windows.Forms.CheckBox();
            this.chkUpAndDown = new System.Windows.Forms.CheckBox();
            this.chkSideToSide = new System.Windows.Forms.CheckBox();
            this.optPoseLocationsUserSpecified = new System.Windows.Forms.RadioButton();
            this.optPoseLocationsAutomatic = new System.Windows.Forms.RadioButton();
            this.txtNotes = new System.Windows.Forms.RichTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.numNumberOfPoses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGridSpacing)).BeginInit();
            this.grpPoseLocations.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboGridUnits
            // 
            this.cboGridUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboGridUnits, "cboGridUnits");
            this.cboGridUnits.Name = "cboGridUnits";
            this.cboGridUnits.SelectedIndexChanged += new System.EventHandler(this.cboGridUnits_SelectedIndexChanged);
            // 
            // numNumberOfPoses
            // 
            resources.ApplyResources(this.numNumberOfPoses, "numNumberOfPoses");
            this.numNumberOfPoses.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numNumberOfPoses.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numNumberOfPoses.Name = "numNumberOfPoses";
            this.numNumberOfPoses.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numNumberOfPoses.ValueChanged += new System.EventHandler(this.numNumberOfPoses_ValueChanged);
            this.numNumberOfPoses.Leave += new System.EventHandler(this.NumericUpDown_Leave);
            // 
            // numGridSpacing
            // 
            this.numGridSpacing.DecimalPlaces = 4;
            resources.ApplyResources(this.numGridSpacing, "numGridSpacing");
            this.numGridSpacing.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numGridSpacing.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.numGridSpacing.Name = "numGridSpacing";
            this.numGridSpacing.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numGridSpacing.ValueChanged += new System.EventHandler(this.numGridSpacing_ValueChanged);
            this.numGridSpacing.Leave += new System.EventHandler(this.NumericUpDown_Leave);
            // 
            // btnPrintGrid
            // 
            resources.ApplyResources(this.btnPrintGrid, "btnPrintGrid");
            this.btnPrintGrid.Name = "btnPrintGrid";
            this.btnPrintGrid.Click += new System.EventHandler(this.btnPrintGrid_Click);
            // 
            // lblNumberOfPoses
            // 
            resources.ApplyResources(this.lblNumberOfPoses, "lblNumberOfPoses");
            this.lblNumberOfPoses.Name = "lblNumberOfPoses";
            // 
            // lblGridUnits
            // 
            resources.ApplyResources(this.lblGridUnits, "lblGridUnits");
            this.lblGridUnits.Name = "lblGridUnits";
            // 
            // lblGridSpacing
            // 
            resources.ApplyResources(this.lblGridSpacing, "lblGridSpacing");
            this.lblGridSpacing.Name = "lblGridSpacing";
            // 
            // lblSetup
            // 
            resources.ApplyResources(this.lblSetup, "lblSetup");
            this.lblSetup.Name = "lblSetup";
            // 
            // cboGridType
            // 
            this.cboGridType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboGridType, "cboGridType");
            this.cboGridType.Name = "cboGridType";
            this.cboGridType.SelectedIndexChanged += new System.EventHandler(this.cboGridType_SelectedIndexChanged);
            // 
            // lblGridType
            // 
            resources.ApplyResources(this.lblGridType, "lblGridType");
            this.lblGridType.Name = "lblGridType";
            // 
            // lblNotes
            // 
            resources.ApplyResources(this.lblNotes, "lblNotes");
            this.lblNotes.Name = "lblNotes";
            // 
            // grpPoseLocations
            // 
            this.grpPoseLocations.Controls.Add(this.chkRotation);
            this.grpPoseLocations.Controls.Add(this.chkUpAndDown);
            this.grpPoseLocations.Controls.Add(this.chkSideToSide);
            this.grpPoseLocations.Controls.Add(this.optPoseLocationsUserSpecified);
            this.grpPoseLocations.Controls.Add(this.optPoseLocationsAutomatic);
            resources.ApplyResources(this.grpPoseLocations, "grpPoseLocations");
            this.grpPoseLocations.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpPoseLocations.Name = "grpPoseLocations";
            this.grpPoseLocations.TabStop = false;
            // 
            // chkRotation
            // 
            this.chkRotation.Checked = true;
            this.chkRotation.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chkRotation, "chkRotation");
            this.chkRotation.Name = "chkRotation";
            this.chkRotation.CheckedChanged += new System.EventHandler(this.Motion_CheckedChanged);
            // 
            // chkUpAndDown
            // 
            this.chkUpAndDown.Checked = true;
            this.chkUpAndDown.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chkUpAndDown, "chkUpAndDown");
            this.chkUpAndDown.Name = "chkUpAndDown";
            this.chkUpAndDown.CheckedChanged += new System.EventHandler(this.Motion_CheckedChanged);
            // 
            // chkSideToSide
            // 
            this.chkSideToSide.Checked = true;
            this.chkSideToSide.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chkSideToSide, "chkSideToSide");
            this.chkSideToSide.Name = "chkSideToSide";
            this.chkSideToSide.CheckedChanged += new System.EventHandler(this.Motion_CheckedChanged);
            // 
            // optPoseLocationsUserSpecified
            // 
            resources.ApplyResources(this.optPoseLocationsUserSpecified, "optPoseLocationsUserSpecified");
            this.optPoseLocationsUserSpecified.Name = "optPoseLocationsUserSpecified";
            // 
            // optPoseLocationsAutomatic
            // 
            this.optPoseLocationsAutomatic.Checked = true;
            resources.ApplyResources(this.optPoseLocationsAutomatic, "optPoseLocationsAutomatic");
            this.optPoseLocationsAutomatic.Name = "optPoseLocationsAutomatic";
            this.optPoseLocationsAutomatic.TabStop = true;
            this.optPoseLocationsAutomatic.CheckedChanged += new System.EventHandler(this.optPoseLocationsAutomatic_CheckedChanged);
            // 
            // txtNotes
            // 
            this.txtNotes.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.txtNotes, "txtNotes");
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.TabStop = false;
            this.txtNotes.Text = "";
            this.txtNotes.TextChanged += new System.EventHandler(this.txtNotes_TextChanged);
            // 
            // CalibrateGridSetupControl
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.txtNotes);
            this.Controls.Add(this.grpPoseLocations);
            this.Controls.Add(this.lblNotes);
            this.Controls.Add(this.cboGridType);
            this.Controls.Add(this.lblGridType);
            this.Controls.Add(this.cboGridUnits);
            this.Controls.Add(this.numNumberOfPoses);
            this.Controls.Add(this.numGridSpacing);
            this.Controls.Add(this.btnPrintGrid);
            this.Controls.Add(this.lblNumberOfPoses);
            this.Controls.Add(this.lblGridUnits);
            this.Controls.Add(this.lblGridSpacing);
            this.Controls.Add(this.lblSetup);
            this.Name = "CalibrateGridSetupControl";
            resources.ApplyResources(this, "$this");
            this.SizeChanged += new System.EventHandler(this.CalibrateGridSetupControl_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.numNumberOfPoses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGridSpacing)).EndInit();
            this.grpPoseLocations.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #region ICalibrateGridSetupView Members

        /// <summary>
        /// Must be called before any user event arrives, since each handler calls the controller
        /// directly.
        /// </summary>
        void ICalibrateGridSetupView.Initialize(ICalibrateGridSetupController controller)
        {
            mController = controller;
        }

        /// <summary>
        /// Replaces the unit choices. GridUnitIndex is an index into this list, so the list must be
        /// filled before an index is set.
        /// </summary>
        void ICalibrateGridSetupView.ShowUnits(string[] units)
        {
            this.cboGridUnits.Items.Clear();
            this.cboGridUnits.Items.AddRange(units);
            SizeComboWidth(this.cboGridUnits, units);
        }
        /// <summary>
        /// Converted between the box's decimal and a double, and setting a value outside the box's
        /// Minimum to Maximum range makes NumericUpDown throw.
        /// </summary>
        double ICalibrateGridSetupView.GridSpacing
        {
            get { return Convert.ToDouble(this.numGridSpacing.Value); }
            set
            {
                mBlockEvents = true;
                this.numGridSpacing.Value = Convert.ToDecimal(value);
                mBlockEvents = false;
            }
        }

        bool ICalibrateGridSetupView.GridSpacingEnabled
        {
            get { return this.numGridSpacing.Enabled; }
            set
            {
                mBlockEvents = true;
                this.numGridSpacing.Enabled = value;
                mBlockEvents = false;
            }
        }

        bool ICalibrateGridSetupView.GridUnitsEnabled
        {
            get { return this.cboGridUnits.Enabled; }
            set
            {
                mBlockEvents = true;
                this.cboGridUnits.Enabled = value;
                mBlockEvents = false;
            }
        }

        /// <summary>
        /// Setting -1 clears the selection, and any other index must lie within the items added by
        /// ShowUnits.
        /// </summary>
        int ICalibrateGridSetupView.GridUnitIndex
        {
            get { return this.cboGridUnits.SelectedIndex; }
            set
            {
                mBlockEvents = true;
                this.cboGridUnits.SelectedIndex = value;
                mBlockEvents = false;
            }
        }

        SolmetorCalibrateGridType ICalibrateGridSetupView.GridType
        {
            // Index 0 and no selection (-1) both read as CheckerboardWithTransitionLocator.
            get {
                switch (this.cboGridType.SelectedIndex)
                {
                    case 1:
                        return SolmetorCalibrateGridType.Checkerboard;
                    case 2:
                        return SolmetorCalibrateGridType.DotsWithCenterLocator;
                    case 3:
                        return SolmetorCalibrateGridType.Dots;
                    case 0:
                    default:
                        return SolmetorCalibrateGridType.CheckerboardWithTransitionLocator;
                }
            }
            // Unlike most setters here, this one leaves mBlockEvents false, so a change of index
            // raises GridTypeChanged on the controller.
            set
            {
                SolmetorCalibrateGridType type = value;
                switch (type)
                {
                    case SolmetorCalibrateGridType.Checkerboard:
                        this.cboGridType.SelectedIndex = 1;
                        break;
                    case SolmetorCalibrateGridType.DotsWithCenterLocator:
                        this.cboGridType.SelectedIndex = 2;
                        break;
                    case SolmetorCalibrateGridType.Dots:
                        this.cboGridType.SelectedIndex = 3;
                        break;
                    case SolmetorCalibrateGridType.CheckerboardWithTransitionLocator:
                    default:
                        this.cboGridType.SelectedIndex = 0;
                        break;
                }
            }
        }

        /// <summary>
        /// Writes must fall within the box's range of 1 to 30, or NumericUpDown throws.
        /// </summary>
        int ICalibrateGridSetupView.NumberOfPoses
        {
            get { return Convert.ToInt32(this.numNumberOfPoses.Value); }
            set
            {
                mBlockEvents = true;
                this.numNumberOfPoses.Value = (decimal)Convert.ToInt32(value);
                mBlockEvents = false;
            }
        }

        bool ICalibrateGridSetupView.MovementEnabled
        {
            get { return this.grpPoseLocations.Enabled; }
            // Enabling or disabling the group applies to both radio buttons and all three movement
            // boxes inside it.
            set { this.grpPoseLocations.Enabled = value; }
        }
        bool ICalibrateGridSetupView.PoseLocationAutomatic
        {
            get { return this.optPoseLocationsAutomatic.Checked;}
            set
            {
                // Sets both radio buttons explicitly and calls EnableCheckBoxes itself, because
                // the blocked CheckedChanged handler would otherwise skip refreshing the movement
                // boxes.
                mBlockEvents = true;
                this.optPoseLocationsAutomatic.Checked = value;
                this.optPoseLocationsUserSpecified.Checked = !value;
                EnableCheckBoxes();
                mBlockEvents = false;
            }
        }
        void ICalibrateGridSetupView.Paint()
        {
            // no extra to paint
        }
        /// <summary>
        /// The movement boxes can be used only in user-specified mode. Their checked states are
        /// kept either way, so PoseLocationMovementFlags still reports them in automatic mode.
        /// </summary>
        private void EnableCheckBoxes()
        {
            this.chkSideToSide.Enabled = this.optPoseLocationsUserSpecified.Checked;
            this.chkUpAndDown.Enabled = this.optPoseLocationsUserSpecified.Checked;
            this.chkRotation.Enabled = this.optPoseLocationsUserSpecified.Checked;
        }

        SolmetorPoseLocationMovementFlags ICalibrateGridSetupView.PoseLocationMovementFlags
        {
            get
            {
                // Builds the result by OR-ing one flag per checked box, so side-to-side and
                // rotation checked gives SideToSide | Rotation, and none checked gives 0.
                SolmetorPoseLocationMovementFlags flags = 0;
                if (this.chkSideToSide.Checked)
                    flags |= SolmetorPoseLocationMovementFlags.SideToSide;
                if (this.chkUpAndDown.Checked)
                    flags |= SolmetorPoseLocationMovementFlags.UpAndDown;
                if (this.chkRotation.Checked)
                    flags |= SolmetorPoseLocationMovementFlags.Rotation;
                return flags;
            }

            set
            {
                mBlockEvents = true;
                // Each box follows its own bit, and bits other than these three are ignored.
                this.chkSideToSide.Checked = ((value & SolmetorPoseLocationMovementFlags.SideToSide) != 0) ;
                this.chkUpAndDown.Checked = ((value & SolmetorPoseLocationMovementFlags.UpAndDown) != 0);
                this.chkRotation.Checked = ((value & SolmetorPoseLocationMovementFlags.Rotation) != 0);
                mBlockEvents = false;
            }
        }
        string ICalibrateGridSetupView.Notes
        {
            // Notes travel as RTF markup, not plain text.
            get { return this.txtNotes.Rtf; }
            set
            {
                mBlockEvents = true;
                this.txtNotes.Rtf = value;
                mBlockEvents = false;
            }
        }
        #endregion
        #region Events sent from View
        /// <summary>
        /// Carries no value, because the new spacing is available through GridSpacing. The handlers
        /// below follow the same pattern for their own properties.
        /// </summary>
        private void numGridSpacing_ValueChanged(object sender, EventArgs e)
        {
            if (!mBlockEvents)
            {
                this.mController.GridSpacingChanged();
            }
        }

        private void cboGridUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!mBlockEvents)
            {
                this.mController.GridUnitIndexChanged();
            }
        }

        private void numNumberOfPoses_ValueChanged(object sender, EventArgs e)
        {
            if (!mBlockEvents)
            {
                this.mController.NumberOfPosesChanged();
            }
        }

        private void cboGridType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!mBlockEvents)
            {
                this.mController.GridTypeChanged();
            }
        }

        private void btnPrintGrid_Click(object sender, EventArgs e)
        {
            // Not gated by mBlockEvents, since no setter here raises a click.
            this.mController.PrintGrid();
        }
        /// <summary>
        /// Wired only to the Automatic button. Because both radio buttons sit in the same group
        /// box, choosing the user-specified option unchecks Automatic and raises this handler too.
        /// </summary>
        private void optPoseLocationsAutomatic_CheckedChanged(object sender, EventArgs e)
        {
            if (!mBlockEvents)
            {
                EnableCheckBoxes();
                this.mController.PoseLocationModeChanged();
            }
        }
        /// <summary>
        /// All three movement boxes send the same mode-changed notification, and which ones are set
        /// is available through PoseLocationMovementFlags.
        /// </summary>
        private void Motion_CheckedChanged(object sender, EventArgs e)
        {
            if (!mBlockEvents)
            {
                this.mController.PoseLocationModeChanged();
            }
        }
        private void txtNotes_TextChanged(object sender, EventArgs e)
        {
            if (!mBlockEvents)
            {
                this.mController.NotesChanged();
            }
        }

        #endregion

        private void NumericUpDown_Leave(object sender, EventArgs e)
        {
            decimal val = ((NumericUpDown)sender).Value;

        }

        private void CalibrateGridSetupControl_SizeChanged(object sender, EventArgs e)
        {
            // Forwarded on every resize, with no mBlockEvents check.
            this.mController.SizeChanged();
        }
    }
}
