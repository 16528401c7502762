/*
 * Drives a calibration settings pane by moving values between the view and the calibration snippet
 * of the current EasyBuilderSystem. The view's On* callbacks write the user's choices into the
 * snippet, start calibration, and then call Update, which recomputes which controls are enabled
 * and what the status line says. Calibration results, latched images and grid units arrive through
 * one-shot ResultsChanged handlers, and each one unsubscribes itself as soon as it runs. Display
 * state changes move the controller between the Idle, Edit, Dialog and Exit modes. EZSystem must
 * be assigned before almost anything takes effect, because Snippet is read through it and is null
 * otherwise.
 */
namespace Cognex.InSight.EZBuilderView.ContextPane
{
    using Cognex.InSight;
    using Cognex.InSight.Controls.Display;
    using Cognex.InSight.Controls.Display.EZBuilder;
    using Cognex.InSight.Controls.Internal;
    using Cognex.InSight.EZBuilderView;
    using Cognex.InSight.Graphic;
    using Cognex.InSight.Sensor;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Presenter for ICalibrateControlView. It keeps no calibration data of its own: the snippet
    /// holds the current settings, and the snippet's Output* members hold the settings of the last
    /// completed calibration.
    /// </summary>
    internal class CalibrateController : ICalibrateController
    {
        /// <summary>
        /// Supplied once by the constructor and never replaced; methods use it without null checks,
        /// so a non-null view is a precondition.
        /// </summary>
        private readonly ICalibrateControlView mView;
        /// <summary>
        /// True while the controller itself writes to view properties, so the OnXChanged callbacks
        /// that those writes may raise return early instead of pushing the same values back into
        /// the snippet or re-running Update.
        /// </summary>
        private bool mBlockChangedEvents;
        /// <summary>
        /// Cached copy of EZSystem.Display, kept so that its setter can unhook this controller's
        /// handlers from the old display when EZSystem is replaced.
        /// </summary>
        private SolmetorInSightDisplay mDisplay;
        private SolmetorInSight mInSight;
        /// <summary>
        /// Set by OnAutoExtractChanged so that the next display state change outside Edit and
        /// ShowingDialog skips the leave-edit handling; every Display_StateChanged clears it at the
        /// end.
        /// </summary>
        private bool mIgnoreStateChange;
        /// <summary>
        /// True from the start of an active grid calibration until its dialog closes or the
        /// connection fails; while set, the view step stays locked and the close is followed by
        /// reading the grid units.
        /// </summary>
        private bool mShowingCalibrateGridDialog;
        /// <summary>
        /// Set by OnSelectPart so that the next time the display enters Edit state the Mode
        /// switches to Edit, which happens once and then clears the flag.
        /// </summary>
        private bool mSelectPart;
        private CalibrateController.EZCalibrateMode mMode;
        private EasyBuilderSystem mEZSystem;
        /// <summary>
        /// Backing field for Calibrated; the property setter also updates the snippet's dimension
        /// graphic.
        /// </summary>
        private bool mCalibrated;

        /// <summary>
        /// The view is the only dependency taken here; EZSystem is attached later through its
        /// property.
        /// </summary>
        public CalibrateController(ICalibrateControlView view)
        {
            this.mView = view;
        }

        /// <summary>
        /// Fills the view from the snippet's current settings and last calibrated outputs with
        /// change callbacks blocked, then runs Update once to set enabled states and status. Does
        /// nothing until EZSystem is set, because Snippet is null before that.
        /// </summary>
        public void LoadSettings()
        {
            if (this.Snippet != null)
            {
                this.mBlockChangedEvents = true;

                this.mView.LoadCalibrationTypes(this.Snippet.CalibrationTypes);
                this.mView.Type = this.Snippet.Type;
                this.mView.Shape = this.Snippet.Shape;
                this.mView.Units = this.Snippet.Units;
                this.mView.Dimension = this.Snippet.Dimension;
                // Image size comes from the processor constants of the attached sensor, not from
                // the snippet.
                this.mView.ImageHeight = this.mEZSystem.InSight.Sensor.ProcessorConstants.ImageHeight;
                this.mView.ImageWidth = this.mEZSystem.InSight.Sensor.ProcessorConstants.ImageWidth;
                this.LoadCalibratedValues();

                this.mBlockChangedEvents = false;

                this.Update();
            }
        }

        /// <summary>
        /// Restores a single view field from the snippet's current (not calibrated) value; any
        /// other parameter leaves the view unchanged.
        /// </summary>
        private void LoadFromSnippet(CalibrationParameters param)
        {
            if (this.Snippet != null)
            {
                switch (param)
                {
                    case CalibrationParameters.Type:
                        this.mView.Type = this.Snippet.Type;
                        break;
                    case CalibrationParameters.Shape:
                        this.mView.Shape = this.Snippet.Shape;
                        break;
                    case CalibrationParameters.Units:
                        this.mView.Units = this.Snippet.Units;
                        break;
                    case CalibrationParameters.Dimension:
                        this.mView.Dimension = this.Snippet.Dimension;
                        break;
                }
            }
        }

        /// <summary>
        /// Shows the results of the last calibration, read from the snippet's Output* members. The
        /// coordinates are cast to int, so they are truncated toward zero; for example 12.9 becomes
        /// 12 and -3.7 becomes -3.
        /// </summary>
        private void LoadCalibratedValues()
        {
            if (this.Snippet != null)
            {
                this.mView.CalibratedType = this.Snippet.OutputType;
                this.mView.CalibratedShape = this.Snippet.OutputShape;
                this.mView.CalibratedCircle = new Point((int)this.Snippet.OutputCircleX, (int)this.Snippet.OutputCircleY);
                this.mView.CalibratedRadius = (int)this.Snippet.OutputRadius;
                this.mView.CalibratedEdge1 = new Point((int)this.Snippet.OutputEdgeX1, (int)this.Snippet.OutputEdgeY1);
                this.mView.CalibratedEdge2 = new Point((int)this.Snippet.OutputEdgeX2, (int)this.Snippet.OutputEdgeY2);
                // The numeric output type picks the dimension text: 0 shows "1:1", 1 shows the
                // snippet's dimension string, 2 shows the grid label, and any other value shows
                // nothing.
                switch ((int)this.Snippet.OutputType)
                {
                    case 0: this.mView.CalibratedDimension = "1:1";
                        break;
                    case 1: this.mView.CalibratedDimension = this.Snippet.OutputDimensionString;
                        break;
                    case 2: this.mView.CalibratedDimension = Resources.EZBuilderView.Grid;
                        break;
                    default: this.mView.CalibratedDimension = string.Empty;
                        break;
                }
                // Marks the pane calibrated for every output type; the Calibrated setter then
                // decides whether the dimension graphic is shown.
                this.Calibrated = true;
                // Moves the display's current cell to the calibration snippet's cell range, so
                // that cell is the one shown.
                this.mEZSystem.Display.CurrentCell = ((EasyBuilderSnippet)this.mEZSystem.Calibration).CellRange.Location;
                // The latch image is requested only while online. Graphics are hidden until
                // LatchImageHandler receives the next results and turns them back on.
                if (this.mEZSystem.InSight.State == SolmetorInSightState.Online)
                {
                    this.mEZSystem.InSight.ResultsChanged += new EventHandler(this.LatchImageHandler);
                    this.mEZSystem.Display.ShowGraphics = false;
                    this.Snippet.ShowLatchImage = true;
                }
            }
        }

        /// <summary>
        /// One-shot handler: it unsubscribes first, so later results cannot replace the image. It
        /// scans every result graphic inside the snippet's cell range and copies each image graphic
        /// to the view as a bitmap, so if there are several, the last one wins. Finally it restores
        /// the normal display.
        /// </summary>
        private void LatchImageHandler(object sender, EventArgs e)
        {
            this.mEZSystem.InSight.ResultsChanged -= new EventHandler(this.LatchImageHandler);
            foreach (SolmetorGraphic graphic in this.mEZSystem.InSight.Results.Graphics)
            {
                if (((EasyBuilderSnippet)this.Snippet).CellRange.Contains(graphic.CellLocation))
                {
                    var cell = this.mEZSystem.InSight.Results.Cells[graphic.CellLocation];
                    if (graphic is SolmetorGraphicImage)
                    {
                        var image = graphic as SolmetorGraphicImage;
                        this.mView.CalibratedImage = image.Image.ToBitmap();
                    }
                }
            }
            this.Snippet.ShowLatchImage = false;
            this.mEZSystem.Display.ShowGraphics = true;
        }

        /// <summary>
        /// Returns true when the view's settings differ from the last calibrated outputs, and false
        /// when there is no snippet. For Pixel or Grid outputs only the type is compared; otherwise
        /// type, shape, units and dimension must all match. For example, with a Measurement output
        /// and changed units, result is false, Dirty is set and the method returns true. Dirty is
        /// never cleared here.
        /// </summary>
        private bool SettingsChanged()
        {
            bool result = true;
            if (this.Snippet != null)
            {
                if (this.Snippet.OutputType == CalibrationType.Pixel || this.Snippet.OutputType == CalibrationType.Grid)
                {
                    result = (this.mView.Type == this.Snippet.OutputType);
                }
                else
                {
                    result = (this.mView.Type == this.Snippet.OutputType
                        && this.mView.Shape == this.Snippet.OutputShape
                        && this.mView.Units == this.Snippet.OutputUnits
                        && this.mView.Dimension == this.Snippet.OutputDimension);
                }
                if (!result)
                {
                    this.mView.Dirty = true;
                }
            }
            return !result;
        }

        /// <summary>
        /// True only when the view shows Measurement and the snippet has not been calibrated for
        /// the selected shape. Other types, and shapes other than Circular or Edge, give false.
        /// </summary>
        private bool SelectedPartNotCalibrated()
        {
            if (this.Snippet != null && this.mView.Type == CalibrationType.Measurement)
            {
                if (this.mView.Shape == CalibrationShape.Circular && !this.Snippet.CircleCalibrated)
                {
                    return true;
                }
                if (this.mView.Shape == CalibrationShape.Edge && !this.Snippet.EdgeCalibrated)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Copies the last calibrated outputs back into the view and marks the pane calibrated; the
        /// view writes here are not wrapped in mBlockChangedEvents.
        /// </summary>
        private void ResetToLastCalibrated()
        {
            if (this.Snippet != null)
            {
                this.mView.Type = this.Snippet.OutputType;
                this.mView.Shape = this.Snippet.OutputShape;
                this.mView.Units = this.Snippet.OutputUnits;
                this.mView.Dimension = this.Snippet.OutputDimension;
                this.Calibrated = true;
            }
        }

        /// <summary>
        /// Starts calibration for the view's type. Measurement and Pixel run the snippet's
        /// calibrate function. Grid opens grid calibration when the view is active and otherwise
        /// runs the plain function. Any other type does nothing.
        /// </summary>
        private void Calibrate()
        {
            if (this.Snippet != null)
            {
                try
                {
                    if (this.mView.Type == CalibrationType.Measurement || this.mView.Type == CalibrationType.Pixel)
                    {
                        if (this.mView.Active)
                        {
                            // The handler is attached before calibrating so that the results
                            // raised by this calibration reload the calibrated values; an inactive
                            // view gets no refresh.
                            this.mEZSystem.InSight.ResultsChanged += new EventHandler(this.Calibrate_ResultsChanged);
                        }
                        this.Snippet.CalibrateFunction();
                    }
                    if (this.mView.Type == CalibrationType.Grid)
                    {
                        if (this.mView.Active)
                        {
                            this.mShowingCalibrateGridDialog = true;
                            // The view step stays locked until Display_StateChanged sees the grid
                            // dialog close.
                            this.mView.LockStep();
                            this.Snippet.CalibrateGrid();
                            if (this.mEZSystem != null && this.mEZSystem.Display != null)
                            {
                                this.mEZSystem.Display.Edit.SuppressChanges(false);
                            }
                        }
                        else
                        {
                            this.Snippet.CalibrateFunction();
                        }
                    }
                }
                catch (SolmetorNotConnectedException)
                {
                    // If the sensor is not connected, the pending one-shot handler is removed and
                    // any grid lock is released. Removing a handler that was never added has no
                    // effect. Other exceptions pass to the caller.
                    this.mEZSystem.InSight.ResultsChanged -= new EventHandler(this.Calibrate_ResultsChanged);
                    if (this.mShowingCalibrateGridDialog)
                    {
                        this.mShowingCalibrateGridDialog = false;
                        this.mView.UnlockStep();
                    }
                }
            }
        }

        /// <summary>
        /// One-shot: it unsubscribes, turns the dimension graphic on, reloads the calibrated
        /// outputs into the view, then refreshes.
        /// </summary>
        private void Calibrate_ResultsChanged(object sender, EventArgs e)
        {
            this.mEZSystem.InSight.ResultsChanged -= new EventHandler(this.Calibrate_ResultsChanged);
            this.Snippet.ShowCalibrationDimension = true;
            this.LoadCalibratedValues();
            this.Update();
        }

        /// <summary>
        /// Null whenever EZSystem is null, which is why nearly every method checks it before use.
        /// </summary>
        public CalibrationSnippet Snippet
        {
            get
            {
                if (this.mEZSystem != null)
                {
                    return this.mEZSystem.Calibration;
                }
                return null;
            }
        }

        public EasyBuilderSystem EZSystem
        {
            get
            {
                return this.mEZSystem;
            }
            // Clearing InSight and Display first detaches this controller's handlers from the old
            // system. Assigning does not subscribe anything; display state changes are hooked only
            // in OnActiveChanged.
            set
            {
                if (this.mEZSystem != null)
                {
                    this.InSight = null;
                    this.Display = null;
                }
                this.mEZSystem = value;
                if (this.mEZSystem != null)
                {
                    this.InSight = this.mEZSystem.InSight;
                    this.Display = this.mEZSystem.Display;
                }
            }
        }

        private SolmetorInSight InSight
        {
            get
            {
                return this.mInSight;
            }
            // Before replacing the cached object, both one-shot results handlers are unhooked from
            // the old one. Removal works with a new delegate because delegates with the same
            // target and method compare equal.
            set
            {
                if (this.mInSight != null)
                {
                    this.mInSight.ResultsChanged -= new EventHandler(this.LatchImageHandler);
                    this.mInSight.ResultsChanged -= new EventHandler(this.Calibrate_ResultsChanged);
                }
                this.mInSight = value;
            }
        }

        private SolmetorInSightDisplay Display
        {
            get
            {
                return this.mDisplay;
            }
            // Unhooks all three display handlers from the old display so that events from a
            // detached system cannot reach this controller.
            set
            {
                if (this.mDisplay != null)
                {
                    this.mDisplay.ResultsChanged -= new EventHandler(this.Display_ResultsChanged);
                    this.mDisplay.ResultsChanged -= new EventHandler(this.DisplayTags_ResultsChanged);
                    this.mDisplay.StateChanged -= new SolmetorDisplayStateChangedEventHandler(this.Display_StateChanged);
                }
                this.mDisplay = value;
            }
        }

        /// <summary>
        /// Keeps Mode in step with the display. Entering Edit switches to Edit only after a part
        /// selection. ShowingDialog always switches to Dialog. Any other state means the edit or
        /// dialog has ended.
        /// </summary>
        private void Display_StateChanged(object sender, EventArgs e)
        {
            switch (this.mEZSystem.Display.State)
            {
                case SolmetorDisplayState.Edit:

                    if (this.mSelectPart)
                    {
                        this.Mode = EZCalibrateMode.Edit;
                        this.mSelectPart = false;
                    }
                    this.Update();
                    break;
                case SolmetorDisplayState.ShowingDialog:
                    this.Mode = EZCalibrateMode.Dialog;
                    this.Update();
                    break;

                default:
                    // Unless suppressed, the order is: hook a refresh for the next results if
                    // editing; request results; leave edit mode; if the grid dialog was open,
                    // unlock the step and hook the grid-units reader; then return to Idle and
                    // recompute Calibrated before Update.
                    if (!this.mIgnoreStateChange)
                    {
                        if (this.Mode == EZCalibrateMode.Edit)
                        {
                            this.mEZSystem.Display.ResultsChanged += new EventHandler(this.Display_ResultsChanged);
                        }
                        this.mEZSystem.UpdateResults();
                        this.LeaveEditMode();
                        if (this.Mode == EZCalibrateMode.Dialog && this.mShowingCalibrateGridDialog)
                        {
                            this.mShowingCalibrateGridDialog = false;
                            this.mView.UnlockStep();
                            this.mEZSystem.Display.ResultsChanged += new EventHandler(this.DisplayTags_ResultsChanged);
                        }
                        this.Mode = EZCalibrateMode.Idle;
                        this.DetermineState();
                        this.Update();
                    }
                    break;

            }
            // Cleared on every path, so one OnAutoExtractChanged suppresses exactly one state
            // change.
            this.mIgnoreStateChange = false;
        }

        /// <summary>
        /// One-shot refresh after the results that follow an edit.
        /// </summary>
        private void Display_ResultsChanged(object sender, EventArgs e)
        {
            this.mEZSystem.Display.ResultsChanged -= new EventHandler(this.Display_ResultsChanged);
            this.Update();
        }

        /// <summary>
        /// One-shot handler that runs after the grid dialog closes. DoEvents processes pending
        /// window messages before the snippet reads its grid units. The new dimension and units are
        /// then copied into the view with callbacks blocked, so they are not written back.
        /// </summary>
        private void DisplayTags_ResultsChanged(object sender, EventArgs e)
        {
            this.mEZSystem.Display.ResultsChanged -= new EventHandler(this.DisplayTags_ResultsChanged);
            Application.DoEvents();

            this.Snippet.GetGridUnits();
            this.mEZSystem.UpdateResults();
            this.mBlockChangedEvents = true;
            this.mView.Dimension = this.Snippet.Dimension;
            this.mView.Units = this.Snippet.Units;
            this.mBlockChangedEvents = false;
            this.Update();
        }

        /// <summary>
        /// Setting Edit enters edit mode and Exit leaves it; Idle and Dialog are only stored.
        /// Setting the same value again runs those side effects again.
        /// </summary>
        public CalibrateController.EZCalibrateMode Mode
        {
            get
            {
                return this.mMode;
            }
            set
            {
                this.mMode = value;
                switch (this.mMode)
                {
                    case EZCalibrateMode.Edit:
                        this.EnterEditMode();
                        break;
                    case EZCalibrateMode.Exit:
                        this.LeaveEditMode();
                        break;
                }
            }
        }

        public bool Calibrated
        {
            get
            {
                return this.mCalibrated;
            }
            // The dimension graphic depends on the snippet's Type, not the view's. It is shown
            // only for Grid or Measurement while calibrated; for example, Pixel with Calibrated
            // true still hides it.
            set
            {
                this.mCalibrated = value;
                if (this.Snippet != null)
                {
                    if (this.Snippet.Type == CalibrationType.Grid || this.Snippet.Type == CalibrationType.Measurement)
                    {
                        this.Snippet.ShowCalibrationDimension = this.mCalibrated;
                    }
                    else
                    {
                        this.Snippet.ShowCalibrationDimension = false;
                    }
                }
            }
        }

        /// <summary>
        /// Lets the display accept region edits and shows the OK and Cancel buttons.
        /// </summary>
        private void EnterEditMode()
        {
            if (this.mEZSystem != null && this.mEZSystem.Display != null)
            {
                this.mEZSystem.Display.Edit.SuppressChanges(false);
            }
            this.mView.OkCancelVisible = true;
        }

        /// <summary>
        /// If the display is still editing, changes are allowed again and pending edits are
        /// cancelled; after that, changes are suppressed in every case, and the OK and Cancel
        /// buttons are hidden.
        /// </summary>
        private void LeaveEditMode()
        {
            if (this.mEZSystem != null && this.mEZSystem.Display != null)
            {
                if (this.mEZSystem.Display.State == SolmetorDisplayState.Edit)
                {
                    this.mEZSystem.Display.Edit.SuppressChanges(false);
                    this.mEZSystem.Display.Edit.CancelChanges.Execute();
                }
                this.mEZSystem.Display.Edit.SuppressChanges(true);
            }
            this.mView.OkCancelVisible = false;
        }

        /// <summary>
        /// Only for Measurement. Ends any current edit and asks the snippet to find the part. The
        /// flag makes the display's next Edit state switch Mode to Edit.
        /// </summary>
        public void OnSelectPart()
        {
            if (this.Snippet != null && this.mView.Type == CalibrationType.Measurement)
            {
                this.mSelectPart = true;
                this.LeaveEditMode();
                this.Snippet.SelectPart(this.mView.AutoExtract);

                // Falls back to manual placement when extraction finds too little. A circle needs
                // at least 1 feature and edges need at least 2; for example, Edge with
                // FeaturesFound 1 turns AutoExtract off. Callbacks are blocked so
                // OnAutoExtractChanged does not run selection again.
                if (this.mView.AutoExtract)
                {
                    if (
                        this.mView.Shape == CalibrationShape.Circular && this.Snippet.FeaturesFound == 0 
                        || this.mView.Shape == CalibrationShape.Edge && this.Snippet.FeaturesFound <= 1)
                    {
                        this.mBlockChangedEvents = true;
                        this.mView.AutoExtract = false;
                        this.mBlockChangedEvents = false;
                    }
                }

                // The instruction follows the final AutoExtract value. Any shape other than
                // Circular gets the two-line text.
                if (this.mView.AutoExtract)
                {
                    if (this.mView.Shape == CalibrationShape.Circular)
                    {
                        this.mView.Instructions = Resources.EZBuilderView.SelectTheCircle;
                    }
                    else
                    {
                        this.mView.Instructions = Resources.EZBuilderView.SelectTwoLines;
                    }
                }
                else
                {
                    if (this.mView.Shape == CalibrationShape.Circular)
                    {
                        this.mView.Instructions = Resources.EZBuilderView.PlaceTheCircularRegion;
                    }
                    else
                    {
                        this.mView.Instructions = Resources.EZBuilderView.PlaceTwoLines;
                    }
                }
                this.Update();
            }
        }

        public void OnCalibrate()
        {
            this.Calibrate();
        }

        /// <summary>
        /// Copies the active flag to the snippet. On deactivation it stops tracking display states
        /// and leaves edit mode. If the settings differ from the last calibration, the user is
        /// asked: OK calibrates with the view now inactive, so no results handler is attached and
        /// Grid uses the plain function, while Cancel keeps the old calibration. All controls are
        /// then disabled.
        /// </summary>
        public void OnActiveChanged()
        {
            if (this.Snippet != null)
            {
                this.Snippet.Active = this.mView.Active;
            }

            if (!this.mView.Active)
            {
                if (this.mEZSystem != null)
                {
                    this.mEZSystem.Display.StateChanged -= new SolmetorDisplayStateChangedEventHandler(this.Display_StateChanged);
                }
                this.Mode = EZCalibrateMode.Exit;

                if (this.SettingsChanged())
                {
                    switch (SolmetorMessageBox.Show(
                                Resources.EZBuilderView.SettingsHaveChanged,
                                Resources.EZBuilderView.SettingsHaveChangedTitle,
                                SolmetorMessageBoxButtons.OKCancel,
                                SolmetorMessageBoxIcons.Question
                            )
                        )
                    {
                        case SolmetorDialogResult.OK:
                            this.Calibrate();
                            break;
                        case SolmetorDialogResult.Cancel:
                            break;
                    }
                }
                this.mView.DisableAll();
            }
            else
            {
                if (this.mEZSystem != null)
                {
                    // State changes are tracked only while the pane is active.
                    this.mEZSystem.Display.StateChanged += new SolmetorDisplayStateChangedEventHandler(this.Display_StateChanged);
                }
            }
        }

        /// <summary>
        /// Ignored while the controller writes AutoExtract itself. Otherwise it suppresses one
        /// non-edit display state change and redoes part selection with the new setting.
        /// </summary>
        public void OnAutoExtractChanged()
        {
            if (!this.mBlockChangedEvents)
            {
                this.mIgnoreStateChange = true;
                this.OnSelectPart();
            }
        }

        public void OnClassicChanged()
        {
            if (this.Snippet != null)
            {
                this.Snippet.ClassicOrientation = this.mView.ClassicOrientation;
            }
        }

        /// <summary>
        /// Grid is accepted only if the sensor supports the grid tool, and then the grid
        /// calibration is inserted before the snippet type changes. Otherwise the user is told, the
        /// view falls back to Pixel, and the method returns without writing the snippet or
        /// updating. Pixel calibrates as soon as it is chosen.
        /// </summary>
        public void OnTypeChanged()
        {
            if (!this.mBlockChangedEvents)
            {
                if (this.Snippet != null)
                {
                    if (this.mView.Type == CalibrationType.Grid && this.mEZSystem != null
                            && this.mEZSystem.InSight != null && this.mEZSystem.InSight.Sensor != null)
                    {
                        if (this.mEZSystem.InSight.Sensor.SupportsTool(SolmetorSupportedTools.CalibrateGrid))
                        {
                            this.Snippet.InsertCalibrateGrid();
                        }
                        else
                        {
                            SolmetorMessageBox.Show(Resources.EZBuilderView.GridCalibrationIsNotSupported, null,
                                SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Information);
                            this.mView.Type = CalibrationType.Pixel;
                            return;
                        }
                    }
                    this.Snippet.Type = this.mView.Type;
                    if (this.mView.Type == CalibrationType.Pixel)
                    {
                        this.Calibrate();
                    }
                }
                this.Update();
            }
        }

        /// <summary>
        /// A shape of Nothing is not written to the snippet, but the view is still refreshed.
        /// </summary>
        public void OnShapeChanged()
        {
            if (!this.mBlockChangedEvents)
            {
                if (this.Snippet != null && this.mView.Shape != CalibrationShape.Nothing)
                {
                    this.Snippet.Shape = this.mView.Shape;
                }
                this.Update();
            }
        }

        /// <summary>
        /// Units are stored only when a shape is selected; Update runs either way.
        /// </summary>
        public void OnUnitChanged()
        {
            if (!this.mBlockChangedEvents)
            {
                if (this.Snippet != null && this.mView.Shape != CalibrationShape.Nothing)
                {
                    this.Snippet.Units = this.mView.Units;
                }
                this.Update();
            }
        }

        /// <summary>
        /// Unlike shape and units, the dimension is written whatever the shape is.
        /// </summary>
        public void OnDimensionChanged()
        {
            if (!this.mBlockChangedEvents)
            {
                if (this.Snippet != null)
                {
                    this.Snippet.Dimension = this.mView.Dimension;
                }
                this.Update();
            }
        }

        /// <summary>
        /// Region edits live in the display, so only a refresh is needed here.
        /// </summary>
        public void OnRegionChanged()
        {
            if (!this.mBlockChangedEvents)
            {
                this.Update();
            }
        }

        /// <summary>
        /// Recomputes Calibrated from the view's type. Only Measurement can be calibrated, and only
        /// when the selected shape has been calibrated in the snippet. Every other type, and a
        /// missing snippet, give false.
        /// </summary>
        public void DetermineState()
        {
            if (this.Snippet != null)
            {
                switch (this.mView.Type)
                {
                    case CalibrationType.None:
                    case CalibrationType.Pixel:
                        this.Calibrated = false;
                        break;
                    case CalibrationType.Measurement:
                        if (this.SelectedPartNotCalibrated())
                        {
                            this.Calibrated = false;
                        }
                        else
                        {
                            this.Calibrated = true;
                        }
                        break;
                    case CalibrationType.Grid:
                        this.Calibrated = false;
                        break;
                    default:
                        this.Calibrated = false;
                        break;
                }
            }
            else
            {
                this.Calibrated = false;
            }
        }

        /// <summary>
        /// Refreshes the whole pane. Calibrated is cleared first if the settings differ from the
        /// last calibration or the chosen shape is uncalibrated. Then the enabled states, graphics
        /// flags and status text are recomputed.
        /// </summary>
        public void Update()
        {
            string instruction = string.Empty;
            string status = string.Empty;

            if (this.SettingsChanged())
            {
                this.Calibrated = false;
            }
            if (this.SelectedPartNotCalibrated())
            {
                this.Calibrated = false;
            }

            bool snippetAvaialable = (this.Snippet != null);
            bool isPixel = (this.mView.Type == CalibrationType.Pixel);
            bool isMeasurement = (this.mView.Type == CalibrationType.Measurement);
            bool isGrid = (this.mView.Type == CalibrationType.Grid);
            bool isCircle = (isMeasurement && this.mView.Shape == CalibrationShape.Circular);
            bool isEdge = (isMeasurement && this.mView.Shape == CalibrationShape.Edge);
            // Edit and dialog states are taken from either the controller's Mode or the display's
            // own state, so either one disables the controls.
            bool isEdit = (this.Mode == EZCalibrateMode.Edit || (this.mEZSystem != null && this.mEZSystem.Display != null && this.EZSystem.Display.State == SolmetorDisplayState.Edit));
            bool isExit = (this.Mode == EZCalibrateMode.Exit);
            bool isDialog = (this.Mode == EZCalibrateMode.Dialog || (this.mEZSystem != null && this.mEZSystem.Display != null && this.EZSystem.Display.State == SolmetorDisplayState.ShowingDialog));
            // A locked node disables the calibrate button; GetInternalIsp is used as it stands.
            bool isLocked = (this.mEZSystem != null && this.mEZSystem.InSight != null && this.mEZSystem.InSight.GetInternalIsp().IsNodeLocked);

            this.mView.TypeEnabled = (!isDialog && !isEdit && snippetAvaialable);
            this.mView.ClassicEnabled = (!isGrid && !isDialog && !isEdit && snippetAvaialable);
            this.mView.ShapeEnabled = (isMeasurement && !isDialog && !isEdit && snippetAvaialable);
            this.mView.FindPartEnabled = (isMeasurement && !isEdit && !isDialog && snippetAvaialable);
            this.mView.UnitsEnabled = (isMeasurement && !isDialog && !isEdit && snippetAvaialable);
            this.mView.DimensionEnabled = (isMeasurement && !isDialog && !isEdit && snippetAvaialable);
            // The general rule; for Measurement with a Circular or Edge shape the shape checks
            // further down replace this value with the snippet's active and found flags alone.
            this.mView.CalibrationEnabled = ((isMeasurement || isGrid) && !isDialog && !isLocked && !isEdit && snippetAvaialable);
            this.mView.GraphEnabled = (this.Calibrated && !isGrid && !isDialog && !isEdit && snippetAvaialable);
            // Default button text, replaced when a circle or edges are selected for Measurement.
            this.mView.SelectPartText = Resources.EZBuilderView.Select;
            if (isMeasurement)
            {
                if (isCircle)
                {
                    this.mView.SelectPartText = Resources.EZBuilderView.SelectCircle;
                }
                if (isEdge)
                {
                    this.mView.SelectPartText = Resources.EZBuilderView.SelectEdges;
                }
            }

            if (this.Snippet != null)
            {
                // Graphics flags follow the snippet's settings rather than the view's, so they
                // reflect what the snippet is actually configured for.
                this.Snippet.ShowCalibrationLines = (this.Snippet.Type == CalibrationType.Measurement
                            && this.Snippet.Shape == CalibrationShape.Edge
                            && this.Snippet.Line0Found && this.Snippet.Line1Found);
                this.Snippet.ShowCalibrationCircle = (this.Snippet.Type == CalibrationType.Measurement
                            && this.Snippet.Shape == CalibrationShape.Circular
                            && this.Snippet.CircleFound);
                if (this.mView.Type == CalibrationType.Measurement)
                {
                    if (this.mView.Shape == CalibrationShape.Circular)
                    {
                        this.mView.CalibrationEnabled = (this.Snippet.CircleActive && this.Snippet.CircleFound);
                        if (!this.Snippet.CircleFound && !this.Snippet.CircleCalibrated)
                        {
                            instruction = Resources.EZBuilderView.CircleNotFound;
                        }
                    }
                    else
                    {
                        if (this.mView.Shape == CalibrationShape.Edge)
                        {
                            this.mView.CalibrationEnabled = (this.Snippet.EdgesActive && this.Snippet.Line0Found && this.Snippet.Line1Found);
                            // The missing-lines hint appears only if the edges have never been
                            // calibrated; once they have, the old calibration stays valid.
                            if (!this.Snippet.Line0Found || !this.Snippet.Line1Found)
                            {
                                if (!this.Snippet.EdgeCalibrated)
                                {
                                    instruction = Resources.EZBuilderView.NotAllLinesWhereFound;
                                }
                            }
                        }
                    }
                }
            }

            // Status starts from Calibrated: green when calibrated, red when not.
            if (this.Calibrated)
            {
                this.mView.StatusColor = Color.Green;
                status = Resources.EZBuilderView.Calibrated;
            }
            else
            {
                this.mView.StatusColor = Color.Red;
                status = Resources.EZBuilderView.Uncalibrated;
            }

            // The overrides below run in order, so the last match wins. Edit or dialog clears the
            // text, Pixel clears it, and Grid always shows green grid text whatever Calibrated is.
            if (this.Mode == EZCalibrateMode.Edit || this.Mode == EZCalibrateMode.Dialog)
            {
                status = string.Empty;
                instruction = string.Empty;
            }
            if (this.mView.Type == CalibrationType.Pixel)
            {
                status = string.Empty;
                instruction = string.Empty;
            }
            if (this.mView.Type == CalibrationType.Grid)
            {
                this.mView.StatusColor = Color.Green;
                status = Resources.EZBuilderView.GridCalibration;
                instruction = string.Empty;
            }

            this.mView.StatusMessage = status + ((instruction.Length > 0) ? ": " + instruction : "" );
        }

        #region EZCalibrateMode enum

        /// <summary>
        /// Idle is the default. Exit is set only on deactivation, and Display_StateChanged returns
        /// the mode to Idle after an edit or dialog ends.
        /// </summary>
        internal enum EZCalibrateMode
        {
            Idle,
            Edit,
            Exit,
            Dialog
        }
        #endregion
    }
}
