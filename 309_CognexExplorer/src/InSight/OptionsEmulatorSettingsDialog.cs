/*
 * Edits vision controller emulator settings through four drop-down lists, one per camera position.
 * The constructor takes the parent's settings (or fresh defaults), pads the camera selection list
 * to four entries and binds each drop-down list to the entry whose Sequence equals its position.
 * Each change writes the chosen camera type back into that entry and revalidates through the
 * controller. DisplayValidationResults marks the failing drop-down lists and sets whether OK is
 * enabled. Closing with an OK result calls the controller's Apply.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.Common;
using Cognex.InSight;
using Cognex.InSight.Controls.UI;
using ErrorProvider = Cognex.InSight.Controls.UI.ErrorProvider;
using Cognex.InSight.Explorer.Resources;
using Telerik.WinControls.UI;

namespace Cognex.Explorer.InSight
{
    /// <summary>
    /// Presents the user interface of the emulator settings for a Vision Controller tool.
    /// </summary>
    public class OptionsEmulatorSettingsDialog : Dialog, IOptionsEmulatorSettingsView
    {
        #region Constants and Fields

        /// <summary>
        /// Maximum number of Vision Controller cameras/emulator images supported.
        /// </summary>
        private const int MaxCameras = 4;
        /// <summary>
        /// Indexed by camera position, so an index matches both an entry's Sequence and a key in
        /// the error dictionary passed to DisplayValidationResults.
        /// </summary>
        private readonly DropDownList[] mCameraControls;
        private readonly OptionsEmulatorSettingsController mController;

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private DropDownList cboCamera3;
        private DropDownList cboCamera1;
        private DropDownList cboCamera0;
        private DropDownList cboCamera2;
        private ErrorProvider errorProvider;
        private OkayCancelPanel pnlOkCancel;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="OptionsEmulatorSettingsDialog"/> class.
        /// </summary>
        /// <param name="parentController">The parent controller of this view. This controller is used to initialize the view.</param>
        public OptionsEmulatorSettingsDialog(OptionsEmulationController parentController)
        {
            InitializeComponent();

            mController = new OptionsEmulatorSettingsController(this);

            // Null settings, or settings of another type, are replaced by defaults. Otherwise the
            // dialog edits the object returned by Copy(), not the parent's instance.
            if (parentController.EmulatorSettings == null || !(parentController.EmulatorSettings is VisionControllerEmulatorSettings))
            {
                mController.Settings = new VisionControllerEmulatorSettings();
            }
            else
            {
                mController.Settings = parentController.EmulatorSettings.Copy() as VisionControllerEmulatorSettings;
            }

            if (mController.Settings.CameraSelections == null)
            {
                mController.Settings.CameraSelections = new List<VisionControllerEmulatorSettings.CameraSelection>();
            }

            // Sequence is read before Add, so it equals the new entry's index. For example, with
            // entries 0 and 1 stored, entries 2 and 3 are appended with NoSelection. Lists that
            // already hold four or more entries are left unchanged.
            while (mController.Settings.CameraSelections.Count < MaxCameras)
            {
                mController.Settings.CameraSelections.Add(new VisionControllerEmulatorSettings.CameraSelection(mController.Settings) {
                    Sequence = mController.Settings.CameraSelections.Count,
                    Camera = Explorer.InSight.Internal.EmulatorVisionControllerCameraType.NoSelection
                });
            }

            mCameraControls = new[] { cboCamera0, cboCamera1, cboCamera2, cboCamera3 };

            for (var cameraIndex = 0; cameraIndex < mCameraControls.Count(); cameraIndex++)
            {
                mCameraControls[cameraIndex].DataSource = mController.CameraOptions;
                mCameraControls[cameraIndex].DisplayMember = "Value";
                mCameraControls[cameraIndex].ValueMember = "Key";
                // First throws unless an entry with this Sequence exists. The enum's integer value
                // is used as the list index, so it relies on CameraOptions being ordered by that
                // value.
                mCameraControls[cameraIndex].SelectedIndex = (int)mController.Settings.CameraSelections
                    .First(p => p.Sequence == cameraIndex).Camera;
                // The handler is attached only after the initial SelectedIndex is set, so binding
                // neither writes back nor validates per control. A single validation follows the
                // loop instead.
                mCameraControls[cameraIndex].SelectedIndexChanged += Camera_SelectedIndexChanged;
            }

            mController.ValidateCameraConfiguration();
        }

        /// <summary>
        /// Releases the components of the dialog.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region IOptionsEmulatorSettingsView Members

        /// <summary>
        /// Returns the controller's working settings, which reflect the user's edits and, after OK,
        /// the applied state.
        /// </summary>
        public VisionControllerEmulatorSettings EmulatorSettings
        {
            get
            {
                return mController.Settings;
            }
        }

        /// <summary>
        /// Given a dictionary of errors, integrates the errors with the <see cref="Dialog"/>'s error provider. Also 
        /// controls whether the OK button in the dialog is enabled.
        /// </summary>
        /// <param name="errors">A collection of id/messages to display in the <see cref="Dialog"/>s error provider.</param>
        void IOptionsEmulatorSettingsView.DisplayValidationResults(Dictionary<int, string> errors)
        {
            // Clearing first removes marks from positions that have become valid. Each key must be
            // a valid index into mCameraControls, from 0 to 3.
            errorProvider.Clear();
            foreach (var error in errors)
            {
                errorProvider.SetError(mCameraControls[error.Key], error.Value);
            }

            pnlOkCancel.OkayEnabled = mController.CanApply;
        }

        #endregion

        #region Control Events

        /// <summary>
        /// Invoked when the user updates the selected image for a position. Validates the user selection.
        /// </summary>
        private void Camera_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            var comboBox = sender as DropDownList;
            if (comboBox != null)
            {
                int cameraPosition;
                // Tag holds the position string "0" to "3" set in InitializeComponent. A
                // non-numeric tag skips the write, but validation still runs.
                if (int.TryParse(comboBox.Tag.ToString(), out cameraPosition))
                {
                    // SelectedValue is the Key member of the chosen option, cast to the camera
                    // type enum.
                    mController.Settings.CameraSelections
                        .First(p => p.Sequence == cameraPosition).Camera = (Explorer.InSight.Internal.EmulatorVisionControllerCameraType)comboBox.SelectedValue;
                }

                mController.ValidateCameraConfiguration();
            }
        }

        /// <summary>
        /// When the form is closing, applies the settings if the dialog was closed by the "OK" button.
        /// </summary>
        private void OptionsEmulatorSettingsDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an OK result applies the edits. Cancel or any other close leaves them
            // unapplied.
            if (DialogResult == DialogResult.OK)
            {
                mController.Apply();
            }
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Places the four drop-down lists in rows 0 to 3 and the OK/Cancel panel in row 4 spanning
        /// two columns. It also assigns the position Tags and attaches the FormClosing handler.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(OptionsEmulatorSettingsDialog));
            tableLayoutPanel1 = new TableLayoutPanel();
            cboCamera1 = new DropDownList();
            cboCamera0 = new DropDownList();
            cboCamera2 = new DropDownList();
            cboCamera3 = new DropDownList();
            errorProvider = new ErrorProvider(components);
            pnlOkCancel = new OkayCancelPanel();
            tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)cboCamera1).BeginInit();
            ((ISupportInitialize)cboCamera0).BeginInit();
            ((ISupportInitialize)cboCamera2).BeginInit();
            ((ISupportInitialize)cboCamera3).BeginInit();
            ((ISupportInitialize)errorProvider).BeginInit();
            ((ISupportInitialize)this).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(pnlOkCancel, 0, 4);
            tableLayoutPanel1.Controls.Add(cboCamera1, 0, 1);
            tableLayoutPanel1.Controls.Add(cboCamera0, 0, 0);
            tableLayoutPanel1.Controls.Add(cboCamera2, 0, 2);
            tableLayoutPanel1.Controls.Add(cboCamera3, 0, 3);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cboCamera1
            // 
            resources.ApplyResources(cboCamera1, "cboCamera1");
            cboCamera1.DropDownSizingMode = SizingMode.UpDownAndRightBottom;
            cboCamera1.Name = "cboCamera1";
            cboCamera1.RootElement.MinSize = new Size(60, 20);
            cboCamera1.SelectedTextValue = null;
            cboCamera1.SuspendSelectionEvents = false;
            cboCamera1.TabStop = false;
            cboCamera1.Tag = "1";
            // 
            // cboCamera0
            // 
            resources.ApplyResources(cboCamera0, "cboCamera0");
            cboCamera0.DropDownSizingMode = SizingMode.UpDownAndRightBottom;
            cboCamera0.Name = "cboCamera0";
            cboCamera0.RootElement.MinSize = new Size(60, 20);
            cboCamera0.SelectedTextValue = null;
            cboCamera0.SuspendSelectionEvents = false;
            cboCamera0.TabStop = false;
            cboCamera0.Tag = "0";
            // 
            // cboCamera2
            // 
            resources.ApplyResources(cboCamera2, "cboCamera2");
            cboCamera2.DropDownSizingMode = SizingMode.UpDownAndRightBottom;
            cboCamera2.Name = "cboCamera2";
            cboCamera2.RootElement.MinSize = new Size(60, 20);
            cboCamera2.SelectedTextValue = null;
            cboCamera2.SuspendSelectionEvents = false;
            cboCamera2.TabStop = false;
            cboCamera2.Tag = "2";
            // 
            // cboCamera3
            // 
            resources.ApplyResources(cboCamera3, "cboCamera3");
            cboCamera3.DropDownSizingMode = SizingMode.UpDownAndRightBottom;
            cboCamera3.Name = "cboCamera3";
            cboCamera3.RootElement.MinSize = new Size(60, 20);
            cboCamera3.SelectedTextValue = null;
            cboCamera3.SuspendSelectionEvents = false;
            cboCamera3.TabStop = false;
            cboCamera3.Tag = "3";
            // 
            // errorProvider
            // 
            errorProvider.ContainerControl = this;
            resources.ApplyResources(errorProvider, "errorProvider");
            // 
            // pnlOkCancel
            // 
            resources.ApplyResources(pnlOkCancel, "pnlOkCancel");
            tableLayoutPanel1.SetColumnSpan(pnlOkCancel, 2);
            pnlOkCancel.Name = "pnlOkCancel";
            pnlOkCancel.OkayErrorProviderMessage = "";
            pnlOkCancel.OkayWarningProviderMessage = "";
            pnlOkCancel.OkErrorProviderMessage = "";
            // 
            // OptionsEmulatorSettingsDialog
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "OptionsEmulatorSettingsDialog";
            RootElement.ApplyShapeToControl = true;
            ShowIcon = false;
            ShowInTaskbar = false;
            FormClosing += OptionsEmulatorSettingsDialog_FormClosing;
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)cboCamera1).EndInit();
            ((ISupportInitialize)cboCamera0).EndInit();
            ((ISupportInitialize)cboCamera2).EndInit();
            ((ISupportInitialize)cboCamera3).EndInit();
            ((ISupportInitialize)errorProvider).EndInit();
            ((ISupportInitialize)this).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
