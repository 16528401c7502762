/*
 * Edits a nine-point calibration held by an attached NinePointCalibration model, showing its
 * settings in editors and its trained and calibrated images in two graph panels. Assigning
 * CalibrationMethod unhooks the previous model, copies the new model's units, offsets and
 * dimensions into the editors, then subscribes to four model events and passes on the Active flag.
 * User edits flow back through ValueChanged and SelectedIndexChanged handlers, and button clicks
 * forward to the model's On...Click methods. Model events then refresh the images, error text and
 * button states. The view swaps between a settings panel and a train/cancel panel, and the Dirty
 * flag is only ever raised here.
 */
namespace Cognex.InSight.EZBuilderView.CalibrationMethods
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    using Cognex.InSight.Controls.Display.EZBuilder;
    using Cognex.InSight.Controls.UI;
    using Cognex.InSight.EZBuilderView.ContextPane;

    /// <summary>
    /// Active and Dirty are implemented explicitly, so the class reaches them only by casting this
    /// to ICalibrationMethodControl.
    /// </summary>
    public class NinePointCalibrationControl : UserControl, ICalibrationMethodControl
    {
        /// <summary>
        /// Casts the drop-down index straight to CalibrationUnits, so the order of items added in
        /// the constructor must match the enum's numeric order; for example, the third item (index
        /// 2) maps to (CalibrationUnits)2.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private CalibrationUnits Units
        {
            get
            {
                return (CalibrationUnits)cboUnits.SelectedIndex;
            }

            set
            {
                cboUnits.SelectedIndex = (int)value;
            }
        }

        /// <summary>
        /// One unit string is shown beside both the X and Y editors, so the getter reads only the X
        /// label.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private string UnitsString
        {
            get
            {
                return lblXUnits.Text;
            }

            set
            {
                lblXUnits.Text = value;
                lblYUnits.Text = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private double RowOffset
        {
            get
            {
                return (double)numRowOffset.Value;
            }

            // Detaching the handler keeps a value loaded from the model from being written
            // straight back to it; ColumnOffset below follows the same pattern.
            set
            {
                numRowOffset.ValueChanged -= this.numRowOffset_ValueChanged;
                // The designer gives this editor a range of -999999 to 999999 with a 0.1 step, and
                // the double-to-decimal cast throws on NaN or infinity.
                numRowOffset.Value = (decimal)value;
                numRowOffset.ValueChanged += this.numRowOffset_ValueChanged;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private double ColumnOffset
        {
            get
            {
                return (double)numColumnOffset.Value;
            }

            set
            {
                numColumnOffset.ValueChanged -= this.numColumnOffset_ValueChanged;
                numColumnOffset.Value = (decimal)value;
                numColumnOffset.ValueChanged += this.numColumnOffset_ValueChanged;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private double XDimension
        {
            get
            {
                return (double)numXDimension.Value;
            }

            set
            {
                // Prevent updates when changing value directly.
                numXDimension.ValueChanged -= this.numXDimension_ValueChanged;
                // The designer caps this editor at 10000 and starts it at 1; the Y editor has the
                // same settings.
                numXDimension.Value = (decimal)value;
                numXDimension.ValueChanged += this.numXDimension_ValueChanged;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private double YDimension
        {
            get
            {
                return (double)numYDimension.Value;
            }

            set
            {
                // Prevent updates when changing value directly.
                numYDimension.ValueChanged -= this.numYDimension_ValueChanged;
                numYDimension.Value = (decimal)value;
                numYDimension.ValueChanged += this.numYDimension_ValueChanged;
            }
        }

        /// <summary>
        /// Swaps between the trained graph and its "not available" label, setting the graph's image
        /// size before the bitmap is assigned.
        /// </summary>
        private Bitmap TrainedImage
        {
            get
            {
                return pboxTrained.BkgroundImage;
            }

            set
            {
                if (value != null)
                {
                    pboxTrained.ImageHeight = value.Height;
                    pboxTrained.ImageWidth = value.Width;

                    lblTrainedImageNotAvailable.Visible = false;
                    pboxTrained.Visible = true;
                }
                else
                {
                    // With no bitmap, the graph falls back to a 100 by 100 image size, and the
                    // graph itself is hidden.
                    pboxTrained.ImageHeight = 100;
                    pboxTrained.ImageWidth = 100;
                    pboxTrained.Visible = false;

                    lblTrainedImageNotAvailable.Visible = true;
                }

                pboxTrained.BkgroundImage = value;
            }
        }

        /// <summary>
        /// Unlike TrainedImage, this does not resize the graph, which is left to ImageHeight and
        /// ImageWidth. The model's edge points are copied on every assignment, so the overlay
        /// always follows the current model.
        /// </summary>
        private Bitmap CalibratedImage
        {
            get
            {
                return pboxCalibrated.BkgroundImage;
            }

            set
            {
                lblCalibratedImageNotAvailable.Visible = value == null;
                pboxCalibrated.Visible = value != null;

                pboxCalibrated.BkgroundImage = value;

                // This dereferences CalibrationMethod, so the setter may only run while a model is
                // attached; each caller in this class runs inside a non-null check or a model
                // event handler.
                pboxCalibrated.Edge1 = this.CalibrationMethod.XEdge1;
                pboxCalibrated.Edge2 = this.CalibrationMethod.XEdge2;
                pboxCalibrated.YEdge1 = this.CalibrationMethod.YEdge1;
                pboxCalibrated.YEdge2 = this.CalibrationMethod.YEdge2;
            }
        }

        /// <summary>
        /// Both size properties act only on the calibrated graph, never on the trained one.
        /// </summary>
        internal int ImageHeight
        {
            get
            {
                return pboxCalibrated.ImageHeight;
            }
            set
            {
                pboxCalibrated.ImageHeight = value;
            }
        }

        internal int ImageWidth
        {
            get
            {
                return pboxCalibrated.ImageWidth;
            }

            set
            {
                pboxCalibrated.ImageWidth = value;
            }
        }

        /// <summary>
        /// Matches the open-instance form of Control.DoubleBuffered's setter, so one delegate can
        /// set the protected property on any control.
        /// </summary>
        private delegate void SetDoubleBuffered(Control control, bool value);

        /// <summary>
        /// Stays null if the reflection lookup failed, in which case double buffering is simply
        /// skipped.
        /// </summary>
        private static readonly SetDoubleBuffered sDoubleBuffered;

        /// <summary>
        /// Recorded right after InitializeComponent, before any runtime layout change.
        /// </summary>
        private readonly int initialButtonWidth;
        private readonly int initialGroupBoxWidth;

        /// <summary>
        /// The attached model; it is null before the first assignment and again after Dispose.
        /// </summary>
        private NinePointCalibration mCalibrationMethod;

        /// <summary>
        /// Kept apart from the model so the state can be applied to a model attached later.
        /// </summary>
        private bool mActive;
        /// <summary>
        /// Every write in this class sets it to true; clearing it is left to callers of the
        /// interface.
        /// </summary>
        private bool mDirty;

        private System.ComponentModel.IContainer components;
        private Cognex.InSight.Controls.UI.Label lblTrainedImageNotAvailable;
        private Cognex.InSight.EZBuilderView.ContextPane.CalibrateGraphControl pboxTrained;
        private System.Windows.Forms.Panel grpOkCancel;
        private System.Windows.Forms.Panel groupPanel1;
        private Cognex.InSight.Controls.UI.Label lblXUnits;
        private Cognex.InSight.Controls.UI.NumericEdit numXDimension;
        private Cognex.InSight.Controls.UI.DropDownList cboUnits;
        private Cognex.InSight.Controls.UI.Label lblUnits;
        private Cognex.InSight.Controls.UI.Label lblXDimension;
        private Cognex.InSight.Controls.UI.Button btnTrain;
        private Cognex.InSight.Controls.UI.Button btnCancel;
        private Cognex.InSight.Controls.UI.Label lblInstructions;
        private Cognex.InSight.Controls.UI.Label lblYUnits;
        private Cognex.InSight.Controls.UI.NumericEdit numYDimension;
        private Cognex.InSight.Controls.UI.Label lblYDimension;
        private Cognex.InSight.Controls.UI.Label lblError;
        private Cognex.InSight.Controls.UI.Button btnCalibrate;
        private Cognex.InSight.Controls.UI.Label lblCalibratedImageNotAvailable;
        private Cognex.InSight.EZBuilderView.ContextPane.CalibrateGraphControl pboxCalibrated;
        private Cognex.InSight.Controls.UI.Label lblModelImage;
        private Cognex.InSight.Controls.UI.Label lblCalibrationImage;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private Cognex.InSight.Controls.UI.Label lblRowOffset;
        private Cognex.InSight.Controls.UI.NumericEdit numRowOffset;
        private Cognex.InSight.Controls.UI.NumericEdit numColumnOffset;
        private Cognex.InSight.Controls.UI.Button btnEditModel;
        private Cognex.InSight.Controls.UI.Label lblColumnOffset;

        /// <summary>
        /// Binds the non-public DoubleBuffered setter through reflection. The catch-all keeps a
        /// failed lookup (a null info included) from breaking type initialization, which would make
        /// the control unusable.
        /// </summary>
        static NinePointCalibrationControl()
        {
            try
            {
                PropertyInfo info = typeof(Control).GetProperty(
                    "DoubleBuffered",
                    BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                sDoubleBuffered = (SetDoubleBuffered)Delegate.CreateDelegate(typeof(SetDoubleBuffered), info.GetSetMethod(true));
            }
            catch
            {
                sDoubleBuffered = null;
            }
        }

        public NinePointCalibrationControl()
        {
            // This must come first, because every following line uses child controls it creates.
            this.InitializeComponent();

            this.cboUnits.SelectedIndexChanged += this.cboUnits_SelectedIndexChanged;
            // Click is wired to the same handler as SelectedIndexChanged. The handler returns
            // without changes when no method is attached or the selection matches the model.
            this.cboUnits.Click += this.cboUnits_SelectedIndexChanged;
            this.cboUnits.DropDownListElement.DropDownWidth = 157;
            // The order of these four items defines the index-to-enum mapping used by Units.
            this.cboUnits.Items.Add(EZBuilderView.Resources.EZBuilderView.Microns);
            this.cboUnits.Items.Add(EZBuilderView.Resources.EZBuilderView.Millimeters);
            this.cboUnits.Items.Add(EZBuilderView.Resources.EZBuilderView.Centimeters);
            this.cboUnits.Items.Add(EZBuilderView.Resources.EZBuilderView.Inches);

            initialButtonWidth = btnCalibrate.Width;
            initialGroupBoxWidth = groupPanel1.Width;

            // Double buffering the two table layouts reduces flicker when they are redrawn.
            if (sDoubleBuffered != null)
            {
                sDoubleBuffered(tableLayoutPanel1, true);
                sDoubleBuffered(tableLayoutPanel5, true);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NinePointCalibration CalibrationMethod
        {
            get
            {
                return this.mCalibrationMethod;
            }

            set
            {
                // Deactivates the outgoing model and removes all four handlers, so it can no
                // longer drive this control.
                if (this.mCalibrationMethod != null)
                {
                    this.mCalibrationMethod.Active = false;

                    this.mCalibrationMethod.TrainComplete -= this.OnTrainComplete;
                    this.mCalibrationMethod.CalibrationComplete -= this.OnCalibrationComplete;
                    this.mCalibrationMethod.ResultsChanged -= this.OnResultsChanged;
                    this.mCalibrationMethod.EditGraphicsEnabledChanged -= this.OnEditGraphicsEnabledChanged;
                }
                this.mCalibrationMethod = value;
                if (this.mCalibrationMethod != null)
                {
                    // Offset editors and their labels are hidden entirely when the model does not
                    // support offsets.
                    bool offsetsSupported = this.mCalibrationMethod.OffsetsSupported;

                    numRowOffset.Visible = offsetsSupported;
                    numColumnOffset.Visible = offsetsSupported;
                    lblRowOffset.Visible = offsetsSupported;
                    lblColumnOffset.Visible = offsetsSupported;

                    // Units is the only value set without detaching its handler. If the index
                    // changes, cboUnits_SelectedIndexChanged runs against the new method, finds the
                    // units already match and returns.
                    this.Units = this.mCalibrationMethod.Units;
                    this.UnitsString = this.mCalibrationMethod.UnitsString;
                    // These setters detach their handlers, so loading does not push the values
                    // back or raise Dirty.
                    this.RowOffset = this.mCalibrationMethod.RowOffset;
                    this.ColumnOffset = this.mCalibrationMethod.ColumnOffset;
                    this.XDimension = this.mCalibrationMethod.XDimension;
                    this.YDimension = this.mCalibrationMethod.YDimension;
                    this.ErrorString = this.mCalibrationMethod.ErrorString;
                    // Handlers are attached only after the editors are loaded, and Active is
                    // applied after that.
                    this.mCalibrationMethod.TrainComplete += this.OnTrainComplete;
                    this.mCalibrationMethod.CalibrationComplete += this.OnCalibrationComplete;
                    this.mCalibrationMethod.ResultsChanged += this.OnResultsChanged;
                    this.mCalibrationMethod.EditGraphicsEnabledChanged += this.OnEditGraphicsEnabledChanged;
                    this.mCalibrationMethod.Active = ((ICalibrationMethodControl)this).Active;
                    // The images are taken last; the CalibratedImage setter also reads the model's
                    // edge points.
                    this.TrainedImage = this.CalibrationMethod.TrainedImage;
                    this.CalibratedImage = this.CalibrationMethod.CalibratedImage;                    

                    this.btnEditModel.Enabled = this.CalibrationMethod.EditGraphicsEnabled;
                }
            }
        }

        /// <summary>
        /// A finished calibration refreshes only the calibrated image and marks the control dirty.
        /// </summary>
        private void OnCalibrationComplete(object sender, EventArgs e)
        {
            this.CalibratedImage = this.CalibrationMethod.CalibratedImage;
            ((ICalibrationMethodControl)this).Dirty = true;
        }

        /// <summary>
        /// Returns the view to the settings panel with edit-model instructions. The Active setter
        /// also calls it directly to reset the view.
        /// </summary>
        private void OnTrainComplete(object sender, EventArgs eventArgs)
        {
            lblInstructions.Text = EZBuilderView.Resources.EZBuilderView.NinePointEditModelInstructions;
            grpOkCancel.Visible = false;
            groupPanel1.Visible = true;
            this.TrainedImage = this.CalibrationMethod.TrainedImage;
            ((ICalibrationMethodControl)this).Dirty = true;
        }

        /// <summary>
        /// Both the error text and whether Calibrate can be pressed come from the model's latest
        /// results.
        /// </summary>
        private void OnResultsChanged(object sender, EventArgs eventArgs)
        {
            this.ErrorString = this.CalibrationMethod.ErrorString;

            this.btnCalibrate.Enabled = this.CalibrationMethod.CalibrateEnabled;
        }

        private void OnEditGraphicsEnabledChanged(object sender, EventArgs eventArgs)
        {
            this.btnEditModel.Enabled = this.CalibrationMethod.EditGraphicsEnabled;
        }

        private string ErrorString
        {
            get
            {
                return lblError.Text;
            }

            set
            {
                lblError.Text = value;
            }
        }

        bool ICalibrationMethodControl.Active
        {
            get
            {
                return this.mActive;
            }

            // Turning active on with a model attached replays OnTrainComplete, so it restores the
            // settings panel and trained image and also sets Dirty to true. Turning it off only
            // forwards the flag to the model.
            set
            {
                this.mActive = value;
                if (this.mCalibrationMethod != null)
                {
                    this.mCalibrationMethod.Active = this.mActive;                    
                    if (this.mActive)
                    {
                        this.OnTrainComplete(null, EventArgs.Empty);
                        this.CalibratedImage = this.mCalibrationMethod.CalibratedImage;
                    }
                }
            }
        }

        bool ICalibrationMethodControl.Dirty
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

        /// <summary>
        /// Switches to the train/cancel panel with training instructions. This control switches
        /// back only in OnTrainComplete.
        /// </summary>
        private void btnEditModel_Click(object sender, EventArgs e)
        {
            lblInstructions.Text = EZBuilderView.Resources.EZBuilderView.NinePointTrainInstructions;
            this.CalibrationMethod.OnEditModelClick();

            groupPanel1.Visible = false;
            grpOkCancel.Visible = true;

        }

        /// <summary>
        /// This runs only for user edits, because the XDimension setter detaches it while loading;
        /// the Y handler below works the same way.
        /// </summary>
        private void numXDimension_ValueChanged(object sender, EventArgs e)
        {
            this.CalibrationMethod.XDimension = (double)numXDimension.Value;
            ((ICalibrationMethodControl)this).Dirty = true;
        }

        private void numYDimension_ValueChanged(object sender, EventArgs e)
        {
            this.CalibrationMethod.YDimension = (double)numYDimension.Value;
            ((ICalibrationMethodControl)this).Dirty = true;
        }

        private void btnTrain_Click(object sender, EventArgs e)
        {
            // Train, Cancel and Calibrate do nothing locally; the model reacts and reports back
            // through its events.
            this.CalibrationMethod.OnTrainClick();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.CalibrationMethod.OnCancelClick();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Set on load, so the first view shows the edit-model instructions before any training
            // event arrives.
            lblInstructions.Text = EZBuilderView.Resources.EZBuilderView.NinePointEditModelInstructions;
        }

        private void btnCalibrate_Click(object sender, EventArgs e)
        {
            this.CalibrationMethod.OnCalibrateClick();
        }

        private void cboUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This guard also stops the re-entrant call raised when the CalibrationMethod setter
            // assigns Units.
            if (this.CalibrationMethod == null || this.CalibrationMethod.Units == (CalibrationUnits)cboUnits.SelectedIndex)
            {
                return;
            }

            // The model is updated first, so the label then shows the model's own string for the
            // chosen unit.
            this.CalibrationMethod.Units = (CalibrationUnits)cboUnits.SelectedIndex;
            this.UnitsString = this.CalibrationMethod.UnitsString;
            ((ICalibrationMethodControl)this).Dirty = true;
        }

        /// <summary>
        /// Offset edits are pushed to the model without changing Dirty.
        /// </summary>
        private void numRowOffset_ValueChanged(object sender, EventArgs e)
        {
            this.CalibrationMethod.RowOffset = (double)numRowOffset.Value;
        }

        private void numColumnOffset_ValueChanged(object sender, EventArgs e)
        {
            this.CalibrationMethod.ColumnOffset = (double)numColumnOffset.Value;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Runs whether or not disposing is true. Clearing the model deactivates it and removes
            // its handlers, so it keeps no reference to this control.
            this.CalibrationMethod = null;
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer layout: the train/cancel panel, settings panel, trained graph and calibrated
        /// graph sit in columns 0 to 3 of one table. Both graphs use the NinePoint type, and only
        /// the calibrated one draws a grid shape. Editor values are assigned before their
        /// ValueChanged handlers are attached, and cboUnits' SelectedIndexChanged handler is
        /// attached in the constructor instead.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NinePointCalibrationControl));
            this.lblTrainedImageNotAvailable = new Cognex.InSight.Controls.UI.Label();
            this.grpOkCancel = new System.Windows.Forms.Panel();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.btnCancel = new Cognex.InSight.Controls.UI.Button();
            this.btnTrain = new Cognex.InSight.Controls.UI.Button();
            this.lblInstructions = new Cognex.InSight.Controls.UI.Label();
            this.groupPanel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.numYDimension = new Cognex.InSight.Controls.UI.NumericEdit();
            this.numXDimension = new Cognex.InSight.Controls.UI.NumericEdit();
            this.lblYDimension = new Cognex.InSight.Controls.UI.Label();
            this.lblXDimension = new Cognex.InSight.Controls.UI.Label();
            this.lblYUnits = new Cognex.InSight.Controls.UI.Label();
            this.cboUnits = new Cognex.InSight.Controls.UI.DropDownList();
            this.lblUnits = new Cognex.InSight.Controls.UI.Label();
            this.lblXUnits = new Cognex.InSight.Controls.UI.Label();
            this.lblRowOffset = new Cognex.InSight.Controls.UI.Label();
            this.numRowOffset = new Cognex.InSight.Controls.UI.NumericEdit();
            this.lblColumnOffset = new Cognex.InSight.Controls.UI.Label();
            this.numColumnOffset = new Cognex.InSight.Controls.UI.NumericEdit();
            this.btnEditModel = new Cognex.InSight.Controls.UI.Button();
            this.btnCalibrate = new Cognex.InSight.Controls.UI.Button();
            this.lblError = new Cognex.InSight.Controls.UI.Label();
            this.lblCalibratedImageNotAvailable = new Cognex.InSight.Controls.UI.Label();
            this.lblModelImage = new Cognex.InSight.Controls.UI.Label();
            this.lblCalibrationImage = new Cognex.InSight.Controls.UI.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pboxTrained = new Cognex.InSight.EZBuilderView.ContextPane.CalibrateGraphControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pboxCalibrated = new Cognex.InSight.EZBuilderView.ContextPane.CalibrateGraphControl();
            ((System.ComponentModel.ISupportInitialize)(this.lblTrainedImageNotAvailable)).BeginInit();
            this.grpOkCancel.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTrain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblInstructions)).BeginInit();
            this.groupPanel1.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numYDimension)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numXDimension)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblYDimension)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblXDimension)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblYUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblXUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRowOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRowOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblColumnOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numColumnOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditModel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCalibrate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCalibratedImageNotAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblModelImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCalibrationImage)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTrainedImageNotAvailable
            // 
            resources.ApplyResources(this.lblTrainedImageNotAvailable, "lblTrainedImageNotAvailable");
            this.lblTrainedImageNotAvailable.BackColor = System.Drawing.Color.Transparent;
            this.lblTrainedImageNotAvailable.Name = "lblTrainedImageNotAvailable";
            this.lblTrainedImageNotAvailable.RootElement.AccessibleDescription = resources.GetString("lblTrainedImageNotAvailable.RootElement.AccessibleDescription");
            this.lblTrainedImageNotAvailable.RootElement.AccessibleName = resources.GetString("lblTrainedImageNotAvailable.RootElement.AccessibleName");
            this.lblTrainedImageNotAvailable.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTrainedImageNotAvailable.RootElement.Alignment")));
            this.lblTrainedImageNotAvailable.RootElement.AngleTransform = ((float)(resources.GetObject("lblTrainedImageNotAvailable.RootElement.AngleTransform")));
            this.lblTrainedImageNotAvailable.RootElement.FlipText = ((bool)(resources.GetObject("lblTrainedImageNotAvailable.RootElement.FlipText")));
            this.lblTrainedImageNotAvailable.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblTrainedImageNotAvailable.RootElement.Margin")));
            this.lblTrainedImageNotAvailable.RootElement.Text = resources.GetString("lblTrainedImageNotAvailable.RootElement.Text");
            this.lblTrainedImageNotAvailable.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblTrainedImageNotAvailable.RootElement.TextOrientation")));
            this.lblTrainedImageNotAvailable.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // grpOkCancel
            // 
            resources.ApplyResources(this.grpOkCancel, "grpOkCancel");
            this.grpOkCancel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grpOkCancel.Controls.Add(this.tableLayoutPanel5);
            this.grpOkCancel.Name = "grpOkCancel";
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel5.Controls.Add(this.btnCancel, 2, 1);
            this.tableLayoutPanel5.Controls.Add(this.btnTrain, 1, 1);
            this.tableLayoutPanel5.Controls.Add(this.lblInstructions, 0, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.RootElement.AccessibleDescription = resources.GetString("btnCancel.RootElement.AccessibleDescription");
            this.btnCancel.RootElement.AccessibleName = resources.GetString("btnCancel.RootElement.AccessibleName");
            this.btnCancel.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCancel.RootElement.Alignment")));
            this.btnCancel.RootElement.AngleTransform = ((float)(resources.GetObject("btnCancel.RootElement.AngleTransform")));
            this.btnCancel.RootElement.FlipText = ((bool)(resources.GetObject("btnCancel.RootElement.FlipText")));
            this.btnCancel.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnCancel.RootElement.Margin")));
            this.btnCancel.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnCancel.RootElement.Text = resources.GetString("btnCancel.RootElement.Text");
            this.btnCancel.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnCancel.RootElement.TextOrientation")));
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnTrain
            // 
            resources.ApplyResources(this.btnTrain, "btnTrain");
            this.btnTrain.Name = "btnTrain";
            this.btnTrain.RootElement.AccessibleDescription = resources.GetString("btnTrain.RootElement.AccessibleDescription");
            this.btnTrain.RootElement.AccessibleName = resources.GetString("btnTrain.RootElement.AccessibleName");
            this.btnTrain.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnTrain.RootElement.Alignment")));
            this.btnTrain.RootElement.AngleTransform = ((float)(resources.GetObject("btnTrain.RootElement.AngleTransform")));
            this.btnTrain.RootElement.FlipText = ((bool)(resources.GetObject("btnTrain.RootElement.FlipText")));
            this.btnTrain.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnTrain.RootElement.Margin")));
            this.btnTrain.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnTrain.RootElement.Text = resources.GetString("btnTrain.RootElement.Text");
            this.btnTrain.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnTrain.RootElement.TextOrientation")));
            this.btnTrain.Click += new System.EventHandler(this.btnTrain_Click);
            // 
            // lblInstructions
            // 
            resources.ApplyResources(this.lblInstructions, "lblInstructions");
            this.lblInstructions.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel5.SetColumnSpan(this.lblInstructions, 4);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.RootElement.AccessibleDescription = resources.GetString("lblInstructions.RootElement.AccessibleDescription");
            this.lblInstructions.RootElement.AccessibleName = resources.GetString("lblInstructions.RootElement.AccessibleName");
            this.lblInstructions.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblInstructions.RootElement.Alignment")));
            this.lblInstructions.RootElement.AngleTransform = ((float)(resources.GetObject("lblInstructions.RootElement.AngleTransform")));
            this.lblInstructions.RootElement.FlipText = ((bool)(resources.GetObject("lblInstructions.RootElement.FlipText")));
            this.lblInstructions.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblInstructions.RootElement.Margin")));
            this.lblInstructions.RootElement.Text = resources.GetString("lblInstructions.RootElement.Text");
            this.lblInstructions.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblInstructions.RootElement.TextOrientation")));
            // 
            // groupPanel1
            // 
            resources.ApplyResources(this.groupPanel1, "groupPanel1");
            this.groupPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.groupPanel1.Controls.Add(this.tableLayoutPanel6);
            this.groupPanel1.Name = "groupPanel1";
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.Controls.Add(this.numYDimension, 1, 4);
            this.tableLayoutPanel6.Controls.Add(this.numXDimension, 1, 3);
            this.tableLayoutPanel6.Controls.Add(this.lblYDimension, 0, 4);
            this.tableLayoutPanel6.Controls.Add(this.lblXDimension, 0, 3);
            this.tableLayoutPanel6.Controls.Add(this.lblYUnits, 2, 4);
            this.tableLayoutPanel6.Controls.Add(this.cboUnits, 1, 2);
            this.tableLayoutPanel6.Controls.Add(this.lblUnits, 0, 2);
            this.tableLayoutPanel6.Controls.Add(this.lblXUnits, 2, 3);
            this.tableLayoutPanel6.Controls.Add(this.lblRowOffset, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this.numRowOffset, 1, 1);
            this.tableLayoutPanel6.Controls.Add(this.lblColumnOffset, 2, 0);
            this.tableLayoutPanel6.Controls.Add(this.numColumnOffset, 2, 1);
            this.tableLayoutPanel6.Controls.Add(this.btnEditModel, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.btnCalibrate, 0, 5);
            this.tableLayoutPanel6.Controls.Add(this.lblError, 1, 5);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // numYDimension
            // 
            resources.ApplyResources(this.numYDimension, "numYDimension");
            this.numYDimension.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numYDimension.Name = "numYDimension";
            this.numYDimension.RootElement.AccessibleDescription = resources.GetString("numYDimension.RootElement.AccessibleDescription");
            this.numYDimension.RootElement.AccessibleName = resources.GetString("numYDimension.RootElement.AccessibleName");
            this.numYDimension.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("numYDimension.RootElement.Alignment")));
            this.numYDimension.RootElement.AngleTransform = ((float)(resources.GetObject("numYDimension.RootElement.AngleTransform")));
            this.numYDimension.RootElement.FlipText = ((bool)(resources.GetObject("numYDimension.RootElement.FlipText")));
            this.numYDimension.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("numYDimension.RootElement.Margin")));
            this.numYDimension.RootElement.Text = resources.GetString("numYDimension.RootElement.Text");
            this.numYDimension.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("numYDimension.RootElement.TextOrientation")));
            this.numYDimension.TabStop = false;
            this.numYDimension.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numYDimension.ValueChanged += new System.EventHandler(this.numYDimension_ValueChanged);
            // 
            // numXDimension
            // 
            resources.ApplyResources(this.numXDimension, "numXDimension");
            this.numXDimension.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numXDimension.Name = "numXDimension";
            this.numXDimension.RootElement.AccessibleDescription = resources.GetString("numXDimension.RootElement.AccessibleDescription");
            this.numXDimension.RootElement.AccessibleName = resources.GetString("numXDimension.RootElement.AccessibleName");
            this.numXDimension.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("numXDimension.RootElement.Alignment")));
            this.numXDimension.RootElement.AngleTransform = ((float)(resources.GetObject("numXDimension.RootElement.AngleTransform")));
            this.numXDimension.RootElement.FlipText = ((bool)(resources.GetObject("numXDimension.RootElement.FlipText")));
            this.numXDimension.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("numXDimension.RootElement.Margin")));
            this.numXDimension.RootElement.Text = resources.GetString("numXDimension.RootElement.Text");
            this.numXDimension.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("numXDimension.RootElement.TextOrientation")));
            this.numXDimension.TabStop = false;
            this.numXDimension.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numXDimension.ValueChanged += new System.EventHandler(this.numXDimension_ValueChanged);
            // 
            // lblYDimension
            // 
            resources.ApplyResources(this.lblYDimension, "lblYDimension");
            this.lblYDimension.BackColor = System.Drawing.Color.Transparent;
            this.lblYDimension.Name = "lblYDimension";
            this.lblYDimension.RootElement.AccessibleDescription = resources.GetString("lblYDimension.RootElement.AccessibleDescription");
            this.lblYDimension.RootElement.AccessibleName = resources.GetString("lblYDimension.RootElement.AccessibleName");
            this.lblYDimension.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblYDimension.RootElement.Alignment")));
            this.lblYDimension.RootElement.AngleTransform = ((float)(resources.GetObject("lblYDimension.RootElement.AngleTransform")));
            this.lblYDimension.RootElement.FlipText = ((bool)(resources.GetObject("lblYDimension.RootElement.FlipText")));
            this.lblYDimension.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblYDimension.RootElement.Margin")));
            this.lblYDimension.RootElement.Text = resources.GetString("lblYDimension.RootElement.Text");
            this.lblYDimension.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblYDimension.RootElement.TextOrientation")));
            // 
            // lblXDimension
            // 
            resources.ApplyResources(this.lblXDimension, "lblXDimension");
            this.lblXDimension.BackColor = System.Drawing.Color.Transparent;
            this.lblXDimension.Name = "lblXDimension";
            this.lblXDimension.RootElement.AccessibleDescription = resources.GetString("lblXDimension.RootElement.AccessibleDescription");
            this.lblXDimension.RootElement.AccessibleName = resources.GetString("lblXDimension.RootElement.AccessibleName");
            this.lblXDimension.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblXDimension.RootElement.Alignment")));
            this.lblXDimension.RootElement.AngleTransform = ((float)(resources.GetObject("lblXDimension.RootElement.AngleTransform")));
            this.lblXDimension.RootElement.FlipText = ((bool)(resources.GetObject("lblXDimension.RootElement.FlipText")));
            this.lblXDimension.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblXDimension.RootElement.Margin")));
            this.lblXDimension.RootElement.Text = resources.GetString("lblXDimension.RootElement.Text");
            this.lblXDimension.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblXDimension.RootElement.TextOrientation")));
            // 
            // lblYUnits
            // 
            resources.ApplyResources(this.lblYUnits, "lblYUnits");
            this.lblYUnits.BackColor = System.Drawing.Color.Transparent;
            this.lblYUnits.Name = "lblYUnits";
            this.lblYUnits.RootElement.AccessibleDescription = resources.GetString("lblYUnits.RootElement.AccessibleDescription");
            this.lblYUnits.RootElement.AccessibleName = resources.GetString("lblYUnits.RootElement.AccessibleName");
            this.lblYUnits.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblYUnits.RootElement.Alignment")));
            this.lblYUnits.RootElement.AngleTransform = ((float)(resources.GetObject("lblYUnits.RootElement.AngleTransform")));
            this.lblYUnits.RootElement.FlipText = ((bool)(resources.GetObject("lblYUnits.RootElement.FlipText")));
            this.lblYUnits.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblYUnits.RootElement.Margin")));
            this.lblYUnits.RootElement.Text = resources.GetString("lblYUnits.RootElement.Text");
            this.lblYUnits.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblYUnits.RootElement.TextOrientation")));
            // 
            // cboUnits
            // 
            resources.ApplyResources(this.cboUnits, "cboUnits");
            this.tableLayoutPanel6.SetColumnSpan(this.cboUnits, 2);
            this.cboUnits.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboUnits.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboUnits.Name = "cboUnits";
            this.cboUnits.RootElement.AccessibleDescription = resources.GetString("cboUnits.RootElement.AccessibleDescription");
            this.cboUnits.RootElement.AccessibleName = resources.GetString("cboUnits.RootElement.AccessibleName");
            this.cboUnits.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cboUnits.RootElement.Alignment")));
            this.cboUnits.RootElement.AngleTransform = ((float)(resources.GetObject("cboUnits.RootElement.AngleTransform")));
            this.cboUnits.RootElement.FlipText = ((bool)(resources.GetObject("cboUnits.RootElement.FlipText")));
            this.cboUnits.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cboUnits.RootElement.Margin")));
            this.cboUnits.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboUnits.RootElement.Text = resources.GetString("cboUnits.RootElement.Text");
            this.cboUnits.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cboUnits.RootElement.TextOrientation")));
            this.cboUnits.SelectedTextValue = null;
            this.cboUnits.SuspendSelectionEvents = false;
            // 
            // lblUnits
            // 
            resources.ApplyResources(this.lblUnits, "lblUnits");
            this.lblUnits.BackColor = System.Drawing.Color.Transparent;
            this.lblUnits.Name = "lblUnits";
            this.lblUnits.RootElement.AccessibleDescription = resources.GetString("lblUnits.RootElement.AccessibleDescription");
            this.lblUnits.RootElement.AccessibleName = resources.GetString("lblUnits.RootElement.AccessibleName");
            this.lblUnits.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblUnits.RootElement.Alignment")));
            this.lblUnits.RootElement.AngleTransform = ((float)(resources.GetObject("lblUnits.RootElement.AngleTransform")));
            this.lblUnits.RootElement.FlipText = ((bool)(resources.GetObject("lblUnits.RootElement.FlipText")));
            this.lblUnits.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblUnits.RootElement.Margin")));
            this.lblUnits.RootElement.Text = resources.GetString("lblUnits.RootElement.Text");
            this.lblUnits.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblUnits.RootElement.TextOrientation")));
            // 
            // lblXUnits
            // 
            resources.ApplyResources(this.lblXUnits, "lblXUnits");
            this.lblXUnits.BackColor = System.Drawing.Color.Transparent;
            this.lblXUnits.Name = "lblXUnits";
            this.lblXUnits.RootElement.AccessibleDescription = resources.GetString("lblXUnits.RootElement.AccessibleDescription");
            this.lblXUnits.RootElement.AccessibleName = resources.GetString("lblXUnits.RootElement.AccessibleName");
            this.lblXUnits.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblXUnits.RootElement.Alignment")));
            this.lblXUnits.RootElement.AngleTransform = ((float)(resources.GetObject("lblXUnits.RootElement.AngleTransform")));
            this.lblXUnits.RootElement.FlipText = ((bool)(resources.GetObject("lblXUnits.RootElement.FlipText")));
            this.lblXUnits.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblXUnits.RootElement.Margin")));
            this.lblXUnits.RootElement.Text = resources.GetString("lblXUnits.RootElement.Text");
            this.lblXUnits.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblXUnits.RootElement.TextOrientation")));
            // 
            // lblRowOffset
            // 
            resources.ApplyResources(this.lblRowOffset, "lblRowOffset");
            this.lblRowOffset.BackColor = System.Drawing.Color.Transparent;
            this.lblRowOffset.Name = "lblRowOffset";
            this.lblRowOffset.RootElement.AccessibleDescription = resources.GetString("lblRowOffset.RootElement.AccessibleDescription");
            this.lblRowOffset.RootElement.AccessibleName = resources.GetString("lblRowOffset.RootElement.AccessibleName");
            this.lblRowOffset.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblRowOffset.RootElement.Alignment")));
            this.lblRowOffset.RootElement.AngleTransform = ((float)(resources.GetObject("lblRowOffset.RootElement.AngleTransform")));
            this.lblRowOffset.RootElement.FlipText = ((bool)(resources.GetObject("lblRowOffset.RootElement.FlipText")));
            this.lblRowOffset.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblRowOffset.RootElement.Margin")));
            this.lblRowOffset.RootElement.Text = resources.GetString("lblRowOffset.RootElement.Text");
            this.lblRowOffset.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblRowOffset.RootElement.TextOrientation")));
            // 
            // numRowOffset
            // 
            resources.ApplyResources(this.numRowOffset, "numRowOffset");
            this.numRowOffset.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numRowOffset.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numRowOffset.Minimum = new decimal(new int[] { 999999, 0, 0, -2147483648 });
            this.numRowOffset.Name = "numRowOffset";
            this.numRowOffset.RootElement.AccessibleDescription = resources.GetString("numRowOffset.RootElement.AccessibleDescription");
            this.numRowOffset.RootElement.AccessibleName = resources.GetString("numRowOffset.RootElement.AccessibleName");
            this.numRowOffset.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("numRowOffset.RootElement.Alignment")));
            this.numRowOffset.RootElement.AngleTransform = ((float)(resources.GetObject("numRowOffset.RootElement.AngleTransform")));
            this.numRowOffset.RootElement.FlipText = ((bool)(resources.GetObject("numRowOffset.RootElement.FlipText")));
            this.numRowOffset.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("numRowOffset.RootElement.Margin")));
            this.numRowOffset.RootElement.Text = resources.GetString("numRowOffset.RootElement.Text");
            this.numRowOffset.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("numRowOffset.RootElement.TextOrientation")));
            this.numRowOffset.TabStop = false;
            this.numRowOffset.ValueChanged += new System.EventHandler(this.numRowOffset_ValueChanged);
            // 
            // lblColumnOffset
            // 
            resources.ApplyResources(this.lblColumnOffset, "lblColumnOffset");
            this.lblColumnOffset.BackColor = System.Drawing.Color.Transparent;
            this.lblColumnOffset.Name = "lblColumnOffset";
            this.lblColumnOffset.RootElement.AccessibleDescription = resources.GetString("lblColumnOffset.RootElement.AccessibleDescription");
            this.lblColumnOffset.RootElement.AccessibleName = resources.GetString("lblColumnOffset.RootElement.AccessibleName");
            this.lblColumnOffset.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblColumnOffset.RootElement.Alignment")));
            this.lblColumnOffset.RootElement.AngleTransform = ((float)(resources.GetObject("lblColumnOffset.RootElement.AngleTransform")));
            this.lblColumnOffset.RootElement.FlipText = ((bool)(resources.GetObject("lblColumnOffset.RootElement.FlipText")));
            this.lblColumnOffset.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblColumnOffset.RootElement.Margin")));
            this.lblColumnOffset.RootElement.Text = resources.GetString("lblColumnOffset.RootElement.Text");
            this.lblColumnOffset.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblColumnOffset.RootElement.TextOrientation")));
            // 
            // numColumnOffset
            // 
            resources.ApplyResources(this.numColumnOffset, "numColumnOffset");
            this.numColumnOffset.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numColumnOffset.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numColumnOffset.Minimum = new decimal(new int[] { 999999, 0, 0, -2147483648 });
            this.numColumnOffset.Name = "numColumnOffset";
            this.numColumnOffset.RootElement.AccessibleDescription = resources.GetString("numColumnOffset.RootElement.AccessibleDescription");
            this.numColumnOffset.RootElement.AccessibleName = resources.GetString("numColumnOffset.RootElement.AccessibleName");
            this.numColumnOffset.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("numColumnOffset.RootElement.Alignment")));
            this.numColumnOffset.RootElement.AngleTransform = ((float)(resources.GetObject("numColumnOffset.RootElement.AngleTransform")));
            this.numColumnOffset.RootElement.FlipText = ((bool)(resources.GetObject("numColumnOffset.RootElement.FlipText")));
            this.numColumnOffset.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("numColumnOffset.RootElement.Margin")));
            this.numColumnOffset.RootElement.Text = resources.GetString("numColumnOffset.RootElement.Text");
            this.numColumnOffset.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("numColumnOffset.RootElement.TextOrientation")));
            this.numColumnOffset.TabStop = false;
            this.numColumnOffset.ValueChanged += new System.EventHandler(this.numColumnOffset_ValueChanged);
            // 
            // btnEditModel
            // 
            resources.ApplyResources(this.btnEditModel, "btnEditModel");
            this.btnEditModel.Name = "btnEditModel";
            this.btnEditModel.RootElement.AccessibleDescription = resources.GetString("btnEditModel.RootElement.AccessibleDescription");
            this.btnEditModel.RootElement.AccessibleName = resources.GetString("btnEditModel.RootElement.AccessibleName");
            this.btnEditModel.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnEditModel.RootElement.Alignment")));
            this.btnEditModel.RootElement.AngleTransform = ((float)(resources.GetObject("btnEditModel.RootElement.AngleTransform")));
            this.btnEditModel.RootElement.FlipText = ((bool)(resources.GetObject("btnEditModel.RootElement.FlipText")));
            this.btnEditModel.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnEditModel.RootElement.Margin")));
            this.btnEditModel.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnEditModel.RootElement.Text = resources.GetString("btnEditModel.RootElement.Text");
            this.btnEditModel.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnEditModel.RootElement.TextOrientation")));
            this.btnEditModel.Click += new System.EventHandler(this.btnEditModel_Click);
            // 
            // btnCalibrate
            // 
            resources.ApplyResources(this.btnCalibrate, "btnCalibrate");
            this.btnCalibrate.Name = "btnCalibrate";
            this.btnCalibrate.RootElement.AccessibleDescription = resources.GetString("btnCalibrate.RootElement.AccessibleDescription");
            this.btnCalibrate.RootElement.AccessibleName = resources.GetString("btnCalibrate.RootElement.AccessibleName");
            this.btnCalibrate.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCalibrate.RootElement.Alignment")));
            this.btnCalibrate.RootElement.AngleTransform = ((float)(resources.GetObject("btnCalibrate.RootElement.AngleTransform")));
            this.btnCalibrate.RootElement.FlipText = ((bool)(resources.GetObject("btnCalibrate.RootElement.FlipText")));
            this.btnCalibrate.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnCalibrate.RootElement.Margin")));
            this.btnCalibrate.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnCalibrate.RootElement.Text = resources.GetString("btnCalibrate.RootElement.Text");
            this.btnCalibrate.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnCalibrate.RootElement.TextOrientation")));
            this.btnCalibrate.Click += new System.EventHandler(this.btnCalibrate_Click);
            // 
            // lblError
            // 
            resources.ApplyResources(this.lblError, "lblError");
            this.lblError.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel6.SetColumnSpan(this.lblError, 2);
            this.lblError.ForeColor = System.Drawing.Color.Red;
            this.lblError.Name = "lblError";
            this.lblError.RootElement.AccessibleDescription = resources.GetString("lblError.RootElement.AccessibleDescription");
            this.lblError.RootElement.AccessibleName = resources.GetString("lblError.RootElement.AccessibleName");
            this.lblError.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblError.RootElement.Alignment")));
            this.lblError.RootElement.AngleTransform = ((float)(resources.GetObject("lblError.RootElement.AngleTransform")));
            this.lblError.RootElement.FlipText = ((bool)(resources.GetObject("lblError.RootElement.FlipText")));
            this.lblError.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblError.RootElement.Margin")));
            this.lblError.RootElement.MaxSize = new System.Drawing.Size(0, 0);
            this.lblError.RootElement.Text = resources.GetString("lblError.RootElement.Text");
            this.lblError.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblError.RootElement.TextOrientation")));
            this.lblError.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCalibratedImageNotAvailable
            // 
            resources.ApplyResources(this.lblCalibratedImageNotAvailable, "lblCalibratedImageNotAvailable");
            this.lblCalibratedImageNotAvailable.BackColor = System.Drawing.Color.Transparent;
            this.lblCalibratedImageNotAvailable.Name = "lblCalibratedImageNotAvailable";
            this.lblCalibratedImageNotAvailable.RootElement.AccessibleDescription = resources.GetString("lblCalibratedImageNotAvailable.RootElement.AccessibleDescription");
            this.lblCalibratedImageNotAvailable.RootElement.AccessibleName = resources.GetString("lblCalibratedImageNotAvailable.RootElement.AccessibleName");
            this.lblCalibratedImageNotAvailable.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCalibratedImageNotAvailable.RootElement.Alignment")));
            this.lblCalibratedImageNotAvailable.RootElement.AngleTransform = ((float)(resources.GetObject("lblCalibratedImageNotAvailable.RootElement.AngleTransform")));
            this.lblCalibratedImageNotAvailable.RootElement.FlipText = ((bool)(resources.GetObject("lblCalibratedImageNotAvailable.RootElement.FlipText")));
            this.lblCalibratedImageNotAvailable.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblCalibratedImageNotAvailable.RootElement.Margin")));
            this.lblCalibratedImageNotAvailable.RootElement.Text = resources.GetString("lblCalibratedImageNotAvailable.RootElement.Text");
            this.lblCalibratedImageNotAvailable.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblCalibratedImageNotAvailable.RootElement.TextOrientation")));
            this.lblCalibratedImageNotAvailable.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblModelImage
            // 
            resources.ApplyResources(this.lblModelImage, "lblModelImage");
            this.lblModelImage.BackColor = System.Drawing.Color.Transparent;
            this.lblModelImage.Name = "lblModelImage";
            this.lblModelImage.RootElement.AccessibleDescription = resources.GetString("lblModelImage.RootElement.AccessibleDescription");
            this.lblModelImage.RootElement.AccessibleName = resources.GetString("lblModelImage.RootElement.AccessibleName");
            this.lblModelImage.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblModelImage.RootElement.Alignment")));
            this.lblModelImage.RootElement.AngleTransform = ((float)(resources.GetObject("lblModelImage.RootElement.AngleTransform")));
            this.lblModelImage.RootElement.FlipText = ((bool)(resources.GetObject("lblModelImage.RootElement.FlipText")));
            this.lblModelImage.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblModelImage.RootElement.Margin")));
            this.lblModelImage.RootElement.Text = resources.GetString("lblModelImage.RootElement.Text");
            this.lblModelImage.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblModelImage.RootElement.TextOrientation")));
            this.lblModelImage.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCalibrationImage
            // 
            resources.ApplyResources(this.lblCalibrationImage, "lblCalibrationImage");
            this.lblCalibrationImage.BackColor = System.Drawing.Color.Transparent;
            this.lblCalibrationImage.Name = "lblCalibrationImage";
            this.lblCalibrationImage.RootElement.AccessibleDescription = resources.GetString("lblCalibrationImage.RootElement.AccessibleDescription");
            this.lblCalibrationImage.RootElement.AccessibleName = resources.GetString("lblCalibrationImage.RootElement.AccessibleName");
            this.lblCalibrationImage.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCalibrationImage.RootElement.Alignment")));
            this.lblCalibrationImage.RootElement.AngleTransform = ((float)(resources.GetObject("lblCalibrationImage.RootElement.AngleTransform")));
            this.lblCalibrationImage.RootElement.FlipText = ((bool)(resources.GetObject("lblCalibrationImage.RootElement.FlipText")));
            this.lblCalibrationImage.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblCalibrationImage.RootElement.Margin")));
            this.lblCalibrationImage.RootElement.Text = resources.GetString("lblCalibrationImage.RootElement.Text");
            this.lblCalibrationImage.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblCalibrationImage.RootElement.TextOrientation")));
            this.lblCalibrationImage.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel1, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.grpOkCancel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupPanel1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 3, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblTrainedImageNotAvailable);
            this.panel1.Controls.Add(this.pboxTrained);
            this.panel1.Controls.Add(this.lblModelImage);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // pboxTrained
            // 
            this.pboxTrained.BackColor = System.Drawing.Color.Transparent;
            this.pboxTrained.BkgroundImage = null;
            this.pboxTrained.Circle = new System.Drawing.Point(0, 0);
            this.pboxTrained.ClassicOrientation = false;
            this.pboxTrained.DimensionString = null;
            resources.ApplyResources(this.pboxTrained, "pboxTrained");
            this.pboxTrained.Edge1 = new System.Drawing.Point(0, 0);
            this.pboxTrained.Edge2 = new System.Drawing.Point(0, 0);
            this.pboxTrained.ImageHeight = 480;
            this.pboxTrained.ImageWidth = 640;
            this.pboxTrained.Name = "pboxTrained";
            this.pboxTrained.Radius = 0;
            this.pboxTrained.Shape = CalibrationShape.Nothing;
            this.pboxTrained.ShowAxes = false;
            this.pboxTrained.TabStop = false;
            this.pboxTrained.Type = CalibrationType.NinePoint;
            this.pboxTrained.YEdge1 = new System.Drawing.Point(0, 0);
            this.pboxTrained.YEdge2 = new System.Drawing.Point(0, 0);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblCalibratedImageNotAvailable);
            this.panel2.Controls.Add(this.pboxCalibrated);
            this.panel2.Controls.Add(this.lblCalibrationImage);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // pboxCalibrated
            // 
            this.pboxCalibrated.BackColor = System.Drawing.Color.Transparent;
            this.pboxCalibrated.BkgroundImage = null;
            this.pboxCalibrated.Circle = new System.Drawing.Point(0, 0);
            this.pboxCalibrated.ClassicOrientation = false;
            this.pboxCalibrated.DimensionString = null;
            resources.ApplyResources(this.pboxCalibrated, "pboxCalibrated");
            this.pboxCalibrated.Edge1 = new System.Drawing.Point(0, 0);
            this.pboxCalibrated.Edge2 = new System.Drawing.Point(0, 0);
            this.pboxCalibrated.ImageHeight = 480;
            this.pboxCalibrated.ImageWidth = 640;
            this.pboxCalibrated.Name = "pboxCalibrated";
            this.pboxCalibrated.Radius = 0;
            this.pboxCalibrated.Shape = CalibrationShape.Grid;
            this.pboxCalibrated.ShowAxes = false;
            this.pboxCalibrated.TabStop = false;
            this.pboxCalibrated.Type = CalibrationType.NinePoint;
            this.pboxCalibrated.YEdge1 = new System.Drawing.Point(0, 0);
            this.pboxCalibrated.YEdge2 = new System.Drawing.Point(0, 0);
            // 
            // NinePointCalibrationControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "NinePointCalibrationControl";
            ((System.ComponentModel.ISupportInitialize)(this.lblTrainedImageNotAvailable)).EndInit();
            this.grpOkCancel.ResumeLayout(false);
            this.grpOkCancel.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTrain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblInstructions)).EndInit();
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numYDimension)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numXDimension)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblYDimension)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblXDimension)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblYUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblXUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRowOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRowOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblColumnOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numColumnOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditModel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCalibrate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCalibratedImageNotAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblModelImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCalibrationImage)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
