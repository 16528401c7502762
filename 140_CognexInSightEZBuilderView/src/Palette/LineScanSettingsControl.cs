/*
 * A form control that shows line-scan diagnostics (encoder count, line count, overlap and overrun
 * counts, steps and frames per second) and offers a reset button. It is the ILineScanView of a
 * LegacyLineScanSettingsController created in the constructor: the controller pushes readings in
 * through UpdateDiagnostics and receives reset clicks. Assigning EZSystem subscribes to that
 * system's InSightChanged event and passes its current InSight to the controller, which also sets
 * whether reset is enabled and refreshes permissions. The overlap and overrun boxes turn red while
 * their counts are rising and go back to colours captured at construction. Dispose clears EZSystem
 * before disposing the controller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Internal;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;
using Telerik.WinControls.UI;

namespace Cognex.InSight.EZBuilderView.Palette
{
    /// <summary>
    /// this class is used to control lineScan setting
    /// </summary>
    public class LineScanSettingsControl
        : UserControl, ILineScanView,
        IFenvavelPermissionBased, IHaveLayoutConstraints
    {
        #region Private Filields

        /// <summary>
        /// Only assigned through EZSystem, so the event subscription always matches the system held
        /// here.
        /// </summary>
        private EasyBuilderSystem mEasyBuilderSystem;
        private LegacyLineScanSettingsController _controller;
        /// <summary>
        /// Captured from tbOverlapCount once it exists and used by SetToIncreasing to restore both
        /// the overlap and overrun boxes.
        /// </summary>
        private readonly Color _defaultBackColor;
        private readonly int _defaultNumberOfColors;
        #endregion

        #region Internal Constructors

        internal LineScanSettingsControl()
        {
            // Must come first: reading tbOverlapCount below needs the designer-created controls.
            InitializeComponent();

            // The controller gets this control as its view; it exists before EZSystem can be set,
            // so the InSight setter finds it non-null.
            _controller = new LegacyLineScanSettingsController(this);

            _defaultBackColor = tbOverlapCount.TextBoxElement.BackColor;
            _defaultNumberOfColors = tbOverlapCount.TextBoxElement.NumberOfColors;
        }

        #endregion

        #region Internal Properties

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal EasyBuilderSystem EZSystem
        {
            get
            {
                return mEasyBuilderSystem;
            }
            set
            {
                // Detach the old system first so its events no longer reach this control, and null
                // InSight so the controller drops it and reset is disabled.
                if (mEasyBuilderSystem != null)
                {
                    mEasyBuilderSystem.InSightChanged -= mEasyBuilderSystem_InSightChanged;
                    InSight = null;
                }

                mEasyBuilderSystem = value;
                if (mEasyBuilderSystem != null)
                {
                    mEasyBuilderSystem.InSightChanged += mEasyBuilderSystem_InSightChanged;
                    // Picks up the system's current InSight at once instead of waiting for the
                    // next change event.
                    UpdateInSight();
                }
            }
        }



        #endregion

        #region Private Properties

        private SolmetorInSight InSight
        {
            get
            {
                return _controller.InSight;
            }

            set
            {
                // After Dispose the controller is null; the permission update below still runs in
                // that case.
                if (_controller != null)
                {
                    _controller.InSight = value;

                    // Reset is usable only with an InSight whose state is not NotConnected; for
                    // example a null value or a NotConnected one leaves it disabled.
                    btnReset.Enabled = (value != null && value.State != SolmetorInSightState.NotConnected);
                }
                // Runs for every assignment, including null, so permissions follow each change of
                // InSight.
                this.UpdatePermissionsFromInSight(value);
            }
        }

        #endregion

        /// <summary>
        /// Counts are shown as plain decimal text, while the two rate strings are shown exactly as
        /// passed in. Only the overlap and overrun boxes get the rising-value highlight:
        /// lineOverlapIncreasing true turns tbOverlapCount red, false restores its saved colours.
        /// </summary>
        void ILineScanView.UpdateDiagnostics(long encoderCount, int lineCount, int lineOverlapCount, bool lineOverlapIncreasing, int bufferOverrunCount, bool bufferOverrunIncreasing, string stepsPerSecond, string framesPerSecond)
        {
            tbEncoderCount.Text = encoderCount.ToString();
            tbLineCount.Text = lineCount.ToString();
            tbOverlapCount.Text = lineOverlapCount.ToString();
            tbOverrunCount.Text = bufferOverrunCount.ToString();
            tbSps.Text = stepsPerSecond;
            tbFps.Text = framesPerSecond;

            SetToIncreasing(tbOverlapCount, lineOverlapIncreasing);
            SetToIncreasing(tbOverrunCount, bufferOverrunIncreasing);
        }

        void ILineScanView.SetMaxImageHeights(IEnumerable<int> heights)
        {

        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        int ILineScanView.MaxImageHeight
        {
            get
            {
                return 2048;
            }

            set
            {
            }
        }

        bool ILineScanView.EncoderSupported
        {
            get;

            set;
        }

        void ILineScanView.SetEncoderTypes(IEnumerable<SolmetorLineScanEncoderTypeDisplayItem> types)
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        SolmetorLineScanEncoderType ILineScanView.EncoderType
        {
            get
            {
                return default(SolmetorLineScanEncoderType);
            }

            set
            {
            }
        }

        void ILineScanView.SetEncoderDirections(IEnumerable<SolmetorLineScanEncoderDirectionDisplayItem> directions)
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        SolmetorLineScanEncoderDirection ILineScanView.EncoderDirection
        {
            get
            {
                return default(SolmetorLineScanEncoderDirection);
            }

            set
            {
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        bool ILineScanView.MaxImageHeightEnabled
        {
            get
            {
                return false;
            }

            set
            {
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        bool ILineScanView.EncoderTypeEnabled
        {
            get
            {
                return false;
            }

            set
            {
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        bool ILineScanView.EncoderDirectionEnabled
        {
            get
            {
                return false;
            }

            set
            {
            }
        }

        bool ILineScanView.CanEditEncoderSettings
        {
            get
            {
                return false;
            }
        }

        #region Internal Methods

        /// <summary>
        /// Only disables reset; the system subscription and the controller stay in place until
        /// EZSystem is cleared or the control is disposed.
        /// </summary>
        void ILineScanView.Close()
        {
            btnReset.Enabled = false;
        }
        #endregion

        bool ILineScanView.ShowWaitCursor
        {
            set
            {
                // Changes the cursor of this control only, not of its form.
                if (value)
                {
                    this.Cursor = Cursors.WaitCursor;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        bool ILineScanView.IsLowLightModeSupported
        {
            get { return false; }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        bool ILineScanView.IsLowLightModeEnabled
        {
            get { return false; }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        bool ILineScanView.IsLowLightMode
        {
            get { return false; }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        string ILineScanView.LowLightModeError
        {
            get { return string.Empty; }
            set { }
        }

        bool ILineScanView.Visible
        {
            get
            {
                // Resolves to the inherited Control.Visible, not to this explicit member, so it
                // does not call itself.
                return this.Visible;
            }
        }

        bool ILineScanView.AllowOK
        {
            set
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Must precede the controller's disposal: the setter detaches the event and clears
                // InSight on the controller, which the InSight setter would skip once _controller
                // is null.
                EZSystem = null;

                if (components != null)
                {
                    components.Dispose();
                }

                if (_controller != null)
                {
                    _controller.Dispose();
                    _controller = null;
                }
            }

            base.Dispose(disposing);
        }

        private void SetToIncreasing(RadTextBoxControl textBox, bool isIncreasing)
        {
            // BackColor and NumberOfColors are always changed as a pair, and the else branch
            // restores both from the values saved in the constructor.
            if (isIncreasing == true)
            {
                textBox.TextBoxElement.BackColor = Color.Red;
                textBox.TextBoxElement.NumberOfColors = 1;
            }
            else
            {
                textBox.TextBoxElement.BackColor = _defaultBackColor;
                textBox.TextBoxElement.NumberOfColors = _defaultNumberOfColors;
            }
        }

        private void UpdateInSight()
        {
            // With no system, the InSight already held is left unchanged.
            if (mEasyBuilderSystem == null)
            {
                return;
            }
            
            InSight = mEasyBuilderSystem.InSight;
        }

        private void mEasyBuilderSystem_InSightChanged(object sender, EventArgs e)
        {
            // Re-reads the system's InSight on each change, so the controller and the reset button
            // follow a new or dropped connection.
            UpdateInSight();
        }

        private void btnReset_Click(object sender, System.EventArgs e)
        {
            // The controller performs the reset; the button is enabled only while a connected
            // InSight is assigned.
            _controller.OnReset();
        }

        public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
        {
        }

        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            // Asks the host layout to autosize this control's buttons; every other constraint
            // keeps its default.
            var lc = new LayoutConstraints();
            lc.ButtonsShouldAutosize = true;
            return lc;
        }

        #pragma warning disable 1591

        private System.ComponentModel.IContainer components;
        private Cognex.InSight.Controls.UI.GroupBox gpDiagnostics;

        private Telerik.WinControls.UI.RadTextBoxControl tbSps;
        private Telerik.WinControls.UI.RadTextBoxControl tbFps;
        private Telerik.WinControls.UI.RadTextBoxControl tbOverrunCount;
        private Telerik.WinControls.UI.RadTextBoxControl tbOverlapCount;
        private Telerik.WinControls.UI.RadTextBoxControl tbLineCount;
        private Telerik.WinControls.UI.RadTextBoxControl tbEncoderCount;

        private Cognex.Controls.Label lblSps;
        private Cognex.Controls.Label lblFps;
        private Cognex.Controls.Label lblBufferOverrunCount;
        private Cognex.Controls.Label lblLineOverrunCount;
        private Cognex.Controls.Label lblLineCount;
        private Cognex.Controls.Label lblEncoderCount;
        private Cognex.InSight.Controls.UI.Button btnReset;
        private TableLayoutPanel tableLayoutPanel1;

        #pragma warning restore 1591

        /// <summary>
        /// Sets up the layout table with labels in column 0 and read-only text boxes in column 2
        /// for rows 0 to 5, plus reset in row 6, column 2. Text and sizes come from the resource
        /// file, and reset's Click is wired to btnReset_Click here.
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LineScanSettingsControl));
            this.gpDiagnostics = new Cognex.InSight.Controls.UI.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblEncoderCount = new Cognex.Controls.Label();
            this.btnReset = new Cognex.InSight.Controls.UI.Button();
            this.tbSps = new Telerik.WinControls.UI.RadTextBoxControl();
            this.lblLineCount = new Cognex.Controls.Label();
            this.tbFps = new Telerik.WinControls.UI.RadTextBoxControl();
            this.lblLineOverrunCount = new Cognex.Controls.Label();
            this.tbOverrunCount = new Telerik.WinControls.UI.RadTextBoxControl();
            this.tbEncoderCount = new Telerik.WinControls.UI.RadTextBoxControl();
            this.tbOverlapCount = new Telerik.WinControls.UI.RadTextBoxControl();
            this.lblBufferOverrunCount = new Cognex.Controls.Label();
            this.tbLineCount = new Telerik.WinControls.UI.RadTextBoxControl();
            this.lblFps = new Cognex.Controls.Label();
            this.lblSps = new Cognex.Controls.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gpDiagnostics)).BeginInit();
            this.gpDiagnostics.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnReset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbOverrunCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbEncoderCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbOverlapCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbLineCount)).BeginInit();
            this.SuspendLayout();
            // 
            // gpDiagnostics
            // 
            this.gpDiagnostics.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(this.gpDiagnostics, "gpDiagnostics");
            this.gpDiagnostics.Controls.Add(this.tableLayoutPanel1);
            this.gpDiagnostics.Name = "gpDiagnostics";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblEncoderCount, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnReset, 2, 6);
            this.tableLayoutPanel1.Controls.Add(this.tbSps, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblLineCount, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tbFps, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblLineOverrunCount, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.tbOverrunCount, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.tbEncoderCount, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.tbOverlapCount, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblBufferOverrunCount, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.tbLineCount, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblFps, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblSps, 0, 5);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lblEncoderCount
            // 
            resources.ApplyResources(this.lblEncoderCount, "lblEncoderCount");
            this.lblEncoderCount.Name = "lblEncoderCount";
            // 
            // btnReset
            // 
            this.btnReset.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnReset, "btnReset");
            this.btnReset.Name = "btnReset";
            this.btnReset.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // tbSps
            // 
            resources.ApplyResources(this.tbSps, "tbSps");
            this.tbSps.IsReadOnly = true;
            this.tbSps.Name = "tbSps";
            // 
            // lblLineCount
            // 
            resources.ApplyResources(this.lblLineCount, "lblLineCount");
            this.lblLineCount.Name = "lblLineCount";
            // 
            // tbFps
            // 
            resources.ApplyResources(this.tbFps, "tbFps");
            this.tbFps.IsReadOnly = true;
            this.tbFps.Name = "tbFps";
            // 
            // lblLineOverrunCount
            // 
            resources.ApplyResources(this.lblLineOverrunCount, "lblLineOverrunCount");
            this.lblLineOverrunCount.Name = "lblLineOverrunCount";
            // 
            // tbOverrunCount
            // 
            resources.ApplyResources(this.tbOverrunCount, "tbOverrunCount");
            this.tbOverrunCount.IsReadOnly = true;
            this.tbOverrunCount.Name = "tbOverrunCount";
            // 
            // tbEncoderCount
            // 
            resources.ApplyResources(this.tbEncoderCount, "tbEncoderCount");
            this.tbEncoderCount.IsReadOnly = true;
            this.tbEncoderCount.Name = "tbEncoderCount";
            // 
            // tbOverlapCount
            // 
            resources.ApplyResources(this.tbOverlapCount, "tbOverlapCount");
            this.tbOverlapCount.IsReadOnly = true;
            this.tbOverlapCount.Name = "tbOverlapCount";
            // 
            // lblBufferOverrunCount
            // 
            resources.ApplyResources(this.lblBufferOverrunCount, "lblBufferOverrunCount");
            this.lblBufferOverrunCount.Name = "lblBufferOverrunCount";
            // 
            // tbLineCount
            // 
            resources.ApplyResources(this.tbLineCount, "tbLineCount");
            this.tbLineCount.IsReadOnly = true;
            this.tbLineCount.Name = "tbLineCount";
            // 
            // lblFps
            // 
            resources.ApplyResources(this.lblFps, "lblFps");
            this.lblFps.Name = "lblFps";
            // 
            // lblSps
            // 
            resources.ApplyResources(this.lblSps, "lblSps");
            this.lblSps.Name = "lblSps";
            // 
            // LineScanSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gpDiagnostics);
            this.Name = "LineScanSettingsControl";
            ((System.ComponentModel.ISupportInitialize)(this.gpDiagnostics)).EndInit();
            this.gpDiagnostics.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnReset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbOverrunCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbEncoderCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbOverlapCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbLineCount)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
