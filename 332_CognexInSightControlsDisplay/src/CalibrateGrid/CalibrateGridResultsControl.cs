/*
 * Displays grid-calibration results in a WinForms user control. The constructor lays out the
 * labels, then attaches a CalibrateGridError drawer to pnlArea using the panel's size at that
 * moment. The interface setters write formatted numbers into labels, and the getters parse that
 * text back, so each label is the only store for its value. Feature data goes to mDataList, which
 * also holds the Display reference that Dispose clears.
 */
namespace Cognex.InSight.Controls.Display.CalibrateGrid
{
    using Cognex.InSight.Controls.UI;
    using System;
    using System.Security.Permissions;
    using System.Windows.Forms;
    using Cognex.InSight.Controls.Display.Resources;
    using Cognex.InSight.Controls.Display;

    /// <summary>
    ///     User control for Calibrate Grid Results.
    ///     Shows results from calibration.
    /// </summary>
    internal partial class CalibrateGridResultsControl : CalibrateGridControl, ICalibrateGridResultsView
    {
        #region Construction and Destruction


        readonly CalibrateGridError calError;


        #region Constructors

        public CalibrateGridResultsControl()
            : base()
        {
            InitializeComponent();

            this.pnlArea.SetDoubleBuffered( true );
            // This must follow InitializeComponent, because pnlArea and its resource-applied size
            // exist only after that call; the client rectangle is captured once here.
            calError = new CalibrateGridError(pnlArea.ClientRectangle, pnlArea);
            calError.BackColor = BackColor;

            // The trailing {0} is a composite-format placeholder left for the list to fill.
            this.mDataList.CalibratedLabel = InSightDisplay.CalibGridWorld + " {0}";
        }

        #endregion

        #endregion

        #region Properties

        public override string Step
        {
            get
            {
                return lblResults.Text;
            }
            set
            {
                lblResults.Text = value;
            }
        }

        public SolmetorInSightDisplay Display
        {
            get { return this.mDataList.Display; }
            set { this.mDataList.Display = value; }
        }

        int ICalibrateGridResultsView.FeaturesFound
        {
            get { return Convert.ToInt32(this.lblFeatureFound.Text); }
            set
            {
                if (value >= 0)
                {
                    this.lblFeatureFound.Text = value.ToString();
                }
                else
                {
                    this.lblFeatureFound.Text = "";
                }
            }
        }

        double ICalibrateGridResultsView.AvgError
        {
            get
            {
                return Convert.ToDouble(this.lblAvgError.Text);
            }
            set
            {
                if (value >= 0)
                {
                    // The value is rounded to three decimals, so 0.12345 shows as "0.123".
                    lblAvgError.Text = value.ToString("0.000");
                }
                else
                {
                    lblAvgError.Text = "";
                }
                // The drawer receives the raw value, negatives included, and Invalidate queues a
                // repaint; MaxError is not passed to the drawer.
                calError.AverageError = value;
                Invalidate();
            }
        }

        double ICalibrateGridResultsView.MaxError
        {
            get
            {
                return Convert.ToDouble(this.lblMaxError.Text);
            }
            set
            {
                if (value >= 0)
                {
                    this.lblMaxError.Text = value.ToString("0.000");
                }
                else
                {
                    this.lblMaxError.Text = "";
                }
            }
        }

        int  ICalibrateGridResultsView.TotalFeatures
        {
            // This reads and writes the same label as FeaturesFound, so whichever property was set
            // last is shown.
            get { return Convert.ToInt32(this.lblFeatureFound.Text); }
            set
            {
                if (value >= 0)
                {
                    this.lblFeatureFound.Text = value.ToString();
                }
                else
                {
                    this.lblFeatureFound.Text = "";
                }
            }
        }

        void ICalibrateGridResultsView.ShowResults( double[,] features )
        {
            this.mDataList.Features = features;
            // A null array both clears the list and disables it.
            this.mDataList.Enabled = features != null;
        }

        void ICalibrateGridResultsView.HideResults()
        {
            this.mDataList.Features = null;
            this.mDataList.Enabled = false;
        }

        bool  ICalibrateGridResultsView.ShowCalibrating
        {
            get { return this.pnlCalibrating.Visible; }
            set
            {
                this.pnlCalibrating.Visible = value;
                // Refresh repaints at once instead of waiting for the message loop as Invalidate
                // does.
                this.Refresh();
            }
        }
        #endregion Properties
    }
}
