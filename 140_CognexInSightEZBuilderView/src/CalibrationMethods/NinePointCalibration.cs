/*
 * Binds the cells of a nine-point calibration snippet to typed properties that the edit UI uses.
 * The constructor resolves each tagged cell location once. After that, each property reads or
 * writes its cell through the EasyBuilder system and falls back to a default when the system or
 * the cell is missing. Model training takes two steps: OnEditModelClick opens an interactive
 * region edit, then OnTrainClick or OnCancelClick runs the display's accept or cancel command.
 * EditGraphicCompleted sends an accepted region to the sensor, clicks the train cell and raises
 * TrainComplete. Setting Active to true also relays the system's ResultsChanged through this
 * object until Active is cleared or the object is disposed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Graphic;
using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.EZBuilderView.CalibrationMethods
{
    public class NinePointCalibration : EasyBuilderCalibration
    {
        /// <summary>
        /// Every location starts as Invalid and is overwritten once in the constructor with
        /// whatever FindTaggedLocation returns for its tag. DisposeInternal puts them all back to
        /// Invalid.
        /// </summary>
        private SolmetorCellLocation mUnitsLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mXDimensionLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mYDimensionLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mActiveLocation = SolmetorCellLocation.Invalid;
        /// <summary>
        /// Backs the checkbox that the Active property reads and writes, while mActiveLocation is
        /// used only to attach a symbolic tag.
        /// </summary>
        private SolmetorCellLocation mEditLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mModelRegionLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mTrainModelLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mErrorStringLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mCalibrateLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mTrainedImageLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mCalibratedImageLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mRowOffsetLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mColumnOffsetLocation = SolmetorCellLocation.Invalid;
        /// <summary>
        /// The eight edge coordinate cells are read as floats and paired into the four edge Points.
        /// None of them receives a symbolic tag.
        /// </summary>
        private SolmetorCellLocation mXEdgeX1Location = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mXEdgeY1Location = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mXEdgeX2Location = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mXEdgeY2Location = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mYEdgeX1Location = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mYEdgeY1Location = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mYEdgeX2Location = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mYEdgeY2Location = SolmetorCellLocation.Invalid;

        /// <summary>
        /// The base constructor runs first, then each tag is looked up exactly once here. Later
        /// property access reuses the stored locations instead of searching again.
        /// </summary>
        internal NinePointCalibration(EasyBuilderSystem easyBuilderSystem, SolmetorCellRange cellRange, Guid guid) 
            : base(easyBuilderSystem, cellRange, guid)
        {
            mActiveLocation = FindTaggedLocation("Active");
            mEditLocation = FindTaggedLocation("Edit");
            mUnitsLocation = FindTaggedLocation("Units");
            mModelRegionLocation = FindTaggedLocation("Model");
            mTrainModelLocation = FindTaggedLocation("TrainModel");
            mXDimensionLocation = FindTaggedLocation("XDimension");
            mYDimensionLocation = FindTaggedLocation("YDimension");
            mErrorStringLocation = FindTaggedLocation("ErrorString");
            mCalibrateLocation = FindTaggedLocation("Calibrate");
            mTrainedImageLocation = FindTaggedLocation("TrainedImage");
            mCalibratedImageLocation = FindTaggedLocation("CalibratedImage");
            mRowOffsetLocation = FindTaggedLocation("RowOffset");
            mColumnOffsetLocation = FindTaggedLocation("ColumnOffset");
            mXEdgeX1Location = FindTaggedLocation("XEdgeX1");
            mXEdgeY1Location = FindTaggedLocation("XEdgeY1");
            mXEdgeX2Location = FindTaggedLocation("XEdgeX2");
            mXEdgeY2Location = FindTaggedLocation("XEdgeY2");
            mYEdgeX1Location = FindTaggedLocation("YEdgeX1");
            mYEdgeY1Location = FindTaggedLocation("YEdgeY1");
            mYEdgeX2Location = FindTaggedLocation("YEdgeX2");
            mYEdgeY2Location = FindTaggedLocation("YEdgeY2");
            // Called last because it tags the locations found above; passing true forces the
            // update.
            UpdateSymbolicTags(true);
        }

        /// <summary>
        /// Removes the relay handler that Active may have attached, so the system's event stops
        /// reaching this object; removing a handler that was never added is a no-op for a C# event.
        /// The locations are reset to Invalid after the base clean-up, so later setter and button
        /// calls take their IsValid-guarded no-op paths.
        /// </summary>
        protected override void DisposeInternal()
        {
            if (mEasyBuilderSystem != null)
            {
                mEasyBuilderSystem.ResultsChanged -= mEasyBuilderSystem_ResultsChanged;
            }
            base.DisposeInternal();
            mUnitsLocation = SolmetorCellLocation.Invalid;
            mXDimensionLocation = SolmetorCellLocation.Invalid;
            mYDimensionLocation = SolmetorCellLocation.Invalid;
            mActiveLocation = SolmetorCellLocation.Invalid;
            mEditLocation = SolmetorCellLocation.Invalid;
            mModelRegionLocation = SolmetorCellLocation.Invalid;
            mTrainModelLocation = SolmetorCellLocation.Invalid;
            mErrorStringLocation = SolmetorCellLocation.Invalid;
            mCalibrateLocation = SolmetorCellLocation.Invalid;
            mTrainedImageLocation = SolmetorCellLocation.Invalid;
            mCalibratedImageLocation = SolmetorCellLocation.Invalid;
            mRowOffsetLocation = SolmetorCellLocation.Invalid;
            mColumnOffsetLocation = SolmetorCellLocation.Invalid;
            mXEdgeX1Location = SolmetorCellLocation.Invalid;
            mXEdgeY1Location = SolmetorCellLocation.Invalid;
            mXEdgeX2Location = SolmetorCellLocation.Invalid;
            mXEdgeY2Location = SolmetorCellLocation.Invalid;
            mYEdgeX1Location = SolmetorCellLocation.Invalid;
            mYEdgeY1Location = SolmetorCellLocation.Invalid;
            mYEdgeX2Location = SolmetorCellLocation.Invalid;
            mYEdgeY2Location = SolmetorCellLocation.Invalid;
        }

        /// <summary>
        /// Runs the base tagging first, then gives ten of the cells a dotted symbolic name and a
        /// localized description. The edge and image cells stay untagged, and without a system
        /// nothing beyond the base call happens.
        /// </summary>
        public override void UpdateSymbolicTags(bool forceUpdate)
        {
            base.UpdateSymbolicTags(forceUpdate);
            if (mEasyBuilderSystem != null)
            {
                mEasyBuilderSystem.SetSymbolicTag(mActiveLocation, "Calibration.Active", Resources.EZBuilderView.CalibrationActive, forceUpdate);
                mEasyBuilderSystem.SetSymbolicTag(mUnitsLocation, "Calibration.Units", Resources.EZBuilderView.CalibrationUnits, forceUpdate);
                mEasyBuilderSystem.SetSymbolicTag(mModelRegionLocation, "Calibration.Model_Region", Resources.EZBuilderView.CalibrationModelRegion, forceUpdate);
                mEasyBuilderSystem.SetSymbolicTag(mTrainModelLocation, "Calibration.Train_Model", Resources.EZBuilderView.CalibrationTrainModel, forceUpdate);
                mEasyBuilderSystem.SetSymbolicTag(mXDimensionLocation, "Calibration.X_Dimension", Resources.EZBuilderView.CalibrationXDimension, forceUpdate);
                mEasyBuilderSystem.SetSymbolicTag(mYDimensionLocation, "Calibration.Y_Dimension", Resources.EZBuilderView.CalibrationYDimension, forceUpdate);
                mEasyBuilderSystem.SetSymbolicTag(mRowOffsetLocation, "Calibration.Row_Offset", Resources.EZBuilderView.CalibrationRowOffset, forceUpdate);
                mEasyBuilderSystem.SetSymbolicTag(mColumnOffsetLocation, "Calibration.Column_Offset", Resources.EZBuilderView.CalibrationColumnOffset, forceUpdate);
                mEasyBuilderSystem.SetSymbolicTag(mErrorStringLocation, "Calibration.Error_String", Resources.EZBuilderView.CalibrationErrorString, forceUpdate);
                mEasyBuilderSystem.SetSymbolicTag(mCalibrateLocation, "Calibration.Calibrate", Resources.EZBuilderView.CalibrationCalibrate, forceUpdate);
            }
        }

        /// <summary>
        /// A fixed, non-localized identifier, while DisplayName comes from localized resources.
        /// </summary>
        public override string BrowseName
        {
            get
            {
                return "9-Point";
            }
        }

        public override string DisplayName
        {
            get
            {
                return Resources.EZBuilderView.NinePoint;
            }
        }

        /// <summary>
        /// Returns a list holding one NinePointCalibrationControl, given the current image size and
        /// this object as its calibration method.
        /// </summary>
        public override List<Control> GetEditControls()
        {
            List<Control> controls = new List<Control>();
            NinePointCalibrationControl lNinePointCalibrationControl = new NinePointCalibrationControl();
            lNinePointCalibrationControl.ImageHeight = ImageHeight;
            lNinePointCalibrationControl.ImageWidth = ImageWidth;
            lNinePointCalibrationControl.CalibrationMethod = this;
            controls.Add(lNinePointCalibrationControl);
            return controls;
        }

        /// <summary>
        /// Falls back to 480 (ImageWidth falls back to 640) when there is no system or no sensor
        /// connection; otherwise the sensor's processor constants decide.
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

        /// <summary>
        /// The int cast truncates each float coordinate toward zero, so 123.9 becomes 123 and -0.7
        /// becomes 0. With no system the result is (0, 0).
        /// </summary>
        private Point GetEdgePoint(SolmetorCellLocation xLocation, SolmetorCellLocation yLocation)
        {
            Point p = new Point();
            if (mEasyBuilderSystem != null)
            {
                p.X = (int)mEasyBuilderSystem.GetCellFloat(xLocation);
                p.Y = (int)mEasyBuilderSystem.GetCellFloat(yLocation);
            }
            return p;
        }

        public Point XEdge1
        {
            get
            {
                return GetEdgePoint(mXEdgeX1Location, mXEdgeY1Location);
            }
        }

        public Point XEdge2
        {
            get
            {
                return GetEdgePoint(mXEdgeX2Location, mXEdgeY2Location);
            }
        }

        public Point YEdge1
        {
            get
            {
                return GetEdgePoint(mYEdgeX1Location, mYEdgeY1Location);
            }
        }

        public Point YEdge2
        {
            get
            {
                return GetEdgePoint(mYEdgeX2Location, mYEdgeY2Location);
            }
        }

        /// <summary>
        /// Casts the Units list box value to CalibrationUnits, so the enum's numbers must line up
        /// with the list entries. Pixels is returned when the location is invalid, no results exist
        /// or the cell is not a list box.
        /// </summary>
        public CalibrationUnits Units
        {
            get
            {
                CalibrationUnits units = CalibrationUnits.Pixels;
                if (mUnitsLocation.IsValid && mEasyBuilderSystem != null && mEasyBuilderSystem.InSight.Results != null)
                {
                    var cell = (mEasyBuilderSystem.InSight.Results.Cells[mUnitsLocation]) as SolmetorCellListBox;
                    if (cell != null)
                    {
                        units = (CalibrationUnits)(cell.Value);
                    }
                }
                return units;
            }
            // Writes the enum's integer as the list box index, then refreshes results so a
            // following get sees the new unit. For example, a value whose integer is 2 selects the
            // third entry.
            set
            {
                if (mUnitsLocation.IsValid && mEasyBuilderSystem != null && mEasyBuilderSystem.InSight.Results != null)
                {
                    var cell = (mEasyBuilderSystem.InSight.Results.Cells[mUnitsLocation]) as SolmetorCellListBox;
                    if (cell != null)
                    {
                        mEasyBuilderSystem.InSight.SetListBoxIndex(cell.Location, (int)value);
                        mEasyBuilderSystem.UpdateResults();
                    }
                }
            }
        }

        /// <summary>
        /// Returns an empty string when there is no system.
        /// </summary>
        public string ErrorString
        {
            get
            {
                if (mEasyBuilderSystem == null)
                {
                    return string.Empty;
                }
                return mEasyBuilderSystem.GetCellString(mErrorStringLocation);
            }
        }

        /// <summary>
        /// Returns a new copy of the first image graphic attached to the trained-image cell, or
        /// null if there is none. The intermediate bitmap from ToBitmap is disposed at once, so the
        /// caller owns the returned bitmap and must dispose it.
        /// </summary>
        public Bitmap TrainedImage
        {
            get
            {
                Bitmap image = null;
                if (mTrainedImageLocation.IsValid && mEasyBuilderSystem != null)
                {
                    foreach (SolmetorGraphic graphic in mEasyBuilderSystem.InSight.Results.Graphics)
                    {
                        if (mTrainedImageLocation.Equals(graphic.CellLocation) && graphic is SolmetorGraphicImage)
                        {
                            SolmetorGraphicImage gi = graphic as SolmetorGraphicImage;
                            using (Bitmap source = gi.Image.ToBitmap())
                            {
                                image = new Bitmap(source);
                            }
                            break;
                        }
                    }
                }
                return image;
            }
        }

        /// <summary>
        /// Uses the same scan, copy and ownership rule as TrainedImage, for the calibrated-image
        /// cell.
        /// </summary>
        public Bitmap CalibratedImage
        {
            get
            {
                Bitmap image = null;
                if (mCalibratedImageLocation.IsValid && mEasyBuilderSystem != null)
                {
                    foreach (SolmetorGraphic graphic in mEasyBuilderSystem.InSight.Results.Graphics)
                    {
                        if (mCalibratedImageLocation.Equals(graphic.CellLocation) && graphic is SolmetorGraphicImage)
                        {
                            SolmetorGraphicImage gi = graphic as SolmetorGraphicImage;
                            using (Bitmap source = gi.Image.ToBitmap())
                            {
                                image = new Bitmap(source);
                            }
                            break;
                        }
                    }
                }
                return image;
            }
        }

        /// <summary>
        /// True only when both offset cells were found in the range; a snippet lacking either tag
        /// has no offsets to edit.
        /// </summary>
        public bool OffsetsSupported
        {
            get
            {
                return mRowOffsetLocation.IsValid && mColumnOffsetLocation.IsValid;
            }
        }

        /// <summary>
        /// The getter returns 0.0 with no system. The setter narrows to float and writes only when
        /// the cell is an edit-float cell, and unlike the Units setter it does not refresh results.
        /// </summary>
        public double RowOffset
        {
            get
            {
                if (mEasyBuilderSystem == null)
                {
                    return 0.0;
                }
                return mEasyBuilderSystem.GetCellEditFloat(mRowOffsetLocation);
            }
            set
            {
                if (mRowOffsetLocation.IsValid && mEasyBuilderSystem != null && mEasyBuilderSystem.InSight.Results != null)
                {
                    var cell = (mEasyBuilderSystem.InSight.Results.Cells[mRowOffsetLocation]) as SolmetorCellEditFloat;
                    if (cell != null)
                    {
                        mEasyBuilderSystem.InSight.SetFloat(cell.Location, (float)value);
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as RowOffset, for the column offset cell.
        /// </summary>
        public double ColumnOffset
        {
            get
            {
                if (mEasyBuilderSystem == null)
                {
                    return 0.0;
                }
                return mEasyBuilderSystem.GetCellEditFloat(mColumnOffsetLocation);
            }
            set
            {
                if (mColumnOffsetLocation.IsValid && mEasyBuilderSystem != null && mEasyBuilderSystem.InSight.Results != null)
                {
                    var cell = (mEasyBuilderSystem.InSight.Results.Cells[mColumnOffsetLocation]) as SolmetorCellEditFloat;
                    if (cell != null)
                    {
                        mEasyBuilderSystem.InSight.SetFloat(cell.Location, (float)value);
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same read/write pattern for the X dimension. For example, 12.345678901 is
        /// stored as the nearest float, about 12.3456793.
        /// </summary>
        public double XDimension
        {
            get
            {
                if (mEasyBuilderSystem == null)
                {
                    return 0.0;
                }
                return mEasyBuilderSystem.GetCellEditFloat(mXDimensionLocation);
            }
            set
            {
                if (mXDimensionLocation.IsValid && mEasyBuilderSystem != null && mEasyBuilderSystem.InSight.Results != null)
                {
                    var cell = (mEasyBuilderSystem.InSight.Results.Cells[mXDimensionLocation]) as SolmetorCellEditFloat;
                    if (cell != null)
                    {
                        mEasyBuilderSystem.InSight.SetFloat(cell.Location, (float)value);
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same pattern again, for the Y dimension.
        /// </summary>
        public double YDimension
        {
            get
            {
                if (mEasyBuilderSystem == null)
                {
                    return 0.0;
                }
                return mEasyBuilderSystem.GetCellEditFloat(mYDimensionLocation);
            }
            set
            {
                if (mYDimensionLocation.IsValid && mEasyBuilderSystem != null && mEasyBuilderSystem.InSight.Results != null)
                {
                    var cell = (mEasyBuilderSystem.InSight.Results.Cells[mYDimensionLocation]) as SolmetorCellEditFloat;
                    if (cell != null)
                    {
                        mEasyBuilderSystem.InSight.SetFloat(cell.Location, (float)value);
                    }
                }
            }
        }

        /// <summary>
        /// The getter reads the Edit checkbox and is false when there is no system.
        /// </summary>
        public bool Active
        {
            get
            {
                return mEasyBuilderSystem != null && mEasyBuilderSystem.GetCheckbox(mEditLocation);
            }
            // Acts only on a real change, so setting true repeatedly never adds the relay handler
            // twice. The checkbox is written and results refreshed before the subscription
            // changes.
            set
            {
                if (Active != value && mEasyBuilderSystem != null)
                {
                    mEasyBuilderSystem.SetCheckbox(mEditLocation, value);
                    mEasyBuilderSystem.UpdateResults();
                    if (value)
                    {
                        mEasyBuilderSystem.ResultsChanged += mEasyBuilderSystem_ResultsChanged;
                    }
                    else
                    {
                        mEasyBuilderSystem.ResultsChanged -= mEasyBuilderSystem_ResultsChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Re-raises the system's event with this object as sender and empty arguments.
        /// </summary>
        void mEasyBuilderSystem_ResultsChanged(object sender, EventArgs e)
        {
            if (ResultsChanged != null)
            {
                ResultsChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raised at the end of every EditGraphicCompleted, whether or not training ran.
        /// </summary>
        public event EventHandler TrainComplete;

        /// <summary>
        /// Raised only after OnCalibrateClick has clicked the button cell and refreshed results.
        /// </summary>
        public event EventHandler CalibrationComplete;

        /// <summary>
        /// Raised only while Active is true, through the relay handler.
        /// </summary>
        public event EventHandler ResultsChanged;

        /// <summary>
        /// Builds an editable graphic from the model region cell and limits it to the system's edit
        /// bounds. It then turns off change suppression and starts an interactive edit of that
        /// single graphic, with EditGraphicCompleted as the completion callback.
        /// </summary>
        public void OnEditModelClick()
        {
            if (mEasyBuilderSystem == null)
            {
                return;
            }
            List<SolmetorEditableDisplayGraphic> graphics = new List<SolmetorEditableDisplayGraphic>();
            SolmetorEditableDisplayGraphic graphic = new EasyEditRegion(mModelRegionLocation).GetGraphic(mEasyBuilderSystem.InSight.Results.Cells);
            graphic.EditBounds = mEasyBuilderSystem.GetEditBounds();
            graphics.Add(graphic);
            mEasyBuilderSystem.Display.Edit.SuppressChanges(false);
            mEasyBuilderSystem.Display.EditInternalGraphics(graphics, graphic, null, EditGraphicCompleted);
        }

        /// <summary>
        /// Accepts the pending display edit. It never clicks the train cell itself; that is left to
        /// EditGraphicCompleted.
        /// </summary>
        public void OnTrainClick()
        {
            if (mEasyBuilderSystem == null)
            {
                return;
            }
            mEasyBuilderSystem.Display.Edit.AcceptChanges.Execute();
        }

        /// <summary>
        /// Mirrors the Enabled state of the calibrate button cell, and is false when the location
        /// is invalid or the cell is not a button.
        /// </summary>
        public bool CalibrateEnabled
        {
            get
            {
                bool enabled = false;
                if (mCalibrateLocation.IsValid && mEasyBuilderSystem != null)
                {
                    var cell = (mEasyBuilderSystem.InSight.Results.Cells[mCalibrateLocation]) as SolmetorCellButton;
                    if (cell != null)
                    {
                        enabled = cell.Enabled;
                    }
                }
                return enabled;
            }
        }

        /// <summary>
        /// Does nothing when the calibrate location is invalid or there is no system. Otherwise it
        /// clicks the cell, refreshes results so readers see calibrated values, then raises
        /// CalibrationComplete.
        /// </summary>
        public void OnCalibrateClick()
        {
            if (mCalibrateLocation.IsValid && mEasyBuilderSystem != null)
            {
                mEasyBuilderSystem.InSight.ClickButton(mCalibrateLocation);
                mEasyBuilderSystem.UpdateResults();
                if (CalibrationComplete != null)
                {
                    CalibrationComplete(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Runs the display's cancel command for the pending edit.
        /// </summary>
        public void OnCancelClick()
        {
            if (mEasyBuilderSystem == null)
            {
                return;
            }
            mEasyBuilderSystem.Display.Edit.CancelChanges.Execute();
        }

        /// <summary>
        /// Clicks the train-model button cell and refreshes results, and is skipped when that tag
        /// was not found.
        /// </summary>
        public void Train()
        {
            if (mEasyBuilderSystem == null)
            {
                return;
            }
            if (mTrainModelLocation.IsValid)
            {
                mEasyBuilderSystem.InSight.ClickButton(mTrainModelLocation);
                mEasyBuilderSystem.UpdateResults();
            }
        }

        /// <summary>
        /// The region is sent to the sensor and trained only when the edit was accepted and
        /// returned exactly one graphic that is a displayable region; a cancelled edit, or one
        /// returning two graphics, trains nothing. TrainComplete is raised in every case, so
        /// listeners should not assume a new model.
        /// </summary>
        private void EditGraphicCompleted(object sender, SolmetorEditEventArgs e)
        {
            if (e.Accept && e.Value is ISolmetorEditableDisplayGraphic[])
            {
                var graphics = e.Value as ISolmetorEditableDisplayGraphic[];
                if (graphics != null && graphics.Length == 1)
                {
                    var displayable = graphics[0] as SolmetorDisplayableRegion;
                    if (displayable != null)
                    {
                        mEasyBuilderSystem.InSight.SetEditGraphic(displayable.InSightGraphic);
                        Train();
                    }
                }
            }
            if (TrainComplete != null)
            {
                TrainComplete(this, EventArgs.Empty);
            }
        }
    }
}
