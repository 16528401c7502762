/*
 * A user control that lets the user pick a calibration method from a dropdown and hosts that
 * method's edit control in a side panel. Assigning EZSystem fills the dropdown from the system's
 * calibration managers and subscribes to job and display events. Setting Active to true syncs the
 * dropdown to the system's current method and adds its editor. A user selection swaps the editor
 * through SetCalibrationMethod. A static flag optionally locks the dropdown behind a delete button
 * once a method other than "None" is set.
 */
namespace Cognex.InSight.EZBuilderView.ContextPane
{
    using Cognex.InSight.Controls.Display.EZBuilder;
    using Cognex.InSight.Controls.UI.Behavior;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Cognex.InSight.EZBuilderView.CalibrationMethods;
    using Cognex.InSight.Controls.Display;
    using Cognex.InSight.Controls.UI;
    using Panel = System.Windows.Forms.Panel;
    using Cognex.InSight.EZBuilderView.Resources;
    public class CalibrationMethodControl : UserControl, IHaveLayoutConstraints
    {
        private bool disposed;
        /// <summary>
        /// Shared by every instance; when false, HandleDisplayDeleteCalibration does nothing, so
        /// the dropdown and delete button keep whatever state they already have.
        /// </summary>
        public static bool DisplayDeleteCalibration = false;
        private EasyBuilderSystem mEasyBuilderSystem;
        private SolmetorInSightDisplay mDisplay;
        private bool mActive;
        /// <summary>
        /// Set only while Active pushes the current method into the dropdown, so the selection
        /// handler does not apply that method again and rebuild the editor.
        /// </summary>
        private bool mIgnoreSelectionChanged;
        private IContainer components;
        private Panel pnlMethod;
        private TableLayoutPanel tableLayoutPanel1;
        private Cognex.InSight.Controls.UI.GroupBox groupBox;
        private TableLayoutPanel tableLayoutPanel2;
        private Cognex.InSight.Controls.UI.Label lblType;
        private DropDownList cboType;
        private Cognex.InSight.Controls.UI.Button btnDeleteCalibration;
        public CalibrationMethodControl()
        {
            this.InitializeComponent();
            this.InitializeDropDown();
        }
        /// <summary>
        /// Adds three resource strings as placeholder entries and hooks the selection handler;
        /// UpdateAvailableMethods clears these entries as soon as EZSystem is assigned.
        /// </summary>
        private void InitializeDropDown()
        {
            this.cboType.Items.Add(Cognex.InSight.EZBuilderView.Resources.EZBuilderView.CalibrationTypePixel);
            this.cboType.Items.Add(Cognex.InSight.EZBuilderView.Resources.EZBuilderView.CalibrationTypeScale);
            this.cboType.Items.Add(Cognex.InSight.EZBuilderView.Resources.EZBuilderView.CalibrationTypeGrid);
            this.cboType.SelectedIndexChanged += cboType_SelectedIndexChanged;
        }

        /// <summary>
        /// Setting EZSystem to null goes through its setter, which unsubscribes from the system and
        /// display events and clears the dropdown. The finalizer path passes false and skips all of
        /// this managed cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    this.EZSystem = null;
                    if (this.components != null)
                    {
                        this.components.Dispose();
                    }
                }
                this.disposed = true;
                GC.SuppressFinalize(this);
            }
            base.Dispose(disposing);
        }

        ~CalibrationMethodControl()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Selecting index 0 picks the first listed manager; when this changes the selection, the
        /// handler applies that manager as the calibration method before the delete-button state is
        /// refreshed.
        /// </summary>
        private void btnDeleteCalibration_Click(object sender, EventArgs e)
        {
            this.cboType.SelectedIndex = 0;
            this.HandleDisplayDeleteCalibration();
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EasyBuilderSystem EZSystem
        {
            get
            {
                return this.mEasyBuilderSystem;
            }
            // The old system is unhooked and the display detached before the swap, so a replaced
            // system no longer raises events into this control. The dropdown is refilled from the
            // new value, and a null value leaves it empty.
            set
            {
                if (this.mEasyBuilderSystem != null)
                {
                    this.mEasyBuilderSystem.EasyBuilderJobChanged -= this.mEasyBuilderSystem_EasyBuilderJobChanged;
                    this.Display = null;
                }
                this.mEasyBuilderSystem = value;
                this.UpdateAvailableMethods();
                if (this.mEasyBuilderSystem != null)
                {
                    this.mEasyBuilderSystem.EasyBuilderJobChanged += this.mEasyBuilderSystem_EasyBuilderJobChanged;
                    this.Display = this.mEasyBuilderSystem.Display;
                }
            }
        }

        private SolmetorInSightDisplay Display
        {
            get
            {
                return this.mDisplay;
            }
            // Moves the StateChanged subscription from the old display to the new one, so only the
            // current display drives the group box.
            set
            {
                if (this.mDisplay != null)
                {
                    this.mDisplay.StateChanged -= this.mDisplay_StateChanged;
                }
                this.mDisplay = value;
                if (this.mDisplay != null)
                {
                    this.mDisplay.StateChanged += this.mDisplay_StateChanged;
                }
            }
        }

        private void mDisplay_StateChanged(object sender, EventArgs e)
        {
            // The method group box stays usable only while the display reports OnLine; every other
            // state disables it.
            this.groupBox.Enabled = this.Display.State == SolmetorDisplayState.OnLine;
        }

        /// <summary>
        /// Toggling Active off and on removes the old editor and rebuilds it for the new job's
        /// calibration method, but only if the control is already active.
        /// </summary>
        private void mEasyBuilderSystem_EasyBuilderJobChanged(object sender, EventArgs e)
        {
            if (this.Active)
            {
                this.Active = false;
                this.Active = true;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Active
        {
            get
            {
                return this.mActive;
            }
            // Precondition: EZSystem must be set before Active becomes true, because the system is
            // dereferenced without a null check. mActive is stored first so that the editor added
            // below receives Active = true.
            set
            {
                this.mActive = value;
                if (this.mActive)
                {
                    this.UpdateAvailableMethods();
                    EasyBuilderCalibrationMgr mgr = null;
                    if (this.mEasyBuilderSystem.CalibrationMethod != null)
                    {
                        this.AddCalibrationControl();
                        // Matches by BrowseName rather than by reference. Entries that are not
                        // managers cast to null and are skipped.
                        for (int i = 0; i < this.cboType.Items.Count; i++)
                        {
                            EasyBuilderCalibrationMgr item = this.cboType.Items[i].Value as EasyBuilderCalibrationMgr;
                            if ((item != null) && item.BrowseName.Equals(this.mEasyBuilderSystem.CalibrationMethod.BrowseName))
                            {
                                mgr = item;
                                break;
                            }
                        }
                    }
                    // If no manager matches, or there is no current method, the dropdown keeps its
                    // refreshed state and the delete-button logic is not rerun here.
                    if (mgr != null)
                    {
                        try
                        {
                            this.mIgnoreSelectionChanged = true;
                            this.cboType.SelectedValue = mgr;
                        }
                        finally
                        {
                            this.mIgnoreSelectionChanged = false;
                        }
                        this.HandleDisplayDeleteCalibration();
                    }
                }
                else
                {
                    this.RemoveCalibrationControl();
                }
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Dirty
        {
            // Reports false when no editor is hosted; otherwise delegates to the hosted editor.
            // The setter silently does nothing without one.
            get
            {
                bool flag = false;
                ICalibrationMethodControl calibrationControl = this.CalibrationControl;
                if (calibrationControl != null)
                {
                    flag = calibrationControl.Dirty;
                }
                return flag;
            }
            set
            {
                ICalibrationMethodControl calibrationControl = this.CalibrationControl;
                if (calibrationControl != null)
                {
                    calibrationControl.Dirty = value;
                }
            }
        }

        private ICalibrationMethodControl CalibrationControl
        {
            // Relies on the hosted editor being the panel's only child, since
            // AddCalibrationControl is the only code that adds to pnlMethod.
            get
            {
                ICalibrationMethodControl control = null;
                if (this.pnlMethod.Controls.Count > 0)
                {
                    control = this.pnlMethod.Controls[0] as ICalibrationMethodControl;
                }
                return control;
            }
        }

        public bool CalibrationTypeEnabled
        {
            get
            {
                return this.cboType.Enabled;
            }
            // Also mirrors the value onto the acquisition controls of a SetUpImageControl, but
            // only when that control is this control's grandparent.
            set
            {
                this.cboType.Enabled = value;
                if (this.Parent != null)
                {
                    SetUpImageControl parent = this.Parent.Parent as SetUpImageControl;
                    if (parent != null)
                    {
                        parent.AcquisitionControlsEnabled = value;
                    }
                }
            }
        }

        private static bool IsLiteUIOnly(EasyBuilderCalibrationMgr mgr)
        {
            return mgr is FOVCalibrationMgr;
        }

        /// <summary>
        /// Selection events are suspended while the list is cleared and refilled so that no
        /// intermediate selection reaches SetCalibrationMethod. FOV managers are left out of the
        /// list.
        /// </summary>
        private void UpdateAvailableMethods()
        {
            cboType.SuspendSelectionEvents = true; 
            try
            {
                this.cboType.Items.Clear();
                if (this.mEasyBuilderSystem != null)
                {
                    this.cboType.AddRange(from i in this.mEasyBuilderSystem.CalibrationMgrs
                                          where !IsLiteUIOnly(i)
                                          select i);
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                cboType.SuspendSelectionEvents = false;
            }
            this.HandleDisplayDeleteCalibration();
        }

        /// <summary>
        /// A user pick tears down the current editor, makes the picked manager the system's method,
        /// and then hosts whatever editor that method provides.
        /// </summary>
        private void cboType_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            // Selection changes made while syncing the dropdown to the current calibration method are ignored.
            if (this.mIgnoreSelectionChanged)
            {
                return;
            }
            EasyBuilderCalibrationMgr selectedValue = this.cboType.SelectedValue as EasyBuilderCalibrationMgr;
            if ((selectedValue != null) && (this.mEasyBuilderSystem != null))
            {
                this.RemoveCalibrationControl();
                this.mEasyBuilderSystem.SetCalibrationMethod(selectedValue);
                if (this.mEasyBuilderSystem.CalibrationMethod != null)
                {
                    this.AddCalibrationControl();
                }
                this.HandleDisplayDeleteCalibration();
            }
        }

        private void HandleDisplayDeleteCalibration()
        {
            if (DisplayDeleteCalibration && this.mEasyBuilderSystem != null)
            {
                // A set method other than "None" locks the dropdown and shows the delete button.
                // Otherwise the dropdown is unlocked and the button is only disabled, not hidden.
                if (this.mEasyBuilderSystem.CalibrationMethod != null && this.mEasyBuilderSystem.CalibrationMethod.BrowseName != "None")
                {
                    this.cboType.Enabled = false;
                    this.btnDeleteCalibration.Enabled = true;
                    this.btnDeleteCalibration.Visible = true;
                    Refresh();
                }
                else
                {
                    this.cboType.Enabled = true;
                    this.btnDeleteCalibration.Enabled = false;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// An editor is hosted only when the method returns exactly one edit control; zero or
        /// several leave the panel empty. Editors that implement ISetupImageAccessControl get a
        /// back reference to this control.
        /// </summary>
        private void AddCalibrationControl()
        {
            List<Control> controls = this.mEasyBuilderSystem.CalibrationMethod.GetEditControls();
            if (controls.Count == 1)
            {
                ISetupImageAccessControl control = controls[0] as ISetupImageAccessControl;
                if (control != null)
                {
                    control.CalibrationMethodControl = this;
                }
                this.AddCalibrationControl(controls[0]);
            }
        }

        /// <summary>
        /// The editor inherits this control's Active state and fills the panel.
        /// RemoveCalibrationControl later finds it by that Fill docking.
        /// </summary>
        private void AddCalibrationControl(Control ctl)
        {
            ICalibrationMethodControl control = ctl as ICalibrationMethodControl;
            if (control != null)
            {
                control.Active = this.Active;
            }
            ctl.Dock = DockStyle.Fill;
            this.pnlMethod.Controls.Add(ctl);
        }

        /// <summary>
        /// The editor is deactivated before it is removed and is disposed afterwards. Only the
        /// first Fill-docked child is handled.
        /// </summary>
        private void RemoveCalibrationControl()
        {
            Control ctl = null;
            foreach (Control control2 in this.pnlMethod.Controls)
            {
                if (control2.Dock == DockStyle.Fill)
                {
                    ctl = control2;
                    break;
                }
            }
            if (ctl != null)
            {
                ICalibrationMethodControl control3 = ctl as ICalibrationMethodControl;
                if (control3 != null)
                {
                    control3.Active = false;
                }
                this.pnlMethod.Controls.Remove(ctl);
                ctl.Dispose();
            }
        }

        /// <summary>
        /// Asks the hosting layout to autosize buttons such as the delete button.
        /// </summary>
        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            return new LayoutConstraints { ButtonsShouldAutosize = true };
        }

        /// <summary>
        /// Places the method group box, which holds the label, dropdown and delete button, in
        /// column 0 and the editor panel in column 1 of the outer table. It also wires the delete
        /// button's click handler.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CalibrationMethodControl));
            this.pnlMethod = new Panel();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.groupBox = new Cognex.InSight.Controls.UI.GroupBox();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.lblType = new Cognex.InSight.Controls.UI.Label();
            this.cboType = new DropDownList();
            this.btnDeleteCalibration = new Cognex.InSight.Controls.UI.Button();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)this.groupBox).BeginInit();
            this.groupBox.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((ISupportInitialize)this.lblType).BeginInit();
            ((ISupportInitialize)this.cboType).BeginInit();
            ((ISupportInitialize)this.btnDeleteCalibration).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this.pnlMethod, "pnlMethod");
            this.pnlMethod.Name = "pnlMethod";
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.groupBox, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlMethod, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.groupBox.AccessibleRole = AccessibleRole.Grouping;
            this.groupBox.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.groupBox, "groupBox");
            this.groupBox.Name = "groupBox";
            this.groupBox.TabStop = false;
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.lblType, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.cboType, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.btnDeleteCalibration, 0, 2);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            resources.ApplyResources(this.lblType, "lblType");
            this.lblType.BackColor = Color.Transparent;
            this.lblType.Name = "lblType";
            resources.ApplyResources(this.cboType, "cboType");
            this.cboType.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboType.Name = "cboType";
            this.cboType.RootElement.MinSize = new Size(60, 20);
            this.cboType.SelectedTextValue = null;
            this.cboType.SuspendSelectionEvents = false;
            resources.ApplyResources(this.btnDeleteCalibration, "btnDeleteCalibration");
            this.btnDeleteCalibration.Name = "btnDeleteCalibration";
            this.btnDeleteCalibration.RootElement.MinSize = new Size(74, 24);
            this.btnDeleteCalibration.Click += new EventHandler(this.btnDeleteCalibration_Click);
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "CalibrationMethodControl";
            this.tableLayoutPanel1.ResumeLayout(false);
            ((ISupportInitialize)this.groupBox).EndInit();
            this.groupBox.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((ISupportInitialize)this.lblType).EndInit();
            ((ISupportInitialize)this.cboType).EndInit();
            ((ISupportInitialize)this.btnDeleteCalibration).EndInit();
            this.ResumeLayout(false);
        }

    }
}
