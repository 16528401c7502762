/*
 * Drives the grid calibration step: it locates the Units and Dimension cells, hands out one
 * GridCalibrationControl that shows them, and runs the calibrate dialog. OnCalibrate sets a
 * dialog-open flag, locks the step and opens the output cell's property sheet. While Active,
 * display state changes are watched, and the switch from Edit back to Normal marks the dialog as
 * closed. That switch unlocks the step and copies the grid spacing and unit from the output cell's
 * settings into the Dimension and Units cells. Results changes refresh the control's labels, and
 * disposal notifies the control through the Disposed event.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.CalibrateGrid;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.ContextPane;
using Cognex.InSight.EZBuilderView.Resources;

namespace Cognex.InSight.EZBuilderView.CalibrationMethods
{
    public class GridCalibration : EasyBuilderCalibration, IGridCalibration
    {
        /// <summary>
        /// The single edit control currently handed out, or null when none exists or it has been
        /// disposed.
        /// </summary>
        GridCalibrationControl mControl;
        bool mActive;
        /// <summary>
        /// True from OnCalibrate until the Edit-to-Normal display transition is seen.
        /// </summary>
        bool mDialogOpen;
        /// <summary>
        /// Last display state seen while the dialog was open; it is only updated inside that
        /// window.
        /// </summary>
        SolmetorDisplayState mPreviousDisplayState;
        SolmetorCellLocation mUnitsLocation = SolmetorCellLocation.Invalid;
        SolmetorCellLocation mDimensionLocation = SolmetorCellLocation.Invalid;

        public GridCalibration(EasyBuilderSystem easyBuilderSystem, SolmetorCellRange cellRange, Guid guid)
            : base(easyBuilderSystem, cellRange, guid)
        {
            mUnitsLocation = FindTaggedLocation("Units");
            mDimensionLocation = FindTaggedLocation("Dimension");
        }

        public override string BrowseName
        {
            get
            {
                return "Grid";
            }
        }

        public override string DisplayName
        {
            get
            {
                return EZBuilderView.Resources.EZBuilderView.GridCalibration;
            }
        }

        protected override void DisposeInternal()
        {
            if (mControl != null)
            {
                mControl.Disposed -= mControl_Disposed;
                mControl = null;
            }
            // Raised before base disposal so a listening control can detach itself from this
            // object.
            if (Disposed != null)
                Disposed(this, EventArgs.Empty);
            base.DisposeInternal();
        }

        public override List<Control> GetEditControls()
        {
            List<Control> controls = new List<Control>();
            // Only the first call, or the first after the control is disposed, creates a control;
            // while one exists the returned list is empty.
            if (mControl == null)
            {
                mControl = new GridCalibrationControl();
                mControl.CalibrationMethod = this;
                mControl.UnitsString = UnitsString;
                mControl.DimensionString = DimensionString;
                mControl.Disposed += mControl_Disposed;

                controls.Add(mControl);
            }
            return controls;
        }

        protected void mControl_Disposed(object sender, EventArgs args)
        {
            if (mControl != null)
            {
                // Clearing the reference lets the next GetEditControls build a fresh control.
                mControl.Disposed -= mControl_Disposed;
                mControl = null;
            }
        }

        public event EventHandler Disposed;

        public bool Active
        {
            get
            {
                return mActive;
            }

            set
            {
                mActive = value;
                // Subscriptions are added on true and removed on false; the display subscription
                // is skipped when no display exists.
                if (mActive)
                {
                    if (mEasyBuilderSystem.Display != null)
                        mEasyBuilderSystem.Display.StateChanged += Display_StateChanged;
                    mEasyBuilderSystem.ResultsChanged += mEasyBuilderSystem_ResultsChanged;
                }
                else
                {
                    if (mEasyBuilderSystem.Display != null)
                        mEasyBuilderSystem.Display.StateChanged -= Display_StateChanged;
                    mEasyBuilderSystem.ResultsChanged -= mEasyBuilderSystem_ResultsChanged;
                }
            }
        }

        private void mEasyBuilderSystem_ResultsChanged(object sender, EventArgs e)
        {
            if (mControl != null)
            {
                mControl.UnitsString = UnitsString;
                mControl.DimensionString = DimensionString;
            }
        }

        private void Display_StateChanged(object sender, EventArgs e)
        {
            if (this.mDialogOpen)
            {
                // Example: OnCalibrate opens the sheet, the display goes to Edit and that state is
                // recorded; when it returns to Normal this check passes once, and clearing the
                // flag makes later changes ignored.
                if (mPreviousDisplayState == SolmetorDisplayState.Edit && mEasyBuilderSystem.Display.State == SolmetorDisplayState.Normal)
                {
                    //Dialog has just been closed, update the display.
                    if (mControl != null)
                        mControl.UnlockStep();
                    mDialogOpen = false;
                    Update();
                }
                mPreviousDisplayState = mEasyBuilderSystem.Display.State;
            }
        }

        void Update()
        {
            if (OutputCalibrationLocation.IsValid)
            {
                // The calibrate grid settings are rebuilt from the output cell's tag; null
                // settings leave both cells untouched.
                SolmetorCalibrateGridSettings settings = SolmetorCalibrateGridSettings.FromTag(mEasyBuilderSystem.GetCellTag(OutputCalibrationLocation));
                if (settings != null)
                {
                    // Dimension is written before Units, so a failure in the second assignment
                    // still leaves the new spacing in place, and any exception is discarded.
                    try
                    {
                        Dimension = settings.GridSpacing;
                        Units = (CalibrationUnits)settings.GridUnit;
                    }
                    catch { }
                }
            }
        }
         
        CalibrationUnits Units
        {
            get
            {
                // PIXELS is returned when the cell is missing, there are no results, or the cell
                // is not a list box.
                CalibrationUnits units = CalibrationUnits.PIXELS;
                if (mUnitsLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                {
                    SolmetorCellListBox listBox = mEasyBuilderSystem.InSight.Results.Cells[mUnitsLocation] as SolmetorCellListBox;
                    if (listBox != null)
                        units = (CalibrationUnits)listBox.Value;
                }
                return units;
            }
            set
            {
                if (mUnitsLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                {
                    SolmetorCellListBox listBox = mEasyBuilderSystem.InSight.Results.Cells[mUnitsLocation] as SolmetorCellListBox;
                    if (listBox != null)
                        mEasyBuilderSystem.InSight.SetListBoxIndex(listBox.Location, (int)value);
                }
            }
        }

        double Dimension
        {
            get
            {
                return mEasyBuilderSystem.GetCellEditFloat(mDimensionLocation); 
            }
            set
            {
                if (mDimensionLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                {
                    SolmetorCellEditFloat f = mEasyBuilderSystem.InSight.Results.Cells[mDimensionLocation] as SolmetorCellEditFloat;
                    if (f != null)
                    {
                        // The value is narrowed to float and clamped to the cell's range; for
                        // example, 250 with a range of 0 to 100 is written as 100.
                        float v = (float)value;
                        if (v < f.MinValue)
                            v = f.MinValue;
                        if (v > f.MaxValue)
                            v = f.MaxValue;
                        mEasyBuilderSystem.InSight.SetFloat(f.Location, v);
                    }
                }
            }
        }

        string DimensionString
        {
            get
            {
                // Four decimal places, so a spacing of 2.5 reads 2.5000.
                return string.Format("{0:f4}", Dimension);
            }
        }
        /// <summary>
        /// React to the click of the Calibrate button.
        /// </summary>
        public void OnCalibrate()
        {
            // Nothing happens without an output calibration cell, so the dialog flag is never set
            // in that case.
            if (OutputCalibrationLocation.IsValid)
            {          
                // Set before the sheet opens so the display state handler is already tracking when
                // the display changes state.
                mDialogOpen = true;
                if (this.mControl != null)
                    this.mControl.LockStep();
                mEasyBuilderSystem.OpenPropertySheet(OutputCalibrationLocation, null);
                if (mEasyBuilderSystem != null && mEasyBuilderSystem.Display != null)
                {
                    mEasyBuilderSystem.Display.Edit.SuppressChanges(false);
                }                
            }
        }

        #region IGridCalibration interface implementation  
        bool IGridCalibration.EditGraphicsEnabled
        {
            get
            {
                // Both interface members forward to the base class, so the control sees the base
                // flag and its change event.
                return base.EditGraphicsEnabled;
            }
        }

        event EventHandler IGridCalibration.EditGraphicsEnabledChanged 
        {
            add
            {
                base.EditGraphicsEnabledChanged += value;
            }
            
            remove
            {
                base.EditGraphicsEnabledChanged -= value;
            }
        }
        #endregion
    }

}
