using System;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.Explorer.Diagnostics;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Internal;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Implements <see cref="IActiveCellsView"/>.
    /// </summary>
    public class EasyBuilderJobSizeDialog : Dialog, IActiveCellsView, IFenvavelPermissionBased, IRequestResize
    {
        /// <summary>
        /// Initializes a new instance of the EasyBuilderJobSizeDialog class.
        /// </summary>
        public EasyBuilderJobSizeDialog()
        {
            this.InitializeComponent();
            // The controller is created before the handler is wired, so any ValueChanged raised by
            // the slider already finds a controller in place.
            this.mController = new ActiveCellsController(this);
            this.sliderActiveCells.ValueChanged += this.OnActiveCellsLimitChanged;
        }

        /// <summary>
        /// Handle  the form close event.
        /// </summary>
        /// <param name="e">The event arguments.</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Settings reach the controller only when the dialog closes with OK; Cancel or a close
            // after disconnect leaves the camera untouched.
            if (this.DialogResult == DialogResult.OK)
            {
                this.mController.OnOK();
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// Determine the percent across the display that a label needs to be centered.
        /// </summary>
        /// <param name="trackBar">The slider for the value.</param>
        /// <returns>
        /// The percent across the slider bar.
        /// </returns>
        private float Percent(System.Windows.Forms.TrackBar trackBar)
        {
            // With Min equal to Max there is no range to divide by, so the slider is shown as
            // fully allocated rather than dividing by zero.
            float percent = 1.0f;           // Should never happen.
            if (this.Min != this.Max)
            {
                var min = (float)this.Min;
                var max = (float)this.Max;
                float value = trackBar.Value;
                // For example Min 20, Max 120 and a slider value of 70 gives (70 - 20) / (100) =
                // 0.5, shown as 50%.
                percent = (value - min) / (max - min);
            }

            return percent;
        }

        /// <summary>
        /// This function updates the enabled flags of the slider control.
        /// </summary>
        private void UpdateSliderEnable()
        {
            // The floor is the larger of Min and the cells already in use, so the slider stays
            // disabled when nothing is left above what the job already occupies, even with
            // permission.
            int remainingActiveCells = this.mMax - Math.Max(this.Min, this.mInSight.Results.Cells.Count);
            this.sliderActiveCells.Enabled = remainingActiveCells > 0 && this.mHasRequiredPermissions;
        }

        /// <summary>
        /// This updates display with new value FB: 6142.
        /// </summary>
        private void UpdateLimits()
        {
            // Inconsistent limits are ignored until the other setters bring them into order, since
            // Min, Max and the limit are each set separately and each call lands here.
            if (this.mMax < this.mMin || this.mActiveCellLimit < this.mMin)
            {
                return;
            }

            // The lower bound never exceeds the current limit, so the Value assigned below always
            // falls inside Minimum..Maximum.
            int minLimit = Math.Min(this.Min, this.mActiveCellLimit);
            this.sliderActiveCells.Enabled = this.mHasRequiredPermissions;
            this.sliderActiveCells.SmallChange = 1;
            this.sliderActiveCells.TickFrequency = 1;
            this.sliderActiveCells.LargeChange = 1;

            int remainingActiveCells = this.mMax - minLimit;
            // With no room to move, the slider spans 0..limit and is pinned at the limit, so it
            // shows full and a zero tick step is never used as a divisor.
            if (remainingActiveCells == 0)
            {
                this.UpdateSliderEnable();
                this.sliderActiveCells.Minimum = 0;
                this.sliderActiveCells.Maximum = this.mActiveCellLimit;
                this.mActiveCellIncr = 0;
                this.sliderActiveCells.Value = this.mActiveCellLimit;
            }
            else
            {
                // Compute the tick frequency to have ticks at each increment without a remainder.
                this.mActiveCellIncr = remainingActiveCells / 10;           // Default.
                // The first divisor that splits the range evenly sets the tick step; e.g. a range
                // of 40 divides by 10 giving a step of 4, and a range of 18 fails 10 and 8 but
                // divides by 6 giving 3. With no even divisor the step stays at range / 10, which
                // is 0 for ranges under 10.
                int[] increments = { 10, 8, 6, 4, 5 };
                for (int i = 0; i < increments.Length; ++i)
                {
                    int incr = increments[i];
                    if (remainingActiveCells % incr == 0)
                    {
                        this.mActiveCellIncr = remainingActiveCells / incr;
                        // Pushing the index past the end stops the loop after the first match, so
                        // earlier divisors in the list take priority.
                        i = increments.Length;          // Force an end to the "loop".
                    }
                }

                // Minimum and Maximum are set before Value so the new limit is checked against the
                // new bounds rather than the old ones.
                this.sliderActiveCells.Minimum = minLimit;
                this.sliderActiveCells.Maximum = this.mMax;
                this.sliderActiveCells.Value = this.mActiveCellLimit;
                this.sliderActiveCells.TickFrequency = this.mActiveCellIncr;
            }

            this.UpdateDisplay();
        }

        /// <summary>
        /// This method updates the display.
        /// </summary>
        private void UpdateDisplay()
        {
            // A zero limit means no configuration has arrived yet, and the labels keep their
            // designer text.
            if (this.mActiveCellLimit == 0)
            {
                return;
            }

            if (this.EZSystem == null)
            {
                return;
            }

            // The slider is the source of truth here: its value is copied back into the limit,
            // which is what the OK path later applies.
            this.mActiveCellLimit = this.sliderActiveCells.Value;
            this.lblAllocationPercent.Text = string.Format("{0:0%}", this.Percent(this.sliderActiveCells));

            // The system reports job use as 0..100, so dividing by 100 gives the fraction the "0%"
            // format expects; e.g. 35 becomes 0.35, showing 65% available.
            float percentUsedJob = this.EZSystem.CalculatePercentageOfJobInUse(this.mActiveCellLimit) / 100F;
            float percentAvailalbe = 1 - percentUsedJob;
            this.lblAvailablePercent.Text = string.Format("{0:0%}", percentAvailalbe);
        }

        /// <summary>
        /// Process the active cells limit changing by updating the display.
        /// </summary>
        /// <param name="sender">Unused.</param>
        /// <param name="e">Unused.</param>
        private void OnActiveCellsLimitChanged(object sender, EventArgs e)
        {
            this.UpdateDisplay();
        }

        /// <summary>
        /// Function to close dialog if camera goes out.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event parameters.</param>
        private void mInSight_StateChanged(object sender, SolmetorStateChangedEventArgs e)
        {
            // A lost connection closes the dialog, so no settings are written to a camera that can
            // no longer take them.
            if (e.State == SolmetorInSightState.NotConnected)
            {
                this.Close();
            }
        }

        #region IActiveCellsView Members - public properties
        /// <summary>
        /// Gets or sets the active cells limit.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ActiveCellsLimit
        {
            get
            {
                return this.mActiveCellLimit;
            }

            set
            {
                this.mActiveCellLimit = value;
                // Each setter recomputes the slider, so setting Min, Max or the limit one at a
                // time can leave early calls returning without effect until all three agree.
                this.UpdateLimits();
            }
        }

        /// <summary>
        /// Gets or sets the minimum value of the slider.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Min
        {
            get
            {
                return this.mMin;
            }

            set
            {
                this.mMin = value;
                this.UpdateLimits();
            }
        }

        /// <summary>
        /// Gets or sets the maximum value of the slider.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Max
        {
            get
            {
                return this.mMax;
            }

            set
            {
                this.mMax = value;
                this.UpdateLimits();
            }
        }

        /// <summary>
        /// Gets or sets the InSight whose active cell buffer this dialog will influence.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorInSight InSight
        {
            get
            {
                return this.mInSight;
            }

            set
            {
                if (this.mInSight != null)
                {
                    // The handler is detached from the previous camera so a disconnect there does
                    // not close this dialog after a switch.
                    this.mInSight.StateChanged -= this.mInSight_StateChanged;
                }

                this.mInSight = value;
                // The controller gets the camera before the settings query, so the Settings
                // assigned below refer to this camera.
                this.mController.InSight = this.mInSight;

                if (this.mInSight != null)
                {
                    this.Text = string.Format("{0} - {1}", this.mInSight.Sensor.HostName, InSightDisplay.JobSizeDisplayTitle);
                    this.mInSight.StateChanged += this.mInSight_StateChanged;

                    try
                    {
                        EvMessageHandler messageHandler = this.mInSight.GetInternalIsp().EvMessageHandler;
                        // The current limit is read straight from the camera; handing it to the
                        // controller is expected to feed the limit and range back through this
                        // view.
                        string settings = messageHandler.SendEvCommandAndGetResponse("GetSystemConfig(\"ActiveCellLimit\")");
                        this.mController.Settings = settings;
                    }
                    catch (SolmetorNetworkException)
                    {
                        // Network failures are rethrown unchanged to the caller, leaving the
                        // handler attached and permissions not yet updated.
                        throw;
                    }

                    // Permissions are read last so the enable state applies to a slider that
                    // already has its range.
                    this.UpdatePermissionsFromInSight(this.mInSight);
                }
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="EasyBuilderSystem"/> which retains the values of the currently pending gauge.s
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EasyBuilderSystem EZSystem
        {
            get
            {
                return this.mController.EZSystem;
            }

            set
            {
                this.mController.EZSystem = value;

                // Only a non-null system refreshes the labels; UpdateDisplay also returns early on
                // null.
                if (value != null)
                {
                    this.UpdateDisplay();
                }
            }
        }

        /// <summary>
        /// Gets the error messages for reporting implementation errors.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ActiveCellsLimitError
        {
            get
            {
                return InSightDisplay.ErrorOccurredJobSize;
            }
        }
        #endregion
        #region IFenvavelPermissionBased Members

        /// <summary>
        /// Set up permissions from the camera.
        /// </summary>
        /// <param name="inSightUser">User object from camera.</param>
        /// <param name="explorerUser">User object from explorer.</param>
        public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
        {
            // Only modify rights on "IS.CFG" allow moving the slider or pressing OK; the Explorer
            // user is not consulted.
            this.mHasRequiredPermissions = inSightUser.HasModifyPermission("IS.CFG");
            this.UpdateSliderEnable();
            this.pnlOkCancel.OkEnabled = this.mHasRequiredPermissions;
        }

        #endregion
        #region IRequestResize Members
        /// <summary>
        /// Get the resize request for this dialog.
        /// </summary>
        /// <returns>The resize request.</returns>
        ResizeRequest IRequestResize.GetResizeRequest()
        {
            // Require resize to allow the dialog to grow to display the FB-6143/6146 message.
            return ResizeRequest.RequestWidthChange(this.pnlCurrentJobSize, false);
        }
        #endregion
        /// <summary>
        /// If the dispose flag is set, then dispose our components.
        /// </summary>
        /// <param name="disposing">If set, our caller is disposing us.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            if (disposing && this.mInSight != null)
            {
                this.mInSight.StateChanged -= this.mInSight_StateChanged;
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Initializes the components in the form.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EasyBuilderJobSizeDialog));
            this.lblMax = new System.Windows.Forms.Label();
            this.lblMin = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.sliderActiveCells = new System.Windows.Forms.TrackBar();
            this.lblAllocationPercent = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblAvailibilityDescription = new System.Windows.Forms.Label();
            this.lblAvailablePercent = new System.Windows.Forms.Label();
            this.pnlOkCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            this.pnlCurrentJobSize = new System.Windows.Forms.TableLayoutPanel();
            this.lblAvailableUnits = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sliderActiveCells)).BeginInit();
            this.pnlCurrentJobSize.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMax
            // 
            resources.ApplyResources(this.lblMax, "lblMax");
            this.lblMax.Name = "lblMax";
            // 
            // lblMin
            // 
            resources.ApplyResources(this.lblMin, "lblMin");
            this.lblMin.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblMin.Name = "lblMin";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblMax, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.sliderActiveCells, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblMin, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblAllocationPercent, 3, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // sliderActiveCells
            // 
            resources.ApplyResources(this.sliderActiveCells, "sliderActiveCells");
            this.tableLayoutPanel1.SetColumnSpan(this.sliderActiveCells, 3);
            this.sliderActiveCells.Name = "sliderActiveCells";
            // 
            // lblAllocationPercent
            // 
            resources.ApplyResources(this.lblAllocationPercent, "lblAllocationPercent");
            this.tableLayoutPanel1.SetRowSpan(this.lblAllocationPercent, 2);
            this.lblAllocationPercent.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblAllocationPercent.Name = "lblAllocationPercent";
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // lblAvailibilityDescription
            // 
            resources.ApplyResources(this.lblAvailibilityDescription, "lblAvailibilityDescription");
            this.lblAvailibilityDescription.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblAvailibilityDescription.Name = "lblAvailibilityDescription";
            // 
            // lblAvailablePercent
            // 
            resources.ApplyResources(this.lblAvailablePercent, "lblAvailablePercent");
            this.lblAvailablePercent.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblAvailablePercent.Name = "lblAvailablePercent";
            // 
            // pnlOkCancel
            // 
            resources.ApplyResources(this.pnlOkCancel, "pnlOkCancel");
            this.pnlOkCancel.Name = "pnlOkCancel";
            this.pnlOkCancel.OkayErrorProviderMessage = "";
            this.pnlOkCancel.OkayWarningProviderMessage = "";
            this.pnlOkCancel.OkErrorProviderMessage = "";
            // 
            // pnlCurrentJobSize
            // 
            resources.ApplyResources(this.pnlCurrentJobSize, "pnlCurrentJobSize");
            this.pnlCurrentJobSize.Controls.Add(this.lblAvailablePercent, 1, 0);
            this.pnlCurrentJobSize.Controls.Add(this.lblAvailibilityDescription, 0, 0);
            this.pnlCurrentJobSize.Controls.Add(this.lblAvailableUnits, 2, 0);
            this.pnlCurrentJobSize.Name = "pnlCurrentJobSize";
            // 
            // lblAvailableUnits
            // 
            resources.ApplyResources(this.lblAvailableUnits, "lblAvailableUnits");
            this.lblAvailableUnits.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblAvailableUnits.Name = "lblAvailableUnits";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.pnlOkCancel, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.pnlCurrentJobSize, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.lblDescription, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // EasyBuilderJobSizeDialog
            // 
            this.AutoResizeIfChildRequests = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EasyBuilderJobSizeDialog";
            this.RootElement.AccessibleDescription = resources.GetString("EasyBuilderJobSizeDialog.RootElement.AccessibleDescription");
            this.RootElement.AccessibleName = resources.GetString("EasyBuilderJobSizeDialog.RootElement.AccessibleName");
            this.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("EasyBuilderJobSizeDialog.RootElement.Alignment")));
            this.RootElement.AngleTransform = ((float)(resources.GetObject("EasyBuilderJobSizeDialog.RootElement.AngleTransform")));
            this.RootElement.ApplyShapeToControl = true;
            this.RootElement.FlipText = ((bool)(resources.GetObject("EasyBuilderJobSizeDialog.RootElement.FlipText")));
            this.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("EasyBuilderJobSizeDialog.RootElement.Margin")));
            this.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("EasyBuilderJobSizeDialog.RootElement.Padding")));
            this.RootElement.Text = resources.GetString("EasyBuilderJobSizeDialog.RootElement.Text");
            this.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("EasyBuilderJobSizeDialog.RootElement.TextOrientation")));
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sliderActiveCells)).EndInit();
            this.pnlCurrentJobSize.ResumeLayout(false);
            this.pnlCurrentJobSize.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The controller which applies the active cells settings.
        /// </summary>
        private readonly IActiveCellsController mController;

        /// <summary>
        /// The InSight whose active cell buffer this dialog influences.
        /// </summary>
        private SolmetorInSight mInSight;

        /// <summary>
        /// The current active cells limit.
        /// </summary>
        private int mActiveCellLimit;

        /// <summary>
        /// The minimum value of the slider.
        /// </summary>
        private int mMin;

        /// <summary>
        /// The maximum value of the slider.
        /// </summary>
        private int mMax;

        /// <summary>
        /// The tick increment of the slider.
        /// </summary>
        private int mActiveCellIncr;

        /// <summary>
        /// Whether the user may modify the configuration.
        /// </summary>
        private bool mHasRequiredPermissions;

        /// <summary>
        /// The title label at the top of the dialog.
        /// </summary>
        private System.Windows.Forms.Label lblMax;

        /// <summary>
        /// This label displays the dynamic portion of the maximum selectable number of active cells.
        /// </summary>
        private System.Windows.Forms.Label lblMin;

        /// <summary>
        /// Frame to group the slider along with its label and min/max guides.
        /// </summary>
        private System.Windows.Forms.Panel panel1;

        /// <summary>
        /// This label displays the percentage of free active cells that the slider is set to.
        /// </summary>
        private System.Windows.Forms.Label lblAllocationPercent;

        /// <summary>
        /// Slider to set the active cells limit.
        /// </summary>
        private System.Windows.Forms.TrackBar sliderActiveCells;

        /// <summary>
        /// Label to display error messages to point out in-line not set errors.
        /// </summary>
        private System.Windows.Forms.Label lblDescription;

        /// <summary>
        /// OKAY and CANCEL buttons for the dialog.
        /// </summary>
        private UI.OkayCancelPanel pnlOkCancel;

        private System.Windows.Forms.TableLayoutPanel pnlCurrentJobSize;
        private System.Windows.Forms.Label lblAvailableUnits;
        private System.Windows.Forms.Label lblAvailibilityDescription;
        private System.Windows.Forms.Label lblAvailablePercent;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;

        /// <summary>
        /// The primary container for added controls.
        /// </summary>
        private IContainer components;
    }
}
