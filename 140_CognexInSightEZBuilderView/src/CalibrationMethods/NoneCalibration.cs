/*
 * Represents the choice of no calibration, whose only setting is a classic-orientation checkbox
 * found by tag in the cell range. NoneCalibrationControl reaches that setting through
 * INoneCalibration. GetEditControls hands the control this object, a Nothing shape and the current
 * image size for its preview.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display.EZBuilder;

namespace Cognex.InSight.EZBuilderView.CalibrationMethods
{
    public class NoneCalibration : EasyBuilderCalibration, INoneCalibration
    {
        /// <summary>
        /// Readonly, so the tag is looked up once in the constructor and the location cannot change
        /// afterwards.
        /// </summary>
        private readonly SolmetorCellLocation mClassicOrientationLocation = SolmetorCellLocation.Invalid;

        internal NoneCalibration(EasyBuilderSystem easyBuilderSystem, SolmetorCellRange cellRange, Guid guid) : base(easyBuilderSystem, cellRange, guid)
        {
            mClassicOrientationLocation = FindTaggedLocation("ClassicOrientation");
        }

        public override string BrowseName
        {
            get
            {
                return "None";
            }
        }

        public override string DisplayName
        {
            get
            {
                return Resources.EZBuilderView.NoneCalibration;
            }
        }

        /// <summary>
        /// Returns one control, told to draw no calibration shape.
        /// </summary>
        public override List<Control> GetEditControls()
        {
            List<Control> controls = new List<Control>();
            NoneCalibrationControl lNoneCalibrationControl = new NoneCalibrationControl();
            lNoneCalibrationControl.CalibrationMethod = this;
            lNoneCalibrationControl.Shape = CalibrationShape.Nothing;
            lNoneCalibrationControl.ImageHeight = ImageHeight;
            lNoneCalibrationControl.ImageWidth = ImageWidth;
            controls.Add(lNoneCalibrationControl);
            return controls;
        }

        /// <summary>
        /// Reads and writes the checkbox cell directly, with no result refresh afterwards.
        /// </summary>
        public bool ClassicOrientation
        {
            get
            {
                return mEasyBuilderSystem.GetCheckbox(mClassicOrientationLocation);
            }
            set
            {
                mEasyBuilderSystem.SetCheckbox(mClassicOrientationLocation, value);
            }
        }

        /// <summary>
        /// Falls back to 640 by 480 when there is no system or no sensor; otherwise the sensor's
        /// processor constants decide.
        /// </summary>
        public int ImageHeight
        {
            get
            {
                int value = 480;
                if (mEasyBuilderSystem != null && mEasyBuilderSystem.InSight != null)
                {
                    value = mEasyBuilderSystem.InSight.Sensor.ProcessorConstants.ImageHeight;
                }
                return value;
            }
        }

        public int ImageWidth
        {
            get
            {
                int value = 640;
                if (mEasyBuilderSystem != null && mEasyBuilderSystem.InSight != null)
                {
                    value = mEasyBuilderSystem.InSight.Sensor.ProcessorConstants.ImageWidth;
                }
                return value;
            }
        }
    }
}
