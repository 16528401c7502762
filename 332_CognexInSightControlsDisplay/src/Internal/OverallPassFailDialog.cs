/*
 * Backs a settings dialog by pairing its controls with an OverallPassFailController that holds the
 * state and logic. The constructor builds the controls, fills the three status drop-downs, and
 * then passes itself to the controller as the view. Events from the check box, the cell button and
 * the drop-downs go straight to controller handlers. The controller in turn drives the form
 * through the explicit IOverallPassFailView members. Assigning InSight lets the controller
 * initialize the GUI before permissions are applied, and closing hands DialogResult to the
 * controller.
 */
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Internal
{
    public partial class OverallPassFailDialog : Dialog, IOverallPassFailView, IFenvavelPermissionBased, IHaveLayoutConstraints
    {
        /// <summary>
        /// Created once in the constructor and never replaced; every property and event on the form
        /// delegates to it.
        /// </summary>
        private readonly OverallPassFailController mController;

        #region Constructors
        public OverallPassFailDialog()
        {
            InitializeComponent();
            // InitializeDropDowns needs the controls created by InitializeComponent, and the
            // controller is built last so it gets a view whose drop-downs already hold their
            // items.
            InitializeDropDowns();
            mController = new OverallPassFailController(this);
        }

        /// <summary>
        /// All three lists get the same four entries in the same order, so an index means the same
        /// status in each: 0 None, 1 Pass, 2 Fail, 3 Warning. The handlers attached here are the
        /// same ones the SelectedIndex setters below detach and reattach.
        /// </summary>
        private void InitializeDropDowns()
        {
            cboWatchCellStatusNegativeValue.Items.Add(InSightDisplay.None);
            cboWatchCellStatusNegativeValue.Items.Add(InSightDisplay.Pass);
            cboWatchCellStatusNegativeValue.Items.Add(InSightDisplay.Fail);
            cboWatchCellStatusNegativeValue.Items.Add(InSightDisplay.Warning);
            cboWatchCellStatusNegativeValue.SelectedIndexChanged += cboWatchCellStatusNegativeValue_SelectedIndexChanged;

            cboWatchCellStatusPositiveValue.Items.Add(InSightDisplay.None);
            cboWatchCellStatusPositiveValue.Items.Add(InSightDisplay.Pass);
            cboWatchCellStatusPositiveValue.Items.Add(InSightDisplay.Fail);
            cboWatchCellStatusPositiveValue.Items.Add(InSightDisplay.Warning);
            cboWatchCellStatusPositiveValue.SelectedIndexChanged += cboWatchCellStatusPositiveValue_SelectedIndexChanged;

            cboWatchCellStatusZeroValue.Items.Add(InSightDisplay.None);
            cboWatchCellStatusZeroValue.Items.Add(InSightDisplay.Pass);
            cboWatchCellStatusZeroValue.Items.Add(InSightDisplay.Fail);
            cboWatchCellStatusZeroValue.Items.Add(InSightDisplay.Warning);
            cboWatchCellStatusZeroValue.SelectedIndexChanged += cboWatchCellStatusZeroValue_SelectedIndexChanged;
        }

        /// <summary>
        /// Prefixes the title with the sensor name unless it is empty; "Cam1" turns a title T into
        /// "Cam1 - T", while "" leaves T unchanged. A null name throws at Equals.
        /// </summary>
        public OverallPassFailDialog(string sensorName)
            : this()
        {
            var prefix = "";
            if (!sensorName.Equals(""))
                prefix = sensorName + " - ";

            Text = prefix + Text;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // The controller sees the button result before base.OnClosing raises Closing, and it
            // is called whether or not a Closing handler then sets e.Cancel.
            mController.OnClosing(DialogResult);
            base.OnClosing(e);
        }

        /// <summary>
        /// Pass-through property; the controller holds the value, as it does for
        /// DisplayCurrentCellLocation.
        /// </summary>
        public SolmetorInSightDisplay Display
        {
            get { return mController.Display; }
            set { mController.Display = value; }
        }

        public Cognex.InSight.SolmetorInSight InSight
        {
            get { return mController.InSight; }
            set
            {
                // The GUI is initialized only for a non-null connection, and it is initialized
                // before permissions are applied, so the permission step acts on the enabled
                // states the controller has just set. UpdatePermissionsFromInSight runs for null
                // values too.
                mController.InSight = value;
                if (mController.InSight != null)
                    mController.InitializeGui();
                this.UpdatePermissionsFromInSight(value);
            }
        }

        public SolmetorCellLocation DisplayCurrentCellLocation
        {
            get { return mController.DisplayCurrentCellLocation; }
            set { mController.DisplayCurrentCellLocation = value; }
        }

        #endregion

        #region GuI Helpers/Listeners

        /// <summary>
        /// The event handlers forward without arguments; the controller reads the current values
        /// back through the view properties.
        /// </summary>
        private void chkUseOverallPassFailCell_CheckedChanged(object sender, EventArgs e)
        {
            mController.OnUseOverallPassFailCellCheckedChanged();
        }

        private void btnSelectCell_Click(object sender, EventArgs e)
        {
            mController.OnSelectCell();
        }

        private void cboWatchCellStatusNegativeValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            mController.OnWatchCellStatusNegativeValueChanged();
        }

        private void cboWatchCellStatusZeroValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            mController.OnWatchCellStatusZeroValueChanged();
        }

        private void cboWatchCellStatusPositiveValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            mController.OnWatchCellStatusPositiveValueChanged();
        }

        #endregion

        /// <summary>
        /// Shows the dialog's help topic when the user asks for help, for example with F1.
        /// </summary>
        private void OverallPassFailDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            SolmetorHelpProvider.ShowHelp(hlpevent, InSightDisplay.OverallPassFailDialogHelpTopic);
        }

        #region IOverallPassFailView Members

        /// <summary>
        /// These members are implemented explicitly, so they are reachable only through an
        /// IOverallPassFailView reference such as the controller's, not through the form type.
        /// </summary>
        bool IOverallPassFailView.SelectCellEnabled
        {
            get { return btnSelectCell.Enabled; }
            set { btnSelectCell.Enabled = value; }
        }

        bool IOverallPassFailView.NegativeValueEnabled
        {
            get { return cboWatchCellStatusNegativeValue.Enabled; }
            set { cboWatchCellStatusNegativeValue.Enabled = value; }
        }

        bool IOverallPassFailView.PositiveValueEnabled
        {
            get { return cboWatchCellStatusPositiveValue.Enabled; }
            set { cboWatchCellStatusPositiveValue.Enabled = value; }
        }

        bool IOverallPassFailView.ZeroValueEnabled
        {
            get { return cboWatchCellStatusZeroValue.Enabled; }
            set { cboWatchCellStatusZeroValue.Enabled = value; }
        }

        bool IOverallPassFailView.CellValueEqualZeroEnabled
        {
            get { return lblCellValueEqualZero.Enabled; }
            set { lblCellValueEqualZero.Enabled = value; }
        }

        bool IOverallPassFailView.CellValueNegativeEnabled
        {
            get { return lblCellValueNegative.Enabled; }
            set { lblCellValueNegative.Enabled = value; }
        }

        bool IOverallPassFailView.CellValuePositiveEnabled
        {
            get { return lblCellValuePositive.Enabled; }
            set { lblCellValuePositive.Enabled = value; }
        }

        bool IOverallPassFailView.StatusEnabled
        {
            get { return lblStatus.Enabled; }
            set { lblStatus.Enabled = value; }
        }

        bool IOverallPassFailView.OverallPassFailCellEnabled
        {
            get { return lblOverallPassFailCell.Enabled; }
            set { lblOverallPassFailCell.Enabled = value; }
        }

        bool IOverallPassFailView.CellInUseEnabled
        {
            get { return lblCellInUse.Enabled; }
            set { lblCellInUse.Enabled = value; }
        }

        bool IOverallPassFailView.UseOverallPassFailCellChecked
        {
            get { return chkUseOverallPassFailCell.Checked; }
            set { chkUseOverallPassFailCell.Checked = value; }
        }

        bool IOverallPassFailView.UseOverallPassFailCellEnabled
        {
            get { return chkUseOverallPassFailCell.Enabled; }
            set { chkUseOverallPassFailCell.Enabled = value; }
        }

        string IOverallPassFailView.CellInUseText
        {
            get { return lblCellInUse.Text; }
            set { lblCellInUse.Text = value; }
        }

        /// <summary>
        /// Uses the same index order as InitializeDropDowns (0 None to 3 Warning).
        /// </summary>
        int IOverallPassFailView.NegativeValueSelectedIndex
        {
            get { return cboWatchCellStatusNegativeValue.SelectedIndex; }
            set
            {
                // The handler is detached during the assignment so that a selection set by the
                // controller is not reported back to it as a user change, which would loop. It is
                // reattached afterwards.
                cboWatchCellStatusNegativeValue.SelectedIndexChanged -= cboWatchCellStatusNegativeValue_SelectedIndexChanged;
                cboWatchCellStatusNegativeValue.SelectedIndex = value;
                cboWatchCellStatusNegativeValue.SelectedIndexChanged += cboWatchCellStatusNegativeValue_SelectedIndexChanged;
            }
        }

        int IOverallPassFailView.ZeroValueSelectedIndex
        {
            get { return cboWatchCellStatusZeroValue.SelectedIndex; }
            set
            {
                // Same detach, set and reattach pattern as the negative-value setter, for the zero
                // drop-down.
                cboWatchCellStatusZeroValue.SelectedIndexChanged -= cboWatchCellStatusZeroValue_SelectedIndexChanged;
                cboWatchCellStatusZeroValue.SelectedIndex = value;
                cboWatchCellStatusZeroValue.SelectedIndexChanged += cboWatchCellStatusZeroValue_SelectedIndexChanged;
            }
        }

        int IOverallPassFailView.PositiveValueSelectedIndex
        {
            get { return cboWatchCellStatusPositiveValue.SelectedIndex; }
            set
            {
                // Same detach, set and reattach pattern, for the positive drop-down.
                cboWatchCellStatusPositiveValue.SelectedIndexChanged -= cboWatchCellStatusPositiveValue_SelectedIndexChanged;
                cboWatchCellStatusPositiveValue.SelectedIndex = value;
                cboWatchCellStatusPositiveValue.SelectedIndexChanged += cboWatchCellStatusPositiveValue_SelectedIndexChanged;
            }
        }

        #endregion

        /// <summary>
        /// Edit rights come only from inSightUser's "IS.EDITJOB" modify permission. The group box
        /// and the OK button follow that permission directly.
        /// </summary>
        public void UpdatePermissions(ISolmetorConnectedUser inSightUser,
            ISolmetorConnectedUser explorerUser)
        {
            var modifyEnabled = inSightUser.HasModifyPermission("IS.EDITJOB");
            grpPassFailSettings.Enabled = modifyEnabled;
            pnlOkayCancel.OkEnabled = modifyEnabled;
            // The &= can only turn the check box off. For example, if it was enabled and
            // permission is false, the result is false. If permission is true, whatever state the
            // controller set is kept, so a disabled box is never re-enabled here.
            chkUseOverallPassFailCell.Enabled &= modifyEnabled;
        }

        #region IHaveLayoutConstraints Members

        /// <summary>
        /// Returns a new constraints object on each call with only ButtonsShouldAutosize set; all
        /// other settings keep the defaults of LayoutConstraints.
        /// </summary>
        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            var constraints = new LayoutConstraints();
            constraints.ButtonsShouldAutosize = true;

            return constraints;
        }

        #endregion
    }
}
