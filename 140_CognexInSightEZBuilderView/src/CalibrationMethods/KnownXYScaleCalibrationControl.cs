/*
 * Keeps a known X/Y scale calibration in sync with a small editor of an orientation checkbox, a
 * units dropdown and two scale fields. Assigning CalibrationMethod copies the calibration's values
 * into the controls through the private properties, each of which raises mUpdatingControls while
 * it writes. The change handlers see that flag and return, so loading values never writes them
 * back. When the user edits a control, its handler pushes the new value to the calibration and
 * shows any SolmetorNetworkException in a message box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Internal;
using Cognex.InSight.Net;

namespace Cognex.InSight.EZBuilderView.CalibrationMethods
{
    public partial class KnownXYScaleCalibrationControl : UserControl
    {
        public KnownXYScaleCalibrationControl()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because cboUnits is created there.
            InitializeUnitsDropDown();
        }

        /// <summary>
        /// Builds the list of units for the calibration dropdown
        /// </summary>
        private void InitializeUnitsDropDown()
        {
            // Items are added in index order 0 to 3, and Units casts SelectedIndex directly to
            // CalibrationUnits, so this order has to match the enum's values for each unit.
            cboUnits.Items.Add(EZBuilderView.Resources.EZBuilderView.Microns);
            cboUnits.Items.Add(EZBuilderView.Resources.EZBuilderView.Millimeters);
            cboUnits.Items.Add(EZBuilderView.Resources.EZBuilderView.Centimeters);
            cboUnits.Items.Add(EZBuilderView.Resources.EZBuilderView.Inches);
        }

        /// <summary>
        /// The calibration used to populate this control.
        /// </summary>
        public IKnownXYSCaleCalibration CalibrationMethod
        {
            get
            {
                return mCalibrationMethod;
            }
            set
            {
                // A null value is stored, but the controls keep showing the previous calibration's
                // values and every handler then does nothing.
                mCalibrationMethod = value;
                if (mCalibrationMethod != null)
                {
                    ClassicOrientation = mCalibrationMethod.ClassicOrientation;
                    // The graph is updated here by hand, because the guarded ClassicOrientation
                    // setter stops chkClassic_CheckedChanged, which would otherwise update it.
                    ctlGraph.ClassicOrientation = ClassicOrientation;
                    Units = mCalibrationMethod.Units;
                    HorizontalScale = mCalibrationMethod.HorizontalScale;
                    VerticalScale = mCalibrationMethod.VerticalScale;
                }
            }
        }

        /// <summary>
        /// The checked state of a controls' classic orientation checkbox
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        bool ClassicOrientation
        {
            get
            {
                return chkClassic.Checked;
            }
            set
            {
                try
                {
                    // Setting Checked raises CheckedChanged synchronously, so the flag must be up
                    // before the write to keep the handler from echoing the value back to the
                    // calibration.
                    mUpdatingControls = true;
                    chkClassic.Checked = value;
                }
                finally
                {
                    // The finally block clears the flag even if the write throws, so later user
                    // edits are not silently ignored.
                    mUpdatingControls = false;
                }
            }
        }

        /// <summary>
        /// The selected state of a control's units dropdown
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        CalibrationUnits Units
        {
            get
            {
                // If nothing is selected, SelectedIndex of -1 is cast to CalibrationUnits value
                // -1.
                return (CalibrationUnits)cboUnits.SelectedIndex;
            }
            set
            {
                try
                {
                    mUpdatingControls = true;
                    cboUnits.SelectedIndex = (int)value;
                }
                finally
                {
                    mUpdatingControls = false;
                }
            }
        }

        /// <summary>
        /// The value of a controls' horizontal scale position value
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        double HorizontalScale
        {
            get
            {
                // The decimal field value is widened to double. The designer's default of 0.1
                // comes from the decimal bits {1, 0, 0, 65536}, which mean 1 with a scale of 1.
                return (double)numHorizontalScale.Value;
            }
            set
            {
                try
                {
                    mUpdatingControls = true;
                    // The explicit double-to-decimal cast throws OverflowException for NaN,
                    // infinity or values beyond decimal range, and that exception is not caught
                    // here.
                    numHorizontalScale.Value = (decimal)value;
                }
                finally
                {
                    mUpdatingControls = false;
                }
            }
        }

        /// <summary>
        /// The value of a controls' vertical scale position value
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        double VerticalScale
        {
            get
            {
                return (double)numVerticalScale.Value;
            }
            set
            {
                try
                {
                    mUpdatingControls = true;
                    numVerticalScale.Value = (decimal)value;
                }
                finally
                {
                    mUpdatingControls = false;
                }
            }
        }

        private void chkClassic_CheckedChanged(object sender, EventArgs e)
        {
            // Returns while a property setter is loading values from the calibration, so
            // programmatic changes are not written back.
            if (mUpdatingControls)
            {
                return;
            }

            try
            {
                if (mCalibrationMethod != null)
                {
                    // If this write throws, the next line is skipped, so the graph keeps its old
                    // orientation while the checkbox shows the new state.
                    mCalibrationMethod.ClassicOrientation = ClassicOrientation;
                    ctlGraph.ClassicOrientation = ClassicOrientation;
                }
            }
            catch (SolmetorNetworkException ex)
            {
                // Only SolmetorNetworkException is caught. The control keeps the user's value even
                // though the calibration did not accept it.
                SolmetorMessageBox.Show(EZBuilderView.Resources.EZBuilderView.GeneralStringError, ex.Message);
            }
        }

        private void cboUnits_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            if (mUpdatingControls)
            {
                return;
            }

            try
            {
                if (mCalibrationMethod != null)
                {
                    // Sends the enum cast from the dropdown index, so the item order set in
                    // InitializeUnitsDropDown decides which unit the calibration receives.
                    mCalibrationMethod.Units = Units;
                }
            }
            catch (SolmetorNetworkException ex)
            {
                SolmetorMessageBox.Show(EZBuilderView.Resources.EZBuilderView.GeneralStringError, ex.Message);
            }
        }

        private void numHorizontalScale_ValueChanged(object sender, EventArgs e)
        {
            if (mUpdatingControls)
            {
                return;
            }

            try
            {
                if (mCalibrationMethod != null)
                {
                    // The numeric edit has AutoCommitOnTextChanged turned off, so this runs on a
                    // committed value rather than on each keystroke.
                    mCalibrationMethod.HorizontalScale = HorizontalScale;
                }
            }
            catch (SolmetorNetworkException ex)
            {
                SolmetorMessageBox.Show(EZBuilderView.Resources.EZBuilderView.GeneralStringError, ex.Message);
            }
        }

        private void numVerticalScale_ValueChanged(object sender, EventArgs e)
        {
            if (mUpdatingControls)
            {
                return;
            }

            try
            {
                if (mCalibrationMethod != null)
                {
                    mCalibrationMethod.VerticalScale = VerticalScale;
                }
            }
            catch (SolmetorNetworkException ex)
            {
                SolmetorMessageBox.Show(EZBuilderView.Resources.EZBuilderView.GeneralStringError, ex.Message);
            }
        }

        /// <summary>
        /// Set only inside the property setters, and cleared by their finally blocks.
        /// </summary>
        bool mUpdatingControls;
        /// <summary>
        /// Backing field for CalibrationMethod. Every handler checks it for null before writing.
        /// </summary>
        IKnownXYSCaleCalibration mCalibrationMethod;
    }
}
