/*
 * Exposes a known X/Y scale calibration stored in spreadsheet cells found by tag within the
 * calibration's cell range. The constructor resolves the units, orientation and two scale cells
 * once and gives the scale cells symbolic tags. Every property then reads or writes its cell
 * through the EasyBuilder system. GetEditControls hands the UI one KnownXYScaleCalibrationControl
 * bound to this instance.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;


namespace Cognex.InSight.EZBuilderView.CalibrationMethods
{
    public class KnownXYScaleCalibration : EasyBuilderCalibration, IKnownXYSCaleCalibration
    {
        /// <summary>
        /// All locations start Invalid and are replaced in the constructor by whatever
        /// FindTaggedLocation returns.
        /// </summary>
        readonly SolmetorCellLocation mClassicOrientationLocation = SolmetorCellLocation.Invalid;
        SolmetorCellLocation mUnitsLocation = SolmetorCellLocation.Invalid;
        readonly SolmetorCellLocation mHorizontalScaleLocation = SolmetorCellLocation.Invalid;
        readonly SolmetorCellLocation mVerticalScaleLocation = SolmetorCellLocation.Invalid;

        public KnownXYScaleCalibration(EasyBuilderSystem easyBuilderSystem, SolmetorCellRange cellRange, Guid guid) :
                    base(easyBuilderSystem, cellRange, guid)
        {
            mUnitsLocation = FindTaggedLocation("Units");
            mClassicOrientationLocation = FindTaggedLocation("ClassicOrientation");
            mHorizontalScaleLocation = FindTaggedLocation("HorizontalScale");
            mVerticalScaleLocation = FindTaggedLocation("VerticalScale");

            // Only the scale cells are given symbolic tags; units and orientation are reached
            // solely through the stored locations.
            mEasyBuilderSystem.SetSymbolicTag(mHorizontalScaleLocation, "Calibration.Horizontal_Scale", EZBuilderView.Resources.EZBuilderView.CalibrationHorizontalScale, false);
            mEasyBuilderSystem.SetSymbolicTag(mVerticalScaleLocation, "Calibration.Vertical_Scale", EZBuilderView.Resources.EZBuilderView.CalibrationVerticalScale, false);
        }

        public override String BrowseName => "X/Y Scale";

        public override string DisplayName => EZBuilderView.Resources.EZBuilderView.KnownXYScale;
        public override List<Control> GetEditControls()
        {
            var list = new List<Control>();
            KnownXYScaleCalibrationControl control = new KnownXYScaleCalibrationControl();
            control.CalibrationMethod = this;
            list.Add(control);
            return list;
        }

        public bool ClassicOrientation
        {
            get => mEasyBuilderSystem.GetCheckbox(mClassicOrientationLocation);
            set => mEasyBuilderSystem.SetCheckbox(mClassicOrientationLocation, value);
        }

        public CalibrationUnits Units
        {
            get
            {
                // Millimeters is the fallback when the units cell location is invalid, results are
                // absent, or the cell is not a list box.
                CalibrationUnits result = CalibrationUnits.Millimeters;

                if (mUnitsLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                {
                    SolmetorCellListBox cell = mEasyBuilderSystem.InSight.Results.Cells[mUnitsLocation] as SolmetorCellListBox;
                    if (cell != null)
                    {
                        // The setter writes a list box index, and this getter casts the cell value
                        // through int to the enum, so the list order must match the enum's values.
                        result = (CalibrationUnits)(int)cell.Value;
                    }
                }
                return result;
            }

            set
            {
                // When the same checks fail, the write is skipped without notice.
                if (mUnitsLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                {
                    SolmetorCellListBox cell = mEasyBuilderSystem.InSight.Results.Cells[mUnitsLocation] as SolmetorCellListBox;
                    if (cell != null)
                    {
                        mEasyBuilderSystem.InSight.SetListBoxIndex(cell.Location, (int)value);
                        mEasyBuilderSystem.UpdateResults();
                    }
                }
            }
        }

        public double HorizontalScale
        {
            get => mEasyBuilderSystem.GetCellEditFloat(mHorizontalScaleLocation);
            // The value is narrowed to Single before it is stored, so a double such as 0.1 reads
            // back slightly different.
            set => mEasyBuilderSystem.SetCellEditFloat(mHorizontalScaleLocation, (Single)value);
        }
        public double VerticalScale
        {
            get => mEasyBuilderSystem.GetCellEditFloat(mVerticalScaleLocation);
            set => mEasyBuilderSystem.SetCellEditFloat(mVerticalScaleLocation, (Single)value);
        }
    }
}
