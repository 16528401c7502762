/*
 * Maps tagged spreadsheet cells of a calibration step to typed properties and keeps a
 * FeatureCalibrationControl panel in step with the sensor's results. The constructor looks up each
 * cell location by tag, and the property accessors then read or write those cells through the
 * EasyBuilder system. Setting Active subscribes to ResultsChanged; on each results update the
 * handler copies one captured image into the panel, refreshes the calibrate-enabled state and
 * error text, and calls Update when the calibrated flag flips. OnCalibrate clicks the calibrate
 * button and arms that image capture, while OnOk and OnCancel close the display's edit session.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Graphic;
using System.Drawing;

namespace Cognex.InSight.EZBuilderView.CalibrationMethods
{
	public abstract class FeatureCalibrationBase : EasyBuilderCalibration
	{
		/// <summary>
		/// Backing field for FeatureControl; the setter keeps its Disposed handler attached to
		/// whichever panel is current.
		/// </summary>
		private FeatureCalibrationControl mControl;
		/// <summary>
		/// Calibrated value seen at the last results update. OnCalibrate and activation reset it to
		/// false, so a later true result counts as a change and triggers Update.
		/// </summary>
		private bool mLastCalibrated;

		/// <summary>
		/// Each location starts as Invalid, and the constructor overwrites the ones it looks up by
		/// tag; several accessors check IsValid before touching the cell.
		/// </summary>
		private readonly SolmetorCellLocation mUnitsLocation = SolmetorCellLocation.Invalid;
		private readonly SolmetorCellLocation mDimensionLocation = SolmetorCellLocation.Invalid;
		private readonly SolmetorCellLocation mYDimensionLocation = SolmetorCellLocation.Invalid;
		private readonly SolmetorCellLocation mClassicOrientationLocation = SolmetorCellLocation.Invalid;
		private readonly SolmetorCellLocation mCalibrateLocation = SolmetorCellLocation.Invalid;
		private readonly SolmetorCellLocation mDimensionStringLocation = SolmetorCellLocation.Invalid;
		private readonly SolmetorCellLocation mActiveLocation = SolmetorCellLocation.Invalid;
		private readonly SolmetorCellLocation mEdgeX1Location = SolmetorCellLocation.Invalid;
		private readonly SolmetorCellLocation mEdgeY1Location = SolmetorCellLocation.Invalid;
		private readonly SolmetorCellLocation mEdgeX2Location = SolmetorCellLocation.Invalid;
		private readonly SolmetorCellLocation mEdgeY2Location = SolmetorCellLocation.Invalid;
		private readonly SolmetorCellLocation mShowImageLocation = SolmetorCellLocation.Invalid;
		private readonly SolmetorCellLocation mCalibrateEnableLocation = SolmetorCellLocation.Invalid;
		private readonly SolmetorCellLocation mCalibratedLocation = SolmetorCellLocation.Invalid;
		private readonly SolmetorCellLocation mErrorStringLocation = SolmetorCellLocation.Invalid;

		/// <summary>
		/// Selection list that OnAutoExtractChanged empties when the edit mode switches.
		/// </summary>
		protected List<SolmetorEditableDisplayGraphic> mSelectedGraphics = new List<SolmetorEditableDisplayGraphic>();
		/// <summary>
		/// Graphics whose visibility OnAutoExtractChanged sets by graphic type.
		/// </summary>
		protected List<SolmetorEditableDisplayGraphic> mEditGraphics = new List<SolmetorEditableDisplayGraphic>();

		internal FeatureCalibrationBase(EasyBuilderSystem easyBuilderSystem, SolmetorCellRange cellRange, Guid guid)
			: base(easyBuilderSystem, cellRange, guid)
		{
			mUnitsLocation = this.FindTaggedLocation("Units");
			mDimensionLocation = this.FindTaggedLocation("Dimension");
			mYDimensionLocation = this.FindTaggedLocation("YDimension");
			mClassicOrientationLocation = this.FindTaggedLocation("ClassicOrientation");
			mCalibrateLocation = this.FindTaggedLocation("Calibrate");
			mDimensionStringLocation = this.FindTaggedLocation("Output:DimensionString");
			mActiveLocation = this.FindTaggedLocation("Active");
			mShowImageLocation = this.FindTaggedLocation("ShowImage");
			mCalibrateEnableLocation = this.FindTaggedLocation("CalibrateEnable");
			mCalibratedLocation = this.FindTaggedLocation("Calibrated");
			mErrorStringLocation = this.FindTaggedLocation("ErrorString");
		}

		/// <summary>
		/// Reuses the existing panel if there is one, but resets its shape, display and image size
		/// on every call.
		/// </summary>
		public override List<Control> GetEditControls()
		{
            List<Control> list = new List<Control>();
            if (this.FeatureControl == null)
            {
                this.FeatureControl = new FeatureCalibrationControl();
            }
            this.FeatureControl.Shape = CalibrationShape.Nothing;
            this.FeatureControl.Display = mEasyBuilderSystem.Display;
            this.FeatureControl.ImageHeight = ImageHeight;
            this.FeatureControl.ImageWidth = ImageWidth;
            // Removing the handler before adding it leaves exactly one subscription, even though
            // the setter may already have attached it.
            this.FeatureControl.Disposed -= new EventHandler(this.mControl_Disposed);
            this.FeatureControl.Disposed += new EventHandler(this.mControl_Disposed);
            list.Add(this.FeatureControl);
            return list;
		}

		/// <summary>
		/// Clearing the property here also detaches the handler, so the next GetEditControls call
		/// builds a fresh panel.
		/// </summary>
		protected void mControl_Disposed(object sender, EventArgs args)
		{
			FeatureControl = null;
		}

		protected FeatureCalibrationControl FeatureControl
		{
			get
			{
				return mControl;
			}
			set
			{
				// Detach from the old panel before replacing it, so that disposing a panel that is
				// no longer current cannot null out its successor.
				if (mControl != null)
				{
					mControl.Disposed -= new EventHandler(mControl_Disposed);
				}
				mControl = value;
				if (mControl != null)
				{
					mControl.Disposed += new EventHandler(mControl_Disposed);
				}
			}
		}

		protected override void DisposeInternal()
		{
			// Removing a handler that was never added has no effect, so this works whether or not
			// Active was ever set to true.
			if (mEasyBuilderSystem != null)
			{
				mEasyBuilderSystem.ResultsChanged -= mEasyBuilderSystem_ResultsChanged;
			}
			FeatureControl = null;
			base.DisposeInternal();
		}

		/// <summary>
		/// In auto-extract mode, lines and circles without edit flags are shown, while editable
		/// circles and every other graphic are hidden; manual mode reverses this. Example: with
		/// autoExtract true, a line becomes visible and a rectangle or an editable circle becomes
		/// hidden. Focus and selection are cleared afterward so that nothing hidden stays selected.
		/// </summary>
		public virtual void OnAutoExtractChanged() 
		{ 
			// Requires FeatureControl to be set, for example through GetEditControls.
			bool autoExtract = FeatureControl.AutoExtract; 
			foreach (SolmetorEditableDisplayGraphic graphic in mEditGraphics)
			{
				if (graphic is SolmetorDisplayableLine)
				{
					graphic.Visible = autoExtract;
				}
				else if (graphic is SolmetorDisplayableCircle)
				{
					if (graphic.EditFlags == SolmetorEditFlags.None)
					{
						graphic.Visible = autoExtract;
					}
					else
					{
						graphic.Visible = !autoExtract;
					}
				}
				else
				{
					graphic.Visible = !autoExtract;
				}
			}
			mEasyBuilderSystem.Display.InteractiveGraphics.SetFocusGraphic(null);
			mSelectedGraphics.Clear();
		}

		public void OnOk()
		{
			// Commits pending display edits when accepting them is allowed and otherwise cancels
			// them, so the edit session is left either way.
			if (mEasyBuilderSystem.Display.Edit.AcceptChanges.Enabled)
			{
				mEasyBuilderSystem.Display.Edit.AcceptChanges.Execute();
			}
			else
			{
				mEasyBuilderSystem.Display.Edit.CancelChanges.Execute();
			}
			FeatureControl.SelectFeaturesVisible = false;
		}

		public void OnCancel()
		{
			mEasyBuilderSystem.Display.Edit.CancelChanges.Execute();
			FeatureControl.SelectFeaturesVisible = false;
		}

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

		public CalibrationUnits Units
		{
			get
			{
				// Millimetres is the fallback when the location is invalid, no results exist, or
				// the cell is not a list box.
				CalibrationUnits units = CalibrationUnits.mm;
				if (mUnitsLocation.IsValid && (mEasyBuilderSystem.InSight.Results != null))
				{
					SolmetorCellListBox cell = mEasyBuilderSystem.InSight.Results.Cells[mUnitsLocation] as SolmetorCellListBox;
					if (cell != null)
					{
						// The list box's selected index is taken as the enum value, so the order
						// of the list entries must match the order of CalibrationUnits.
						units = (CalibrationUnits)cell.Value;
					}
				}
				return units;
			}
			set
			{
				if (mUnitsLocation.IsValid && (mEasyBuilderSystem.InSight.Results != null))
				{
					SolmetorCellListBox cell = mEasyBuilderSystem.InSight.Results.Cells[mUnitsLocation] as SolmetorCellListBox;
					if (cell != null)
					{
						mEasyBuilderSystem.InSight.SetListBoxIndex(cell.Location, (int)value);
						// Results are refreshed before reading DimensionString, so the panel shows
						// text that reflects the new units.
						mEasyBuilderSystem.UpdateResults();
						if (FeatureControl != null)
						{
							FeatureControl.DimensionString = DimensionString;
						}
					}
				}
			}
		}

		public double Dimension
		{
			get
			{
				return mEasyBuilderSystem.GetCellEditFloat(mDimensionLocation);
			}
			set
			{
				if (mDimensionLocation.IsValid && (mEasyBuilderSystem.InSight.Results != null))
				{
					SolmetorCellEditFloat cell = mEasyBuilderSystem.InSight.Results.Cells[mDimensionLocation] as SolmetorCellEditFloat;
					if (cell != null)
					{
						// The value is narrowed to float; for example, 0.1 is stored as about
						// 0.100000001.
						mEasyBuilderSystem.InSight.SetFloat(cell.Location, (float)value);
					}
				}
			}
		}

		public double YDimension
		{
			get
			{
				return mEasyBuilderSystem.GetCellEditFloat(mYDimensionLocation);
			}
			set
			{
				if (mYDimensionLocation.IsValid && (mEasyBuilderSystem.InSight.Results != null))
				{
					SolmetorCellEditFloat cell = mEasyBuilderSystem.InSight.Results.Cells[mYDimensionLocation] as SolmetorCellEditFloat;
					if (cell != null)
					{
						// Same float narrowing as Dimension, applied to the cell tagged
						// "YDimension".
						mEasyBuilderSystem.InSight.SetFloat(cell.Location, (float)value);
					}
				}
			}
		}

		public string DimensionString
		{
			get
			{
				// Empty whenever the system, the sensor, the location, the results or a string
				// cell is missing.
				string returnString = string.Empty;
				if (mEasyBuilderSystem != null && mEasyBuilderSystem.InSight != null && mDimensionStringLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
				{
					// As in Units, this getter checks that Results is non-null before
					// reading the cell.
					SolmetorCellString cell = mEasyBuilderSystem.InSight.Results.Cells[mDimensionStringLocation] as SolmetorCellString;
					if (cell != null)
					{
						returnString = cell.Text;
					}
				}
				return returnString;
			}
		}

		public virtual void OnCalibrate()
		{
			if (mEasyBuilderSystem != null && mEasyBuilderSystem.InSight != null && mCalibrateLocation.IsValid)
			{
				// Clearing the flag makes a calibrated result after this click show up as a
				// transition, and ShowImage arms the handler to capture the next image.
				mLastCalibrated = false;
				mEasyBuilderSystem.InSight.ClickButton(mCalibrateLocation);
				ShowImage = true;
			}
		}

		public bool Active
		{
			get
			{
				return mEasyBuilderSystem.GetCheckbox(mActiveLocation);
			}
			set
			{
				// Doing nothing when the value is unchanged prevents the handler from being
				// subscribed twice.
				if (Active != value)
				{
					mEasyBuilderSystem.SetCheckbox(mActiveLocation, value);
					if (value)
					{
						ShowImage = true;
						mLastCalibrated = false;
                        // Activation requires FeatureControl to be non-null.
                        FeatureControl.DimensionString = DimensionString;
						mEasyBuilderSystem.ResultsChanged += new EventHandler(mEasyBuilderSystem_ResultsChanged);
					}
					else
					{
						ShowImage = false;
						// A new delegate for the same method and target compares equal, so this
						// removes the one added on activation.
						mEasyBuilderSystem.ResultsChanged -= new EventHandler(mEasyBuilderSystem_ResultsChanged);
					}
				}
			}
		}

		private bool ShowImage
		{
			get
			{
                return mEasyBuilderSystem.GetCheckbox(mShowImageLocation);
			}
			set
			{
				// Display graphics stay hidden while an image capture is pending and come back
				// when the flag is cleared.
				mEasyBuilderSystem.Display.ShowGraphics = !value;
				mEasyBuilderSystem.SetCheckbox(mShowImageLocation, value);
			}
		}

		public string ErrorString
		{
			get
			{
				string returnString = mEasyBuilderSystem.GetCellString(mErrorStringLocation);
 
				// A null cell string becomes empty, so callers can assign the result directly.
				if (returnString == null)
				{
					returnString = string.Empty;
				}
 
				return returnString;
			}
		}
 
		private void mEasyBuilderSystem_ResultsChanged(object sender, EventArgs e)
		{
            if (FeatureControl != null)
            {
                // Takes the first image graphic that lies inside this step's cell range. The
                // bitmap is copied because the source is disposed at the end of the using block.
                // ShowImage is then cleared, so each arming captures only one image.
                if (ShowImage)
                {
                    foreach (SolmetorGraphic graphic in mEasyBuilderSystem.InSight.Results.Graphics)
                    {
                        if (CellRange.Contains(graphic.CellLocation))
                        {
                            SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[graphic.CellLocation];
                            if (graphic is SolmetorGraphicImage)
                            {
                                SolmetorGraphicImage imageGraphic = graphic as SolmetorGraphicImage;
                                using (Bitmap source = imageGraphic.Image.ToBitmap())
                                {
                                    FeatureControl.Image = new Bitmap(source);
                                }
                                ShowImage = false;
                                break;
                            }
                        }
                    }
                }
                if (mCalibrateLocation.IsValid)
                {
                    var calibrateButton = mEasyBuilderSystem.InSight.Results.Cells[mCalibrateLocation];
                    // The button is enabled only when the cell is still a button cell and the
                    // enable flag reads exactly 1.
                    FeatureControl.CalibrateEnabled = calibrateButton is SolmetorCellButton && CalibrateEnable;
                }
                FeatureControl.ErrorString = ErrorString;
                // Update runs only on a change, for example from false to true after a successful
                // calibration, and not on every results event.
                if (Calibrated != mLastCalibrated)
                {
                    mLastCalibrated = Calibrated;
                    Update();
                }
            }
		}

		/// <summary>
		/// Derived classes override this to redraw their feature shape; the base version clears the
		/// shape and refreshes the dimension text.
		/// </summary>
		protected virtual void Update()
		{
			FeatureControl.Shape = CalibrationShape.Nothing;
			FeatureControl.DimensionString = DimensionString;
		}

		private bool CalibrateEnable
		{
			get
			{
				// Only an exact value of 1.0 counts as enabled; 0 or any other value means
				// disabled.
				return mEasyBuilderSystem.GetCellFloat(mCalibrateEnableLocation) == 1.0;
			}
		}

		protected bool Calibrated
		{
			get
			{
				return mEasyBuilderSystem.GetCellFloat(mCalibratedLocation) == 1.0;
			}
		}

		public int ImageHeight
		{
			get
			{
				// Falls back to 480 by 640 when there is no system or sensor to ask.
				int imageHeight = 480;
				if (mEasyBuilderSystem != null && mEasyBuilderSystem.InSight != null)
				{
					imageHeight = mEasyBuilderSystem.InSight.Sensor.ProcessorConstants.ImageHeight;
				}
                return imageHeight;
			}
		}

		public int ImageWidth
		{
			get
			{
				int imageWidth = 640;
				if (mEasyBuilderSystem != null && mEasyBuilderSystem.InSight != null)
				{
                    imageWidth = mEasyBuilderSystem.InSight.Sensor.ProcessorConstants.ImageWidth;
				}
                return imageWidth;
			}
		}
	}
}
