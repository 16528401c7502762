/*
 * A WinForms user control that serves as the view for a calibration step. It exposes its
 * drop-downs, numeric dimension, check boxes, status label and graph as properties, and a
 * CalibrateController, created in the constructor with this control as its view, reads and writes
 * state through them. User events are handed to that controller. Setting EZSystem rebinds the OK
 * and Cancel buttons to the display's accept and cancel edit actions. Which panels show depends on
 * Type, Active and OkCancelVisible, and UpdateVisible recomputes this whenever one of them is set.
 */
namespace Cognex.InSight.EZBuilderView.ContextPane
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Cognex.InSight.Controls.Display.EZBuilder;
    using Cognex.InSight.Controls.UI;
    using Cognex.InSight.Controls.UI.Behavior;
    using Resources = Cognex.InSight.EZBuilderView.Resources.EZBuilderView;
    using Cognex.InSight.Controls;

    /// <summary>
    /// The enum properties Type, Shape and Units are plain casts of the drop-down SelectedIndex, so
    /// the order in which items are added decides which enum value each entry stands for.
    /// </summary>
    internal class CalibrateControl : UserControl, ICalibrateControlView, IHaveLayoutConstraints
    {
        /// <summary>
        /// Assigned last in the constructor, after every child control exists and the drop-downs
        /// are filled, and never replaced.
        /// </summary>
        readonly CalibrateController mController;
        /// <summary>
        /// Null until EZSystem is set and again after Dispose; Snippet and UpdateGraph check for
        /// null before using it.
        /// </summary>
        EasyBuilderSystem mEZSystem;
        /// <summary>
        /// Written only through the Active setter, which also refreshes visibility and tells the
        /// controller.
        /// </summary>
        bool mActive;
        /// <summary>
        /// A stored flag only; this class never reads it except through the Dirty property.
        /// </summary>
        bool mDirty;

        /// <summary>
        /// Owns the designer components, including mActionObjectList, and is disposed in
        /// Dispose(true).
        /// </summary>
        IContainer components;
        CalibrateGraphControl Graph;
        Cognex.InSight.Controls.UI.GroupBox grpOkCancel;
        TableLayoutPanel tblCalibrateControl;
        TableLayoutPanel tblInstructions;
        Cognex.InSight.Controls.UI.Label lblInstructions;
        Cognex.InSight.Controls.UI.CheckBox chkAutoExtract;
        Cognex.InSight.Controls.UI.Button btnOK;
        Cognex.InSight.Controls.UI.Button btnCancel;
        TableLayoutPanel tblCalibration;
        Cognex.InSight.Controls.UI.Label lblStatus;
        Cognex.InSight.Controls.UI.Label lblType;
        DropDownList cboType;
        Cognex.InSight.Controls.UI.Label lblShape;
        DropDownList cboShape;
        Cognex.InSight.Controls.UI.Button btnSelect;
        Cognex.InSight.Controls.UI.CheckBox chkClassic;
        Cognex.InSight.Controls.UI.Label lblUnits;
        DropDownList cboUnits;
        Cognex.InSight.Controls.UI.Label lblDimension;
        NumericEdit numDimension;
        TableLayoutPanel tblDimension;
        Cognex.InSight.Controls.UI.Label lblGridDimension;
        TableLayoutPanel tblUnits;
        Cognex.InSight.Controls.UI.Label lblGridUnits;
        Cognex.InSight.Controls.UI.Button btnCalibrate;
        TableLayoutPanel tblShapeType;
        /// <summary>
        /// Built with the components container, so it is disposed with it; holds the bindings from
        /// the display's edit actions to btnOK and btnCancel.
        /// </summary>
        SolmetorActionObjectList mActionObjectList;

        public CalibrateControl()
        {
            // Must run first: the drop-downs filled on the next line and the view passed to the
            // controller are created here.
            this.InitializeComponent();
            this.InitializeDropDownLists();
            this.mController = new CalibrateController(this);
        }

        ~CalibrateControl()
        {
            // The false argument skips the managed cleanup branch of Dispose, so bindings and
            // components are not touched from the finalizer.
            this.Dispose(false);
        }

        /// <summary>
        /// Item position is what the enum casts read, e.g. Grid is index 2 of cboType and Inches is
        /// index 3 of cboUnits.
        /// </summary>
        void InitializeDropDownLists()
        {
            // Initialize these value here so that they can be translated.
            this.cboShape.Items.Add(Resources.Circular);
            this.cboShape.Items.Add(Resources.EdgeToEdge);

            this.cboType.Items.Add(Resources.Pixel);
            this.cboType.Items.Add(Resources.Scale);
            this.cboType.Items.Add(Resources.Grid);

            this.cboUnits.Items.Add(Resources.Microns);
            this.cboUnits.Items.Add(Resources.Millimeters);
            this.cboUnits.Items.Add(Resources.Centimeters);
            this.cboUnits.Items.Add(Resources.Inches);
        }

        public void LoadSettings()
        {
            this.mController.LoadSettings();
        }

        /// <summary>
        /// Turns off every input group, the calibrate button and the graph, and clears the status
        /// text; it changes enabled state only, not visibility.
        /// </summary>
        public void DisableAll()
        {
            this.TypeEnabled = false;
            this.ShapeEnabled = false;
            this.FindPartEnabled = false;
            this.ClassicEnabled = false;
            this.UnitsEnabled = false;
            this.DimensionEnabled = false;
            this.CalibrationEnabled = false;
            this.GraphEnabled = false;
            this.StatusMessage = String.Empty;
        }

        /// <summary>
        /// Replaces the type items with the given entries in order; each entry must be a string or
        /// the foreach cast throws InvalidCastException. The new order then defines what the Type
        /// getter returns for each index.
        /// </summary>
        public void LoadCalibrationTypes(ArrayList types)
        {
            this.cboType.Items.SafeClear();
            foreach (string type in types)
            {
                this.cboType.Items.Add(type);
            }
        }

        public CalibrationSnippet Snippet
        {
            get
            {
                // Null whenever no system is attached.
                return this.mEZSystem != null ? this.mEZSystem.Calibration : null;
            }
        }

        public EasyBuilderSystem EZSystem
        {
            get
            {
                return this.mEZSystem;
            }
            set
            {
                // The old bindings are removed first so the previous system's accept and cancel
                // actions stop driving the buttons.
                if (this.mEZSystem != null)
                {
                    this.mActionObjectList.UnbindAll();
                }

                this.mEZSystem = value;
                // The controller gets the new system, or null, before any binding is made.
                this.mController.EZSystem = value;

                // Bindings are only made when a display exists; setting null, as Dispose does,
                // only unbinds.
                if ((this.mEZSystem != null) && 
                    (this.mEZSystem.Display != null))
                {
                    this.mActionObjectList.Bind(
                        this.mEZSystem.Display.Edit.AcceptChanges,
                        new UIAction(this.btnOK));
                    this.mActionObjectList.Bind(
                        this.mEZSystem.Display.Edit.CancelChanges,
                        new UIAction(this.btnCancel));
                }
            }
        }

        public bool Dirty
        {
            get 
            { 
                return this.mDirty; 
            }
            set 
            { 
                this.mDirty = value; 
            }
        }

        public bool Active
        {
            get
            {
                return this.mActive;
            }
            set
            {
                // Stored before UpdateVisible runs, because UpdateVisible reads Active to decide
                // whether the graph shows.
                this.mActive = value;
                this.UpdateVisible();
                this.mController.OnActiveChanged();
            }
        }

        public bool AutoExtract
        {
            get
            {
                return this.chkAutoExtract.Checked;
            }
            set
            {
                this.chkAutoExtract.Checked = value;
                // The controller is called here directly, so it is notified even when the value
                // does not change and the check box raises no CheckedChanged.
                this.mController.OnAutoExtractChanged();
            }
        }

        public string StatusMessage
        {
            get
            {
                return this.lblStatus.Text;
            }
            set
            {
                this.lblStatus.Text = value;
            }
        }

        public Color StatusColor
        {
            get
            {
                return this.lblStatus.ForeColor;
            }
            set
            {
                this.lblStatus.ForeColor = value;
            }
        }

        void btnCalibrate_Click(object sender, EventArgs e)
        {
            this.mController.OnCalibrate();
        }

        public CalibrationType Type 
        {
            // An empty selection (index -1) casts to a value outside the named enum members.
            get { return (CalibrationType)this.cboType.SelectedIndex; }
            set 
            {
                // Values at or past the item count are ignored, e.g. with three items a value of 3
                // leaves the selection as it was.
                if ((int)value < this.cboType.Items.Count)
                {
                    this.cboType.SelectedIndex = (int)value;
                    // Visibility is refreshed and the controller told here as well, although a
                    // changed index also reaches cboType_SelectedIndexChanged, which does both.
                    this.UpdateVisible();
                    this.mController.OnTypeChanged();
                }
            }
        }

        public CalibrationShape Shape 
        {
            get { return (CalibrationShape)this.cboShape.SelectedIndex; }
            set 
            {
                // Unlike Type, no explicit controller call is made; the controller hears of the
                // change only through cboShape_SelectedIndexChanged.
                if ((int)value < this.cboShape.Items.Count)
                {
                    this.cboShape.SelectedIndex = (int)value;
                }
            }
        }
        
        public CalibrationUnits Units 
        {
            get { return (CalibrationUnits)this.cboUnits.SelectedIndex; }
            set 
            {
                if ((int)value < this.cboUnits.Items.Count)
                {
                    this.cboUnits.SelectedIndex = (int)value;
                    // The read-only label shown in Grid mode mirrors the selected unit text.
                    this.lblGridUnits.Text = this.cboUnits.Text;
                }
            }
        }

        public double Dimension 
        {
            // The control holds a decimal, converted here to double.
            get { return Convert.ToDouble(this.numDimension.Value); }
            set 
            {
                try
                {
                    // The value is clamped into the control's range, e.g. with Maximum 10000 a
                    // value of 25000 is stored as 10000 and one below Minimum as Minimum.
                    if ((decimal)value <= this.numDimension.Maximum &&
                        (decimal)value >= this.numDimension.Minimum)
                    {
                        this.numDimension.Value = Convert.ToDecimal(value);
                    }
                    else if ((decimal)value <= this.numDimension.Minimum)
                    {
                        this.numDimension.Value = this.numDimension.Minimum; 
                    }
                    else
                    {
                        this.numDimension.Value = this.numDimension.Maximum;
                    }

                    this.lblGridDimension.Text = this.numDimension.Value.ToString();
                }
                catch
                {
                    // The decimal cast throws OverflowException for NaN, infinity or a magnitude
                    // beyond decimal's range; such values fall back to Minimum.
                    this.numDimension.Value = this.numDimension.Minimum;
                    this.lblGridDimension.Text = this.numDimension.Value.ToString();
                }          
            }
        }

        public CalibrationType CalibratedType
        {
            get { return this.Graph.Type; }
            set
            {
                // This and the other Calibrated setters write and invalidate only on an actual
                // change, so repeated updates with equal values cause no repaint.
                if (this.Graph.Type != value)
                {
                    this.Graph.Type = value;
                    this.Graph.Invalidate();
                }
            }
        }

        public CalibrationShape CalibratedShape
        {
            get { return this.Graph.Shape; }
            set
            {
                if (this.Graph.Shape != value)
                {
                    this.Graph.Shape = value;
                    this.Graph.Invalidate();
                }
            }
        }

        public string CalibratedDimension
        {
            get { return this.Graph.DimensionString; }
            set
            {
                if (this.Graph.DimensionString != value)
                {
                    this.Graph.DimensionString = value;
                    this.Graph.Invalidate();
                }
            }
        }

        public string SelectPartText
        {
            get 
            {
                return this.btnSelect.Text;
            }
            set
            {
                if (this.btnSelect.Text != value)
                {
                    this.btnSelect.Text = value;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Instructions
        {
            get
            {
                return this.lblInstructions.Text;
            }
            set
            {
                if (this.lblInstructions.Text != value)
                {
                    this.lblInstructions.Text = value;
                }
            }
        }   

        public Point CalibratedCircle
        {
            get { return this.Graph.Circle; }
            set
            {
                // Circle and Radius are set separately, each causing its own invalidate when
                // changed.
                if (this.Graph.Circle != value)
                {
                    this.Graph.Circle = value;
                    this.Graph.Invalidate();
                }
            }
        }

        public int CalibratedRadius
        {
            get { return this.Graph.Radius; }
            set
            {
                if (this.Graph.Radius != value)
                {
                    this.Graph.Radius = value;
                    this.Graph.Invalidate();
                }
            }
        }

        public Point CalibratedEdge1
        {
            get { return this.Graph.Edge1; }
            set
            {
                if (this.Graph.Edge1 != value)
                {
                    this.Graph.Edge1 = value;
                    this.Graph.Invalidate();
                }
            }
        }

        public Point CalibratedEdge2
        {
            get { return this.Graph.Edge2; }
            set
            {
                if (this.Graph.Edge2 != value)
                {
                    this.Graph.Edge2 = value;
                    this.Graph.Invalidate();
                }
            }
        }

       
        /// <summary>
        /// Provides the image set as the background image of the graph.
        /// </summary>
        public Bitmap CalibratedImage
        {
            set
            {
                // Forces the graph visible regardless of the rule in UpdateVisible, until
                // UpdateVisible next runs.
                this.Graph.Visible = true;
                this.Graph.BkgroundImage = value;
            }
        }

        /// <summary>
        /// Provides the image height of the current graph background image.
        /// </summary>
        public int ImageHeight
        {
            get
            {
                return this.Graph.ImageHeight;
            }
            set
            {
                // Width and height changes repaint the graph, which draws against the background
                // image size.
                if (this.Graph.ImageHeight != value)
                {
                    this.Graph.ImageHeight = value;
                    this.Graph.Invalidate();
                }
            }
        }

        /// <summary>
        /// Provides the image width of the current graph background image.
        /// </summary>
        public int ImageWidth
        {
            get
            {
                return this.Graph.ImageWidth;
            }
            set
            {
                if (this.Graph.ImageWidth != value)
                {
                    this.Graph.ImageWidth = value;
                    this.Graph.Invalidate();
                }
            }
        }

        public bool TypeEnabled
        {
            get { return this.cboType.Enabled; }
            set
            {
                // Label and input are enabled together; the getter reports the input only.
                this.lblType.Enabled = value;
                this.cboType.Enabled = value;
            }
        }

        public bool ShapeEnabled
        {
            get { return this.cboShape.Enabled; }
            set
            {
                this.lblShape.Enabled = value;
                this.cboShape.Enabled = value;
            }
        }

        /// <summary>
        /// A single button, with no label to keep in step.
        /// </summary>
        public bool FindPartEnabled
        {
            get { return this.btnSelect.Enabled; }
            set { this.btnSelect.Enabled = value; }
        }

        public bool ClassicEnabled
        {
            get { return this.chkClassic.Enabled; }
            set { this.chkClassic.Enabled = value; }
        }

        public bool UnitsEnabled
        {
            get { return this.cboUnits.Enabled; }
            set 
            {
                this.lblUnits.Enabled = value;
                this.cboUnits.Enabled = value;
            }
        }

        public bool DimensionEnabled
        {
            get { return this.numDimension.Enabled; }
            set 
            {
                this.lblDimension.Enabled = value;
                this.numDimension.Enabled = value;
            }
        }

        public bool CalibrationEnabled
        {
            get { return this.btnCalibrate.Enabled; }
            set { this.btnCalibrate.Enabled = value; }
        }

        public bool ClassicOrientation
        {
            get { return this.chkClassic.Checked; }
            // Changing Checked goes through chkClassic_CheckedChanged when the box raises its
            // event, which notifies the controller and updates the graph orientation.
            set { this.chkClassic.Checked = value; }
        }

        public bool GraphEnabled
        {
            get { return this.Graph.Enabled; }
            set 
            {
                // The graph is touched only on a change.
                if (this.Graph.Enabled != value)
                {
                    this.Graph.Enabled = value;
                }
            }
        }

        public bool OkCancelVisible
        {
            get { return this.grpOkCancel.Visible; }
            set 
            { 
                // UpdateVisible treats a visible OK/Cancel group as the calibration step and hides
                // the calibration inputs, so it must rerun here.
                this.grpOkCancel.Visible = value;
                this.UpdateVisible();
            }
        }

        void UpdateVisible()
        {
            // Control.Visible reads false when any parent is hidden, so this can be false while
            // the control itself is not shown.
            bool isCalibrationStep = this.OkCancelVisible;
            // Grid shows read-only labels in place of the unit and dimension inputs and hides the
            // auto-extract box and the graph.
            bool directionalUnits = (this.Type == CalibrationType.Grid);
            bool isActive = this.Active;

            this.tblCalibration.Visible = !isCalibrationStep;
            this.lblGridUnits.Visible = directionalUnits;
            this.lblGridDimension.Visible = directionalUnits;
            this.cboUnits.Visible = !directionalUnits;
            this.numDimension.Visible = !directionalUnits;
            this.chkAutoExtract.Visible = !directionalUnits;
            // Example: Type Scale, Active true, OK/Cancel hidden gives visible calibration inputs,
            // units, dimension, auto-extract and graph, with both grid labels hidden.
            this.Graph.Visible = !directionalUnits && isActive;
        }

        public void UpdateGraph()
        {
            try
            {
                // Graph type and shape are copied straight from the drop-down indexes.
                this.Graph.Type = (CalibrationType)this.cboType.SelectedIndex;
                this.Graph.Shape = (CalibrationShape)this.cboShape.SelectedIndex;

                // Image size comes from the sensor only when a system and InSight are attached;
                // otherwise the last values stay.
                if (this.mEZSystem != null && this.mEZSystem.InSight != null)
                {
                    this.Graph.ImageWidth = this.mEZSystem.InSight.Sensor.ProcessorConstants.ImageWidth;
                    this.Graph.ImageHeight = this.mEZSystem.InSight.Sensor.ProcessorConstants.ImageHeight;
                }

                this.Graph.Invalidate();
            }
            catch { }
        }

        public void LockStep()
        {
            // Does nothing unless the parent is a SetUpImageControl, which is then told the mode
            // changed to LockedStep.
            if (this.Parent is SetUpImageControl)
            {
                ((SetUpImageControl) this.Parent).FireModeChanged(EasyBuilderMode.LockedStep);
            }
        }


        public void UnlockStep()
        {
            // The counterpart of LockStep, returning the parent to Normal mode, and likewise a
            // no-op under any other parent.
            if (this.Parent is SetUpImageControl)
            {
                ((SetUpImageControl) this.Parent).FireModeChanged(EasyBuilderMode.Normal);
            }
        }

        void cboType_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            // Visibility is recomputed before the controller is told, matching the order in the
            // Type setter.
            this.UpdateVisible();
            this.mController.OnTypeChanged();
        }

        void cboShape_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            // Shape changes need no visibility update, since UpdateVisible does not depend on
            // Shape.
            this.mController.OnShapeChanged();
        }

        void cboUnits_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            // The grid units label is updated only through the Units setter, not on a user
            // selection here.
            this.mController.OnUnitChanged();
        }

        /// <summary>
        /// Raised for any value change, including those made by the Dimension setter's clamping.
        /// </summary>
        void numDimension_ValueChanged(object sender, EventArgs e)
        {
            this.mController.OnDimensionChanged();
        }

        void btnSelect_Click(object sender, EventArgs e)
        {
            // The button's caption is driven by the controller through SelectPartText.
            this.mController.OnSelectPart();
        }

        void chkAutoExtract_CheckedChanged(object sender, EventArgs e)
        {
            // Shares the controller call with the AutoExtract setter.
            this.mController.OnAutoExtractChanged();
        }

        void chkClassic_CheckedChanged(object sender, EventArgs e)
        {
            // The controller is notified before the graph takes the new orientation from the check
            // box.
            this.mController.OnClassicChanged();
            this.Graph.ClassicOrientation = this.chkClassic.Checked;
        }

        #region IHaveLayoutConstraints Members

        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            // A new object each call, asking hosts to autosize this control's buttons.
            return new LayoutConstraints { ButtonsShouldAutosize = true };
        }
        #endregion // implements IHaveLayoutConstraints

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Setting EZSystem to null unbinds the OK/Cancel actions and detaches the
                // controller from the system before the components, including the binding list,
                // are disposed.
                this.EZSystem = null;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Called on both the dispose and finalizer paths, so the finalizer does not run again
            // after an explicit Dispose.
            GC.SuppressFinalize(this);
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds the child controls, suspends layout and begins initialization on each, applies
        /// sizes and text from the resource file, places controls in the table cells, wires every
        /// event handler used above and sets numDimension's Maximum to 10000, then ends
        /// initialization and resumes layout in the reverse pattern. The drop-downs are left empty
        /// here and filled by InitializeDropDownLists.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CalibrateControl));
            this.grpOkCancel = new Cognex.InSight.Controls.UI.GroupBox();
            this.tblInstructions = new TableLayoutPanel();
            this.lblInstructions = new Cognex.InSight.Controls.UI.Label();
            this.chkAutoExtract = new Cognex.InSight.Controls.UI.CheckBox();
            this.btnOK = new Cognex.InSight.Controls.UI.Button();
            this.btnCancel = new Cognex.InSight.Controls.UI.Button();
            this.Graph = new CalibrateGraphControl();
            this.tblCalibrateControl = new TableLayoutPanel();
            this.tblCalibration = new TableLayoutPanel();
            this.tblDimension = new TableLayoutPanel();
            this.numDimension = new NumericEdit();
            this.lblGridDimension = new Cognex.InSight.Controls.UI.Label();
            this.tblUnits = new TableLayoutPanel();
            this.cboUnits = new DropDownList();
            this.lblGridUnits = new Cognex.InSight.Controls.UI.Label();
            this.chkClassic = new Cognex.InSight.Controls.UI.CheckBox();
            this.btnCalibrate = new Cognex.InSight.Controls.UI.Button();
            this.lblDimension = new Cognex.InSight.Controls.UI.Label();
            this.lblUnits = new Cognex.InSight.Controls.UI.Label();
            this.tblShapeType = new TableLayoutPanel();
            this.lblType = new Cognex.InSight.Controls.UI.Label();
            this.cboType = new DropDownList();
            this.lblStatus = new Cognex.InSight.Controls.UI.Label();
            this.btnSelect = new Cognex.InSight.Controls.UI.Button();
            this.cboShape = new DropDownList();
            this.lblShape = new Cognex.InSight.Controls.UI.Label();
            this.mActionObjectList = new SolmetorActionObjectList(this.components);
            ((ISupportInitialize)(this.grpOkCancel)).BeginInit();
            this.grpOkCancel.SuspendLayout();
            this.tblInstructions.SuspendLayout();
            ((ISupportInitialize)(this.lblInstructions)).BeginInit();
            ((ISupportInitialize)(this.chkAutoExtract)).BeginInit();
            ((ISupportInitialize)(this.btnOK)).BeginInit();
            ((ISupportInitialize)(this.btnCancel)).BeginInit();
            this.tblCalibrateControl.SuspendLayout();
            this.tblCalibration.SuspendLayout();
            this.tblDimension.SuspendLayout();
            ((ISupportInitialize)(this.numDimension)).BeginInit();
            ((ISupportInitialize)(this.lblGridDimension)).BeginInit();
            this.tblUnits.SuspendLayout();
            ((ISupportInitialize)(this.cboUnits)).BeginInit();
            ((ISupportInitialize)(this.lblGridUnits)).BeginInit();
            ((ISupportInitialize)(this.chkClassic)).BeginInit();
            ((ISupportInitialize)(this.btnCalibrate)).BeginInit();
            ((ISupportInitialize)(this.lblDimension)).BeginInit();
            ((ISupportInitialize)(this.lblUnits)).BeginInit();
            this.tblShapeType.SuspendLayout();
            ((ISupportInitialize)(this.lblType)).BeginInit();
            ((ISupportInitialize)(this.cboType)).BeginInit();
            ((ISupportInitialize)(this.lblStatus)).BeginInit();
            ((ISupportInitialize)(this.btnSelect)).BeginInit();
            ((ISupportInitialize)(this.cboShape)).BeginInit();
            ((ISupportInitialize)(this.lblShape)).BeginInit();
            this.SuspendLayout();
            // 
            // grpOkCancel
            // 
            this.grpOkCancel.AccessibleRole = AccessibleRole.Grouping;
            this.grpOkCancel.Controls.Add(this.tblInstructions);
            resources.ApplyResources(this.grpOkCancel, "grpOkCancel");
            this.grpOkCancel.Name = "grpOkCancel";
            // 
            // tblInstructions
            // 
            resources.ApplyResources(this.tblInstructions, "tblInstructions");
            this.tblInstructions.Controls.Add(this.lblInstructions, 0, 0);
            this.tblInstructions.Controls.Add(this.chkAutoExtract, 0, 1);
            this.tblInstructions.Controls.Add(this.btnOK, 1, 2);
            this.tblInstructions.Controls.Add(this.btnCancel, 3, 2);
            this.tblInstructions.Name = "tblInstructions";
            // 
            // lblInstructions
            // 
            resources.ApplyResources(this.lblInstructions, "lblInstructions");
            this.lblInstructions.BackColor = Color.Transparent;
            this.tblInstructions.SetColumnSpan(this.lblInstructions, 5);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.TextAlignment = ContentAlignment.MiddleCenter;
            // 
            // chkAutoExtract
            // 
            resources.ApplyResources(this.chkAutoExtract, "chkAutoExtract");
            this.tblInstructions.SetColumnSpan(this.chkAutoExtract, 5);
            this.chkAutoExtract.Name = "chkAutoExtract";
            this.chkAutoExtract.CheckedChanged += new EventHandler(this.chkAutoExtract_CheckedChanged);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.RootElement.MinSize = new Size(74, 24);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.RootElement.MinSize = new Size(74, 24);
            // 
            // Graph
            // 
            this.Graph.BkgroundImage = null;
            this.Graph.Circle = new Point(0, 0);
            this.Graph.ClassicOrientation = false;
            this.Graph.DimensionString = null;
            resources.ApplyResources(this.Graph, "Graph");
            this.Graph.Edge1 = new Point(0, 0);
            this.Graph.Edge2 = new Point(0, 0);
            this.Graph.ImageHeight = 0;
            this.Graph.ImageWidth = 0;
            this.Graph.Name = "Graph";
            this.Graph.Radius = 0;
            this.Graph.Shape = CalibrationShape.Circular;
            this.Graph.ShowAxes = true;
            this.Graph.Type = CalibrationType.Pixel;
            this.Graph.YEdge1 = new Point(0, 0);
            this.Graph.YEdge2 = new Point(0, 0);
            // 
            // tblCalibrateControl
            // 
            resources.ApplyResources(this.tblCalibrateControl, "tblCalibrateControl");
            this.tblCalibrateControl.Controls.Add(this.tblCalibration, 2, 0);
            this.tblCalibrateControl.Controls.Add(this.grpOkCancel, 1, 0);
            this.tblCalibrateControl.Controls.Add(this.Graph, 3, 0);
            this.tblCalibrateControl.Controls.Add(this.tblShapeType, 0, 0);
            this.tblCalibrateControl.Name = "tblCalibrateControl";
            // 
            // tblCalibration
            // 
            resources.ApplyResources(this.tblCalibration, "tblCalibration");
            this.tblCalibration.Controls.Add(this.tblDimension, 1, 4);
            this.tblCalibration.Controls.Add(this.tblUnits, 1, 3);
            this.tblCalibration.Controls.Add(this.chkClassic, 0, 2);
            this.tblCalibration.Controls.Add(this.btnCalibrate, 1, 5);
            this.tblCalibration.Controls.Add(this.lblDimension, 0, 4);
            this.tblCalibration.Controls.Add(this.lblUnits, 0, 3);
            this.tblCalibration.Name = "tblCalibration";
            // 
            // tblDimension
            // 
            resources.ApplyResources(this.tblDimension, "tblDimension");
            this.tblDimension.Controls.Add(this.numDimension, 0, 0);
            this.tblDimension.Controls.Add(this.lblGridDimension, 1, 0);
            this.tblDimension.Name = "tblDimension";
            // 
            // numDimension
            // 
            resources.ApplyResources(this.numDimension, "numDimension");
            this.numDimension.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numDimension.Name = "numDimension";
            this.numDimension.TabStop = false;
            this.numDimension.TextAlign = HorizontalAlignment.Left;
            this.numDimension.ValueChanged += new EventHandler(this.numDimension_ValueChanged);
            // 
            // lblGridDimension
            // 
            resources.ApplyResources(this.lblGridDimension, "lblGridDimension");
            this.lblGridDimension.BackColor = Color.Transparent;
            this.lblGridDimension.Name = "lblGridDimension";
            // 
            // tblUnits
            // 
            resources.ApplyResources(this.tblUnits, "tblUnits");
            this.tblUnits.Controls.Add(this.cboUnits, 0, 0);
            this.tblUnits.Controls.Add(this.lblGridUnits, 1, 0);
            this.tblUnits.Name = "tblUnits";
            // 
            // cboUnits
            // 
            resources.ApplyResources(this.cboUnits, "cboUnits");
            this.cboUnits.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboUnits.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboUnits.Name = "cboUnits";
            this.cboUnits.RootElement.MinSize = new Size(60, 20);
            this.cboUnits.SelectedTextValue = null;
            this.cboUnits.SuspendSelectionEvents = false;
            this.cboUnits.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboUnits_SelectedIndexChanged);
            // 
            // lblGridUnits
            // 
            resources.ApplyResources(this.lblGridUnits, "lblGridUnits");
            this.lblGridUnits.BackColor = Color.Transparent;
            this.lblGridUnits.Name = "lblGridUnits";
            // 
            // chkClassic
            // 
            resources.ApplyResources(this.chkClassic, "chkClassic");
            this.tblCalibration.SetColumnSpan(this.chkClassic, 3);
            this.chkClassic.Name = "chkClassic";
            this.chkClassic.CheckedChanged += new EventHandler(this.chkClassic_CheckedChanged);
            // 
            // btnCalibrate
            // 
            this.tblCalibration.SetColumnSpan(this.btnCalibrate, 2);
            resources.ApplyResources(this.btnCalibrate, "btnCalibrate");
            this.btnCalibrate.Name = "btnCalibrate";
            this.btnCalibrate.RootElement.MinSize = new Size(74, 24);
            this.btnCalibrate.Click += new EventHandler(this.btnCalibrate_Click);
            // 
            // lblDimension
            // 
            resources.ApplyResources(this.lblDimension, "lblDimension");
            this.lblDimension.BackColor = Color.Transparent;
            this.lblDimension.Name = "lblDimension";
            // 
            // lblUnits
            // 
            resources.ApplyResources(this.lblUnits, "lblUnits");
            this.lblUnits.BackColor = Color.Transparent;
            this.lblUnits.Name = "lblUnits";
            // 
            // tblShapeType
            // 
            resources.ApplyResources(this.tblShapeType, "tblShapeType");
            this.tblShapeType.Controls.Add(this.lblType, 0, 1);
            this.tblShapeType.Controls.Add(this.cboType, 0, 2);
            this.tblShapeType.Controls.Add(this.lblStatus, 0, 0);
            this.tblShapeType.Controls.Add(this.btnSelect, 0, 5);
            this.tblShapeType.Controls.Add(this.cboShape, 0, 4);
            this.tblShapeType.Controls.Add(this.lblShape, 0, 3);
            this.tblShapeType.Name = "tblShapeType";
            // 
            // lblType
            // 
            resources.ApplyResources(this.lblType, "lblType");
            this.lblType.BackColor = Color.Transparent;
            this.lblType.Name = "lblType";
            this.lblType.RootElement.AccessibleDescription = resources.GetString("lblType.RootElement.AccessibleDescription");
            this.lblType.RootElement.AccessibleName = resources.GetString("lblType.RootElement.AccessibleName");
            this.lblType.RootElement.Alignment = (ContentAlignment)resources.GetObject("lblType.RootElement.Alignment");
            this.lblType.RootElement.AngleTransform = (float)resources.GetObject("lblType.RootElement.AngleTransform");
            this.lblType.RootElement.FlipText = (bool)resources.GetObject("lblType.RootElement.FlipText");
            this.lblType.RootElement.Margin = (Padding)resources.GetObject("lblType.RootElement.Margin");
            this.lblType.RootElement.Text = resources.GetString("lblType.RootElement.Text");
            this.lblType.RootElement.TextOrientation = (Orientation)resources.GetObject("lblType.RootElement.TextOrientation");
            // 
            // cboType
            // 
            resources.ApplyResources(this.cboType, "cboType");
            this.cboType.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboType.Name = "cboType";
            this.cboType.RootElement.MinSize = new Size(60, 20);
            this.cboType.SelectedTextValue = null;
            this.cboType.SuspendSelectionEvents = false;
            this.cboType.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboType_SelectedIndexChanged);
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.BackColor = Color.Transparent;
            this.lblStatus.Name = "lblStatus";
            // 
            // btnSelect
            // 
            resources.ApplyResources(this.btnSelect, "btnSelect");
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.RootElement.MinSize = new Size(74, 24);
            this.btnSelect.Click += new EventHandler(this.btnSelect_Click);
            // 
            // cboShape
            // 
            resources.ApplyResources(this.cboShape, "cboShape");
            this.cboShape.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboShape.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboShape.Name = "cboShape";
            this.cboShape.RootElement.MinSize = new Size(60, 20);
            this.cboShape.SelectedTextValue = null;
            this.cboShape.SuspendSelectionEvents = false;
            this.cboShape.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboShape_SelectedIndexChanged);
            // 
            // lblShape
            // 
            resources.ApplyResources(this.lblShape, "lblShape");
            this.lblShape.BackColor = Color.Transparent;
            this.lblShape.Name = "lblShape";
            // 
            // CalibrateControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tblCalibrateControl);
            this.Name = "CalibrateControl";
            ((ISupportInitialize)(this.grpOkCancel)).EndInit();
            this.grpOkCancel.ResumeLayout(false);
            this.tblInstructions.ResumeLayout(false);
            this.tblInstructions.PerformLayout();
            ((ISupportInitialize)(this.lblInstructions)).EndInit();
            ((ISupportInitialize)(this.chkAutoExtract)).EndInit();
            ((ISupportInitialize)(this.btnOK)).EndInit();
            ((ISupportInitialize)(this.btnCancel)).EndInit();
            this.tblCalibrateControl.ResumeLayout(false);
            this.tblCalibrateControl.PerformLayout();
            this.tblCalibration.ResumeLayout(false);
            this.tblCalibration.PerformLayout();
            this.tblDimension.ResumeLayout(false);
            this.tblDimension.PerformLayout();
            ((ISupportInitialize)(this.numDimension)).EndInit();
            ((ISupportInitialize)(this.lblGridDimension)).EndInit();
            this.tblUnits.ResumeLayout(false);
            this.tblUnits.PerformLayout();
            ((ISupportInitialize)(this.cboUnits)).EndInit();
            ((ISupportInitialize)(this.lblGridUnits)).EndInit();
            ((ISupportInitialize)(this.chkClassic)).EndInit();
            ((ISupportInitialize)(this.btnCalibrate)).EndInit();
            ((ISupportInitialize)(this.lblDimension)).EndInit();
            ((ISupportInitialize)(this.lblUnits)).EndInit();
            this.tblShapeType.ResumeLayout(false);
            this.tblShapeType.PerformLayout();
            ((ISupportInitialize)(this.lblType)).EndInit();
            ((ISupportInitialize)(this.cboType)).EndInit();
            ((ISupportInitialize)(this.lblStatus)).EndInit();
            ((ISupportInitialize)(this.btnSelect)).EndInit();
            ((ISupportInitialize)(this.cboShape)).EndInit();
            ((ISupportInitialize)(this.lblShape)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
