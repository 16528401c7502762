/*
 * Edits the emulated camera type for each of four camera slots and applies the result only when
 * the dialog closes with OK. The constructor takes settings from the parent controller or creates
 * new ones, pads the camera list to four entries, binds each drop-down to the controller's camera
 * options, and runs a first validation. Each later drop-down change writes its value into the
 * matching settings entry and validates again. DisplayValidationResults marks drop-downs by key
 * and enables OK according to the controller's CanApply.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI;
using ErrorProvider = Cognex.InSight.Controls.UI.ErrorProvider;
using Cognex.Explorer.InSight;
using Cognex.Explorer.InSight.Internal;

namespace Cognex.InSight.ExplorerPlugin
{
    public class OptionsEmulatorSettingsDialog : Dialog, IOptionsEmulatorSettingsView
    {
        private const int MaxCameras = 4;
        private readonly OptionsEmulatorSettingsController mController;
        private readonly DropDownList[] mCameraControls;

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private DropDownList cboCamera3;
        private DropDownList cboCamera1;
        private DropDownList cboCamera0;
        private DropDownList cboCamera2;
        private ErrorProvider errorProvider;
        private OkayCancelPanel pnlOkCancel;

        public OptionsEmulatorSettingsDialog(OptionsEmulationController parentController)
        {
            InitializeComponent();
            mController = new OptionsEmulatorSettingsController(this);

            // Uses the result of the parent's Copy() only when the parent's settings are
            // VisionControllerEmulatorSettings; otherwise the dialog starts from new default
            // settings.
            if (parentController.EmulatorSettings != null && (parentController.EmulatorSettings as VisionControllerEmulatorSettings) != null)
            {
                mController.Settings = parentController.EmulatorSettings.Copy() as VisionControllerEmulatorSettings;
            }
            else
            {
                mController.Settings = new VisionControllerEmulatorSettings();
            }

            if (mController.Settings.CameraSelections == null)
            {
                mController.Settings.CameraSelections = new List<VisionControllerEmulatorSettings.CameraSelection>();
            }

            //Put in place holders (select none) for cameras not supported by the base vision controller
            while (mController.Settings.CameraSelections.Count < MaxCameras)
            {
                // Each placeholder takes the current count as its Sequence, so a list holding two
                // entries gains entries with Sequence 2 and 3. This assumes existing entries
                // already use sequences 0 to Count-1.
                mController.Settings.CameraSelections.Add(new VisionControllerEmulatorSettings.CameraSelection(mController.Settings)
                   {
                       Sequence = mController.Settings.CameraSelections.Count,
                       Camera = EmulatorVisionControllerCameraType.NoSelection
                   });
            }

            // Array position matches each control's Tag and the Sequence it edits, so index 2 is
            // cboCamera2, tagged "2".
            mCameraControls = new[] {cboCamera0, cboCamera1, cboCamera2, cboCamera3};

            for (int i = 0; i < mCameraControls.Count(); i++)
            {
                mCameraControls[i].DataSource = mController.CameraOptions;
                mCameraControls[i].DisplayMember = "Value";
                mCameraControls[i].ValueMember = "Key";
                // The enum's integer value is used as a list index, so CameraOptions must be
                // ordered by the enum's numeric values. If no entry has Sequence i, First throws.
                mCameraControls[i].SelectedIndex = (int)mController.Settings.CameraSelections.First(p => p.Sequence == i).Camera;
                // The handler is attached after the initial selection is set, so loading stored
                // values does not write back or revalidate.
                mCameraControls[i].SelectedIndexChanged += Camera_SelectedIndexChanged;
            }

            mController.ValidateCameraConfiguration();
        }

        public VisionControllerEmulatorSettings EmulatorSettings
        {
            get { return mController.Settings; }
        }

        public void DisplayValidationResults(Dictionary<int, string> errors)
        {
            errorProvider.Clear();

            foreach (var err in errors)
            {
                // Error keys index mCameraControls directly, so they must lie between 0 and 3.
                errorProvider.SetError(mCameraControls[err.Key], err.Value);
            }

            pnlOkCancel.OkayEnabled = mController.CanApply;
        }

        private void Camera_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            var cb = sender as DropDownList;
            if (cb != null)
            {
                int cameraPosition;
                // The Tag string set in InitializeComponent ties the drop-down to a camera
                // Sequence. If it does not parse, the settings stay unchanged, but validation
                // still runs.
                if (Int32.TryParse(cb.Tag.ToString(), out cameraPosition))
                {
                    // SelectedValue comes from the options' Key member and is cast straight to the
                    // camera enum.
                    mController.Settings.CameraSelections.First(p => p.Sequence == cameraPosition).Camera = (EmulatorVisionControllerCameraType)cb.SelectedValue;
                }
                mController.ValidateCameraConfiguration();
            }
        }

        private void OptionsEmulatorSettingsDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                mController.Apply();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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
            cboCamera1.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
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
            cboCamera0.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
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
            cboCamera2.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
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
            cboCamera3.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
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
    }
}
