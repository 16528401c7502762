/*
 * Binds an IFeatureCalibration method object to an editor made of a calibrate panel, a
 * feature-selection panel, two select buttons and a graph that draws the calibration image and
 * feature points. Property setters push values into the child controls and the graph. Events from
 * the child controls flow back through the Callbacks handlers into the calibration method, and
 * most of those handlers mark the control Dirty. The display's state gates the select buttons, and
 * together with CalibrateEnabled it gates the calibrate button. SelectFeaturesVisible swaps which
 * of the two panels is shown, resizes the layout columns to match, and toggles the parent method
 * control's calibration-type choice.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.EZBuilderView.ContextPane;
namespace Cognex.InSight.EZBuilderView.CalibrationMethods
{
    public partial class FeatureCalibrationControl : System.Windows.Forms.UserControl, ICalibrationMethodControl, ISetupImageAccessControl, IHaveLayoutConstraints
    {

        /// <summary>
        /// AutoExtract is set before AutoExtractChanged is subscribed, so any change event raised
        /// by that first assignment reaches no handler here. That matters because
        /// mCalibrationMethod is still null at this point. The constructor ends with
        /// SelectFeaturesVisible false, so the calibrate panel starts shown and the columns are
        /// sized for it.
        /// </summary>
        internal FeatureCalibrationControl()
        {
            InitializeComponent();
            ctlSelectFeatures.AutoExtract = true;
            ctlSelectFeatures.AutoExtractChanged += new EventHandler(ctlSelectFeatures_AutoExtractChanged);
            ctlSelectFeatures.OkClicked += new EventHandler(ctlSelectFeatures_OkClicked);
            ctlSelectFeatures.CancelClicked += new EventHandler(ctlSelectFeatures_CancelClicked);
            ctlCalibrate.ClassicOrientationChanged += new EventHandler(ctlCalibrate_ClassicOrientationChanged);
            ctlCalibrate.DimensionChanged += new EventHandler(ctlCalibrate_DimensionChanged);
            ctlCalibrate.YDimensionChanged += new EventHandler(ctlCalibrate_YDimensionChanged);
            ctlCalibrate.UnitsChanged += new EventHandler(ctlCalibrate_UnitsChanged);
            ctlCalibrate.CalibrateClicked += new EventHandler(ctlCalibrate_CalibrateClicked);
            SelectFeaturesVisible = false;
        }

        /// <summary>
        /// Called from Dispose(bool) in the designer part. Assigning null through both property
        /// setters unsubscribes this control from the display's StateChanged event and the method's
        /// Disposed event, so neither source keeps calling into a disposed control.
        /// </summary>
        private void DoDispose()
        {
            Display = null;
            CalibrationMethod = null;
        }


        // We want the select graphics shown only when the 
        // setup image is part of the calibrationeditor.
        private bool mSelectFeaturesVisible = false;
        /// <summary>
        /// The getter reads the child's Visible, which in WinForms also reports false while this
        /// control itself is not shown, so it can differ from mSelectFeaturesVisible.
        /// UpdateLayoutPanel reads the field, which always holds the last value assigned.
        /// </summary>
        internal bool SelectFeaturesVisible
        {
            get
            {
                return ctlSelectFeatures.Visible;
            }
            set
            {
                ctlSelectFeatures.Visible = value;
                ctlCalibrate.Visible = !value;
                mSelectFeaturesVisible = value;
                UpdateLayoutPanel();
                if (mCalibrationMethodControl != null)
                {
                    // The calibration-type selector is enabled only while the calibrate panel is
                    // shown: true here gives false, and false gives true. If
                    // mCalibrationMethodControl has not been set yet, this step is skipped.
                    mCalibrationMethodControl.CalibrationTypeEnabled = value ? false : true;//do the inverse
                }
            }
        }

        /// <summary>
        /// Gives the visible panel's column 100 percent of the width and lets the hidden panel's
        /// column autosize. Columns are found with GetColumn instead of fixed indices, so the
        /// designer's placement (calibrate in column 0, select in column 1) is not hard-coded here.
        /// Suspending layout around both style changes lets the table lay out once, at
        /// ResumeLayout(true).
        /// </summary>
        private void UpdateLayoutPanel()
        {
            tblMainLayout.SuspendLayout();
            int selectFeaturesColumn = tblMainLayout.GetColumn(ctlSelectFeatures);
            int calibrateColumn = tblMainLayout.GetColumn(ctlCalibrate);
            if (mSelectFeaturesVisible)
            {
                tblMainLayout.ColumnStyles[calibrateColumn] = new ColumnStyle(SizeType.AutoSize);
                tblMainLayout.ColumnStyles[selectFeaturesColumn] = new ColumnStyle(SizeType.Percent, 100f);
            }
            else
            {
                tblMainLayout.ColumnStyles[selectFeaturesColumn] = new ColumnStyle(SizeType.AutoSize);
                tblMainLayout.ColumnStyles[calibrateColumn] = new ColumnStyle(SizeType.Percent, 100f);
            }
            tblMainLayout.ResumeLayout(true);
        }

        #region State
        IFeatureCalibration mCalibrationMethod;

        /// <summary>
        /// Going through the CalibrationMethod setter also removes this handler from the method
        /// being disposed.
        /// </summary>
        void mCalibrationMethod_Disposed(object sender, EventArgs args)
        {
            CalibrationMethod = null;
        }
        public IFeatureCalibration CalibrationMethod
        {
            get
            {
                return mCalibrationMethod;
            }
            // Unhooks Disposed from the old method before replacing it. For a non-null method, the
            // setter first copies this control's Active flag into the method. It then loads the
            // method's orientation, units and both dimensions into the calibrate panel, so the
            // panel starts from the method's values.
            set
            {
                if (mCalibrationMethod != null)
                {
                    mCalibrationMethod.Disposed -= new EventHandler(mCalibrationMethod_Disposed);
                }
                mCalibrationMethod = value;
                if (mCalibrationMethod != null)
                {
                    mCalibrationMethod.Active = Active;
                    ctlCalibrate.ClassicOrientation = mCalibrationMethod.ClassicOrientation;
                    ctlCalibrate.Units = mCalibrationMethod.Units;
                    ctlCalibrate.Dimension = mCalibrationMethod.Dimension;
                    ctlCalibrate.YDimension = mCalibrationMethod.YDimension;

                    mCalibrationMethod.Disposed += new EventHandler(mCalibrationMethod_Disposed);
                }
            }
        }
        SolmetorInSightDisplay mDisplay;
        public SolmetorInSightDisplay Display
        {
            get
            {
                return mDisplay;
            }
            // Moves the StateChanged subscription from the old display to the new one; null simply
            // detaches. The buttons are not refreshed by this setter, only by the next
            // StateChanged.
            set
            {
                if (mDisplay != null)
                {
                    mDisplay.StateChanged -= new SolmetorDisplayStateChangedEventHandler(mDisplay_StateChanged);
                }
                mDisplay = value;
                if (mDisplay != null)
                {
                    mDisplay.StateChanged += new SolmetorDisplayStateChangedEventHandler(mDisplay_StateChanged);
                }
            }
        }
        /// <summary>
        /// The select buttons are enabled only while the display's state is Normal; any other state
        /// disables both. The calibrate button is recomputed through UpdateCalibrateEnabled, so the
        /// caller's CalibrateEnabled request is combined with the new state instead of being
        /// overwritten.
        /// </summary>
        void mDisplay_StateChanged(object sender, EventArgs e)
        {
            bool enable = mDisplay.State == SolmetorDisplayState.Normal;
            btnSelect.Enabled = enable;
            btnYSelect.Enabled = enable;
            UpdateCalibrateEnabled();
        }
        internal string SelectText
        {
            get
            {
                return btnSelect.Text;
            }
            set
            {
                btnSelect.Text = value;
            }
        }
        internal string YSelectText
        {
            get
            {
                return btnYSelect.Text;
            }
            set
            {
                btnYSelect.Text = value;
                // Any non-empty text shows both the Y select button and the calibrate panel's Y
                // fields; an empty string hides them.
                if (value.Length > 0)
                {
                    btnYSelect.Visible = true;
                    ctlCalibrate.ShowY = true;
                }
                else
                {
                    btnYSelect.Visible = false;
                    ctlCalibrate.ShowY = false;
                }
            }
        }
        internal string DimensionText
        {
            get
            {
                return ctlCalibrate.DimensionText;
            }
            set
            {
                ctlCalibrate.DimensionText = value;
            }
        }
        internal string YDimensionText
        {
            get
            {
                return ctlCalibrate.YDimensionText;
            }
            set
            {
                ctlCalibrate.YDimensionText = value;
            }
        }
        /// <summary>
        /// Holds the caller's request apart from what the calibrate panel actually shows, because
        /// the shown state also depends on the display.
        /// </summary>
        bool mCalibrateEnabled = false;
        internal bool CalibrateEnabled
        {
            get
            {
                return mCalibrateEnabled;
            }
            set
            {
                mCalibrateEnabled = value;
                UpdateCalibrateEnabled();
            }
        }
        void UpdateCalibrateEnabled()
        {
            // Example: with CalibrateEnabled true but Display null or in a state other than
            // Normal, the result is false. Calibrate is enabled only when the request is true and
            // the display is Normal.
            bool enable = Display != null && Display.State == SolmetorDisplayState.Normal;
            ctlCalibrate.CalibrateEnabled = CalibrateEnabled && enable;
        }
        #endregion
        #region Graph
        /// <summary>
        /// Like the other properties in this region, this one reads and writes the graph control
        /// directly and does no checking of its own.
        /// </summary>
        internal Bitmap Image
        {
            get
            {
                return Graph.BkgroundImage;
            }
            set
            {
                Graph.BkgroundImage = value;

            }
        }
        internal CalibrationShape Shape
        {
            get
            {
                return Graph.Shape;
            }
            set
            {
                Graph.Shape = value;
            }
        }

        internal string DimensionString
        {
            get
            {
                return Graph.DimensionString;
            }
            set
            {
                Graph.DimensionString = value;
            }
        }
        internal int ImageHeight
        {
            get
            {
                return Graph.ImageHeight;
            }
            set
            {
                Graph.ImageHeight = value;
            }
        }

        internal int ImageWidth
        {
            get
            {
                return Graph.ImageWidth;
            }
            set
            {
                Graph.ImageWidth = value;
            }
        }
        #endregion
        #region SelectFeatures
        internal bool AutoExtract
        {
            get
            {
                return ctlSelectFeatures.AutoExtract;
            }
            set
            {
                // The handler is detached while the value is assigned and reattached afterwards.
                // As a result, a change made through this property does not call
                // OnAutoExtractChanged or set Dirty; only changes raised by the select panel at
                // other times do.
                ctlSelectFeatures.AutoExtractChanged -= new EventHandler(ctlSelectFeatures_AutoExtractChanged);
                ctlSelectFeatures.AutoExtract = value;
                ctlSelectFeatures.AutoExtractChanged += new EventHandler(ctlSelectFeatures_AutoExtractChanged);
            }
        }


        internal string Instructions
        {
            get
            {
                return ctlSelectFeatures.Instructions;
            }
            set
            {
                ctlSelectFeatures.Instructions = value;
            }
        }

        /// <summary>
        /// The edge points, circle centre and radius are stored only in the graph; these properties
        /// have no backing fields in this control.
        /// </summary>
        internal System.Drawing.Point Edge1
        {
            get
            {
                return Graph.Edge1;
            }
            set
            {
                Graph.Edge1 = value;
            }
        }
        internal System.Drawing.Point Edge2
        {
            get
            {
                return Graph.Edge2;
            }
            set
            {
                Graph.Edge2 = value;
            }
        }
        internal System.Drawing.Point YEdge1
        {
            get
            {
                return Graph.YEdge1;
            }
            set
            {
                Graph.YEdge1 = value;
            }
        }
        internal System.Drawing.Point YEdge2
        {
            get
            {
                return Graph.YEdge2;
            }
            set
            {
                Graph.YEdge2 = value;
            }
        }
        internal System.Drawing.Point Circle
        {
            get
            {
                return Graph.Circle;
            }
            set
            {
                Graph.Circle = value;
            }
        }
        internal int Radius
        {
            get
            {
                return Graph.Radius;
            }
            set
            {
                Graph.Radius = value;
            }
        }
        #endregion
        internal string ErrorString
        {
            get
            {
                return ctlCalibrate.ErrorString;
            }
            set
            {
                ctlCalibrate.ErrorString = value;
            }
        }
        #region Callbacks
        /// <summary>
        /// Passes false for the main features; the Y button below passes true. Both buttons are
        /// disabled by mDisplay_StateChanged whenever the display's state is not Normal.
        /// </summary>
        void btnSelect_Click(System.Object sender, System.EventArgs e)
        {
            mCalibrationMethod.SelectFeatures(false);
        }


        void btnYSelect_Click(System.Object sender, System.EventArgs e)
        {
            mCalibrationMethod.SelectFeatures(true);
        }
        /// <summary>
        /// Every handler in this region that changes a method setting or completes an action sets
        /// Dirty. Only the cancel handler and the two select-button handlers leave Dirty unchanged.
        /// </summary>
        void ctlCalibrate_CalibrateClicked(object sender, EventArgs e)
        {
            mCalibrationMethod.OnCalibrate();
            Dirty = true;
        }

        void ctlCalibrate_UnitsChanged(object sender, EventArgs e)
        {
            mCalibrationMethod.Units = ctlCalibrate.Units;
            Dirty = true;
        }

        void ctlCalibrate_DimensionChanged(object sender, EventArgs e)
        {
            mCalibrationMethod.Dimension = ctlCalibrate.Dimension;
            Dirty = true;
        }

        void ctlCalibrate_YDimensionChanged(object sender, EventArgs e)
        {
            mCalibrationMethod.YDimension = ctlCalibrate.YDimension;
            Dirty = true;
        }

        /// <summary>
        /// The orientation goes to the method and also to the graph, so the drawing follows the
        /// choice made in the calibrate panel.
        /// </summary>
        void ctlCalibrate_ClassicOrientationChanged(object sender, EventArgs e)
        {
            mCalibrationMethod.ClassicOrientation = ctlCalibrate.ClassicOrientation;
            Graph.ClassicOrientation = ctlCalibrate.ClassicOrientation;
            Dirty = true;
        }
        void ctlSelectFeatures_AutoExtractChanged(object sender, System.EventArgs e)
        {
            mCalibrationMethod.OnAutoExtractChanged();
            Dirty = true;
        }

        void ctlSelectFeatures_OkClicked(object sender, System.EventArgs e)
        {
            mCalibrationMethod.OnOk();
            Dirty = true;
        }

        void ctlSelectFeatures_CancelClicked(object sender, System.EventArgs e)
        {
            mCalibrationMethod.OnCancel();
        }
        #endregion
        #region ICalibrationControl Members
        private bool mActive = false;
        /// <summary>
        /// The value is stored here and forwarded to the current method when there is one. The
        /// CalibrationMethod setter copies it into any method assigned later, so Active may be set
        /// before or after the method.
        /// </summary>
        public bool Active
        {
            get
            {
                return mActive;
            }
            set
            {
                mActive = value;
                if (mCalibrationMethod != null)
                {
                    mCalibrationMethod.Active = mActive;
                }
            }
        }
        bool mDirty = false;
        /// <summary>
        /// Nothing in this control sets this back to false; only the callbacks set it, and always
        /// to true.
        /// </summary>
        public bool Dirty
        {
            get
            {
                return mDirty;
            }
            set
            {
                mDirty = value;
            }
        }
        ContextPane.CalibrationMethodControl mCalibrationMethodControl;

        public ContextPane.CalibrationMethodControl CalibrationMethodControl
        {
            get
            {
                return mCalibrationMethodControl;
            }
            // Read only by SelectFeaturesVisible. Assigning it does not reapply the
            // calibration-type enabled state; that happens on the next SelectFeaturesVisible
            // assignment.
            set
            {
                mCalibrationMethodControl = value;
            }
        }

        #endregion

        #region IHaveLayoutConstraints Members
        /// <summary>
        /// Returns a fresh constraint object asking the host to autosize buttons. The result is the
        /// same every time and does not depend on any state of this control.
        /// </summary>
        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            return new LayoutConstraints()
            {
                ButtonsShouldAutosize = true
            };
        }
        #endregion
    }
}
