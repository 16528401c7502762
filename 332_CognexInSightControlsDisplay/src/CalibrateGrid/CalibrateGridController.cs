/*
 * Runs a multi-step grid calibration dialog. A setup step holds grid type, spacing, units, lens
 * model and pose count. Each pose step extracts grid features from the sensor image and, for grids
 * without fiducial, lets the user pick an origin and two axes. A results step shows the
 * calibration outcome. The controller listens to the sensor (new results, live acquisition) and
 * the display (sensor swap, finished graphic edits, painting), and turns view callbacks into
 * changes on one SolmetorCalibrateGridSettings object. InSight must be set before Initialize,
 * which loads settings from the cell tag and fills the views; OnClosing writes formula, tag and
 * calibration data back, or cancels the run.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.NativeMode;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Internal;

namespace Cognex.InSight.Controls.Display.CalibrateGrid {
    using Strings = Cognex.InSight.Controls.Display.Internal.Strings;
    /// <summary>This class controls the behavior of the calibrate grid
    /// dialog.  It interfaces with client specified views to populate them with
    /// appropriate data and interpret user commands.
    /// </summary>
    public class CalibrateGridController : ICalibrateGridSetupController,
                                           ICalibrateGridPoseController,
                                           ICalibrateGridPrintViewController {
        /// <summary>
        /// Dialog frame; it receives step statuses, the OK and Calibrate enablement, and which step
        /// control is visible.
        /// </summary>
        private ICalibrateGridDialogView mView;
        private ICalibrateGridSetupView mSetupView;
        private ICalibrateGridResultsView mResultsView;
        private ICalibrateGridPoseView mPoseView;
        private ICalibrateGridPrintView mPrintView;
        /// <summary>
        /// Which step is in front. Image and LiveAcquisitionActive only react while it is PoseView;
        /// PrintGrid moves it to PrintView and the print view's Ok moves it back to SetupView.
        /// </summary>
        private CalibrationState mCalibrationState;
        /// <summary>
        /// Formula text for the tool cell as passed to Initialize; OnClosing replaces it with a
        /// default call when it lacks an opening parenthesis or a closing one at the end.
        /// </summary>
        private string mCellExpression;
        /// <summary>
        /// True while PoseStepSelected sets up a pose, so extraction and analysis failures show an
        /// empty message instead of an error text; each pose action started by the user sets it
        /// back to false.
        /// </summary>
        private bool mIgnoreExtractionErrors;
        /// <summary>
        /// ShowGrid value of the attached display, saved on attach and put back on detach.
        /// </summary>
        private bool mSavedShowGrid = true;
        /// <summary>
        /// Location of the tool cell, used to read its tag, to start and cancel the single-cell run
        /// and to write formula and calibration data.
        /// </summary>
        private SolmetorCellLocation mCurrentCell;
        /// <summary>
        /// Blank bitmap sized to the sensor image, created in Initialize and released in Dispose.
        /// </summary>
        private Bitmap mBlankBitmap;
        /// <summary>
        /// Settings read from the cell tag at Initialize and left unedited, so OnClosing can tell
        /// through Equivalent whether the working GridSettings changed; null when the tag held no
        /// settings.
        /// </summary>
        private SolmetorCalibrateGridSettings mInitialSettings;
        /// <summary>
        /// Set only after a successful Calibrate; OnClosing sends calibration data to the sensor
        /// only when it is true.
        /// </summary>
        private bool mCalibratedFeaturesChanged;
        /// <summary>
        /// Tag read from the tool cell in Initialize; OnClosing creates one for the cell when it is
        /// null and writes changed settings into it.
        /// </summary>
        private SolmetorCellTag mCellTag;
        /// <summary>
        /// Latest result image from the sensor, the source image for feature extraction and
        /// analysis.
        /// </summary>
        private SolmetorImage mImage;
        private bool mLiveAcquisitionActive;
        /// <summary>
        /// While true, ClearCalibrationResults, ClearPoseResults and UpdateDialog do nothing;
        /// Initialize and InitializePoseView set it while they push values into the views.
        /// </summary>
        private bool mBlockUpdates;
        /// <summary>
        /// At Info level, FilterNeighborInfo writes trace lines and GetOriginGraphics writes a
        /// neighbor table file.
        /// </summary>
        private TraceSwitch mSwitch = new TraceSwitch("CalibrateGridController", "Trace Level");

        /// <summary>
        /// GridUnitIndex is cast straight to and from SolmetorCalibrateGridUnit, so this list is
        /// read as following that enum's order.
        /// </summary>
        string[] mUnitNames = new string[] {
            Strings.CalibGridMicrons(),
            Strings.CalibGridMillimeters(),
            Strings.CalibGridCentimeters(),
            Strings.CalibGridInches()};

        /// <summary>Initializes a calibrate grid controller attaching it to
        /// client specified views.
        /// </summary>
        /// <param name="view">The dialog frame of the calibrate grid dialog.  The
        /// Calibrate Grid dialog is composed of the dialog frame, and
        /// one view for each of the tasks the user would perform.
        /// </param>
        /// <param name="setupView">The view of the tasks which captures
        /// information about grid specification and lens distortion
        /// modeling.
        /// </param>
        /// <param name="poseView">The view of the task which captures
        /// information about the sensor pose views of the grid.
        /// </param>
        /// <param name="resultsView">The view of the task which captures
        /// information about the calibration results.
        /// </param>
        public CalibrateGridController (ICalibrateGridDialogView view, 
                                        ICalibrateGridSetupView setupView,
                                        ICalibrateGridPoseView poseView,
                                        ICalibrateGridResultsView resultsView) {
            // The setup and pose views are handed this controller so their user actions come back
            // through the controller interfaces; the results view only receives values and is not
            // initialized.
            mView = view;
            mSetupView = setupView;
            mSetupView.Initialize(this);
            mPoseView = poseView;
            mPoseView.Initialize(this);
            mResultsView = resultsView;
        }

        /// <summary>Dispose object and clean up resources</summary>
        /// <returns>none</returns>
        public void Dispose() {
            // Views are disposed before the properties below are cleared, and the pose and results
            // views hide their results first.
            if (mBlankBitmap != null) {
                mBlankBitmap.Dispose();
            }
            mBlankBitmap = null;
            if (mSetupView != null) {
                mSetupView.Dispose();
            }
            mSetupView = null;
            if (mPoseView != null) {
                mPoseView.HideResults();
                mPoseView.Dispose();
            }
            mPoseView = null;
            if (mResultsView != null) {
                mResultsView.HideResults();
                mResultsView.Dispose();
            }
            mResultsView = null;
            // These null assignments go through the setters, which unhook event handlers and, for
            // the display, restore its saved ShowGrid.
            GridSettings = null;
            Display = null;
            InSight = null;
        }

        private SolmetorInSight mInSight;

        /// <summary>Specifies the sensor with which this controller
        /// communicates.
        /// </summary>
        public SolmetorInSight InSight {
            get { return mInSight; }
            // Unhooks the old sensor before hooking the new one, then calls both handlers at once
            // so Image and LiveAcquisitionActive match the new sensor without waiting for an
            // event; the handlers ignore their arguments, so null is passed.
            set {
                if (mInSight != null) {
                    mInSight.ResultsChanged -= mInSight_ResultsChanged;
                    mInSight.LiveAcquisitionChanged -= mInSight_LiveAcquisitionChanged;
                    }
                mInSight = value;
                if (mInSight != null) {
                    mInSight.ResultsChanged += mInSight_ResultsChanged;
                    mInSight_ResultsChanged(null, null);
                    mInSight.LiveAcquisitionChanged += mInSight_LiveAcquisitionChanged;
                    mInSight_LiveAcquisitionChanged(null, null);
                    }
                }
            }
        /// <summary>
        /// Mirrors the sensor's live acquisition flag, or false when there is no sensor.
        /// </summary>
        private void mInSight_LiveAcquisitionChanged (object sender, EventArgs e) {
            if (InSight != null) {
                LiveAcquisitionActive = InSight.LiveAcquisition;
                }
            else {
                LiveAcquisitionActive = false;
                }
            }
        /// <summary>
        /// Feeds each new result image into Image, which may re-extract pose features; Image
        /// becomes null when there is no sensor or no result.
        /// </summary>
        private void mInSight_ResultsChanged (object sender, EventArgs e) {
            if (InSight != null && InSight.Results != null) {
                Image = InSight.Results.Image;
                }
            else {
                Image = null;
                }
            }

        private SolmetorInSightDisplay mDisplay;

        /// <summary>Specifies the display with which this controlled
        /// communicates.
        /// </summary>
        public SolmetorInSightDisplay Display {
            get { return mDisplay; }
            // Detaching restores the display's grid setting and unhooks it; attaching saves
            // ShowGrid, turns the grid off while this controller holds the display, and hooks
            // sensor changes, edit completion and painting.
            set {
                if (mDisplay != null) {   // existing one
                    mDisplay.ShowGrid = mSavedShowGrid;
                    mDisplay.InSightChanged -= mDisplay_InSightChanged;
                    mDisplay.EditGraphicsCompleted -= mDisplay_EditGraphicsCompleted;
                    mDisplay.PaintGraphics -= mDisplay_PaintGraphics;
                    }
                mDisplay = value;
                if (mDisplay != null) {  // new setting
                    mSavedShowGrid = mDisplay.ShowGrid;
                    mDisplay.ShowGrid = false;
                    mDisplay.InSightChanged += mDisplay_InSightChanged;
                    mDisplay.EditGraphicsCompleted += mDisplay_EditGraphicsCompleted;
                    mDisplay.PaintGraphics += mDisplay_PaintGraphics;
                    }
                }
            }
        
        /// <summary>
        /// Follows the display's sensor; the InSight setter then rewires the result and live
        /// acquisition handlers.
        /// </summary>
        private void mDisplay_InSightChanged (object sender, EventArgs e) {
            if (Display != null) {
                InSight = mDisplay.InSightInternal;
                }
            else {
                InSight = null;
                }
            }

        /// <summary>
        /// Completion callback for the graphic edit in progress, stored by EditGraphic.
        /// </summary>
        private SolmetorEditEventHandler mCompletedHandler;
        /// <summary>
        /// Runs the pending callback once and clears it, so each callback fires only for its own
        /// edit and a completion with nothing pending is ignored.
        /// </summary>
        void mDisplay_EditGraphicsCompleted (object sender, SolmetorEditEventArgs e) { 
            if (mCompletedHandler != null) {
                mCompletedHandler(sender, e);
                mCompletedHandler = null;
                }
            }

        /// <summary>
        /// Image points of the origin, the X axis end and the Y axis end for the current pose,
        /// filled by AnalyzeFeatures.
        /// </summary>
        private Point[] mAxisPt;
        private bool mShowAxis;
        /// <summary>
        /// Paints both axis arrows from the origin over the display while ShowAxis is set and
        /// points exist.
        /// </summary>
        void mDisplay_PaintGraphics (object sender, PaintEventArgs e) {
            if (Display != null) {
                if (mShowAxis && (mAxisPt != null)) {
                    DrawAxis(e.Graphics, mAxisPt[0], mAxisPt[1], Strings.NL("X+"));
                    DrawAxis(e.Graphics, mAxisPt[0], mAxisPt[2], Strings.NL("Y+"));
                    }
                }
            }
        /// <summary>
        /// Draws a red line from p1 to p2 with a two-stroke arrowhead at p2. Ypart is p1.Y - p2.Y
        /// because screen rows grow downward, so Angle is measured counter-clockwise in the usual
        /// math sense, and the stroke ends subtract Ypart again to get back to screen rows.
        /// </summary>
        private void DrawAxis (Graphics g, Point p1, Point p2, string label) {
            using (Font f = new Font(FontFamily.GenericMonospace, 12f, FontStyle.Bold)) {
                double HeadLen = 9.0;
                double Xpart = (p2.X - p1.X);
                double Ypart = (p1.Y - p2.Y);
                double Angle = Math.Atan2(Ypart, Xpart);
                double AngleDeg = (Angle * 180.0 / Math.PI);
                // Length is the pixel distance between the points; the head is capped at half of
                // it below, so a zero-length axis draws strokes of length zero.
                double Length = Math.Sqrt(Xpart * Xpart + Ypart * Ypart);

                // Truncate arrowhead length to half the line length
                if (HeadLen > (Length / 2)) {
                    HeadLen = (Length / 2);
                    }

                // draw main line
                g.DrawLine(Pens.Red, p1.X, p1.Y, p2.X, p2.Y);

                // draw arrowhead segments...
                double Angle1 = (AngleDeg + 157.5) % 360.0;
                // Example: p1=(0,0) and p2=(100,0) give AngleDeg 0, Length 100 and HeadLen 9; the
                // first stroke at 157.5 degrees has Xpart about -8.3 and Ypart about 3.4, so it
                // ends near (91.7, -3.4).
                Xpart = (HeadLen * Math.Cos(Angle1*Math.PI/180.0));
                Ypart = (HeadLen * Math.Sin(Angle1*Math.PI/180.0));
                g.DrawLine(Pens.Red, p2.X, p2.Y, p2.X+(float)Xpart, p2.Y-(float)Ypart);
                // The second stroke sits at -157.5 degrees, kept non-negative by adding 360 before
                // the modulo; in the example that is 202.5 degrees, ending near (91.7, 3.4) and
                // mirroring the first stroke across the line.
                Angle1 = (360.0 + (AngleDeg - 157.5)) % 360.0;
                Xpart = (HeadLen * Math.Cos(Angle1 * Math.PI / 180.0));
                Ypart = (HeadLen * Math.Sin(Angle1 * Math.PI / 180.0));
                g.DrawLine(Pens.Red, p2.X, p2.Y, p2.X + (float)Xpart, p2.Y - (float)Ypart);
                }
            }

        private Point[] AxisPt {
            get { return mAxisPt; }
            set { mAxisPt = value; }
            }
        private bool ShowAxis {
            get { return mShowAxis; }
            set { mShowAxis = value; }
            }
        #region Handle Edit/Extract Tag Query
        /// <summary>
        /// CellTag:     Provides access to the information stored in the 
        ///              located geometric tool cell for access by the
        ///              The cell transfer dialog
        /// </summary>
        private SolmetorCellTag CellTag {
            // Extracts the tags of the single tool cell from the current results and returns the
            // first; with no results it returns null.
            get {
                if (InSight.Results != null) {
                    SolmetorCellRange range = new SolmetorCellRange(mCurrentCell);
                    SolmetorCellTagCollection tags = InSight.Results.CellTags;
                    return tags.ExtractCellTags(range, true)[0];
                    }	// if the cell is not found, CellTag will default to null
                else {
                    return null;
                    }
                }
            // Wraps one tag in a collection and applies it through the undo handler under the
            // Calibrate label.
            set {
                // wrap it into a collection
                SolmetorCellTagCollection tags = new SolmetorCellTagCollection();
                tags.Add(value);
                InSight.GetInternalIsp().UndoHandler.DoCellTags(tags, Strings.NL("Calibrate"));
                }
            }
        #endregion

        #region Interface to main CalGeom Dialog window

        /// <summary>
        /// The object must be a Form, or the cast throws.
        /// </summary>
        private void OpenDialog(object dialog) {
            Display.OpenDialog((Form)dialog, false);
            }
        /// <summary>
        /// HideDialog and UnhideDialog toggle the form's visibility; LiveAcquisitionActive uses
        /// them to hide the whole dialog during live acquisition.
        /// </summary>
        private void HideDialog(object dialog) {
            ((Form)dialog).Visible = false;
            }
        private void UnhideDialog(object dialog) {
            ((Form)dialog).Visible = true;
            }

        /// <summary>
        /// Sends one fixed native-mode command to the sensor and discards both the status and the
        /// response.
        /// </summary>
        private void ManualTrigger() {
            string command = Strings.NL("SE8");
            short status;
            SendNativeModeCommand(command, out status);
            }
        /// <summary>
        /// Makes the display show the image and starts live acquisition; if the sensor then reports
        /// live mode, LiveAcquisitionActive hides the dialog during the pose step.
        /// </summary>
        private void LiveMode() {
            Display.ShowImage = true;
            Display.Edit.LiveAcquire.Activated = true;
            }
        /// <summary>
        /// Runs the display's open-image command.
        /// </summary>
        private void OpenImage() {
            Display.Edit.OpenImage.Handler();
            }
     
        /// <summary>
        /// The callback is stored before the edit starts, so EditGraphicsCompleted can route this
        /// edit's result back.
        /// </summary>
        private void EditGraphic(SolmetorGraphic graphic, 
                                 SolmetorEditEventHandler completed) {
            // caller is supposed to have set SuppressEditText
            // if they wanted no text to be displayed.
            mCompletedHandler = completed;
            Display.EditGraphics(graphic as ISolmetorEditableGraphic);
            }
        /// <summary>
        /// Offers several candidate crosses for selection; with an empty array no edit starts and
        /// the callback is not stored.
        /// </summary>
        private void EditGraphic(ISolmetorEditableGraphic[] graphics, 
                                 SolmetorEditEventHandler completed) {
            if (graphics.Length > 0) {
                // caller is supposed to have set SuppressEditText
                // if they wanted no text to be displayed.
                mCompletedHandler = completed;
                mDisplay.EditGraphics(
                    graphics,
                    Color.Red,
                    Color.Cyan);
                }
            }

        /// <summary>
        /// Opens a native-mode client for each call, connects with the sensor's address and
        /// credentials, sends one command with a one-minute timeout, and reports the status through
        /// the out parameter.
        /// </summary>
        private XmlNodeReader SendNativeModeCommand(string command,
                                                    out short status) {
            using (SolmetorNativeModeClient nmclient = new SolmetorNativeModeClient(this)) {
                nmclient.Connect(mInSight.RemoteIPAddress,
                                mInSight.Username,
                                mInSight.Password);
                nmclient.Timeout = 60000; // 1 min timeout
                nmclient.SendCommand(command);
                status = nmclient.ReadStatusValue();
                return nmclient.LastResponseReader;
                }

            }

        #endregion

        #region CalGeom Poses
        /// <summary>
        /// -1 means no pose is selected; the setup and results steps and Calibrate set it back to
        /// -1.
        /// </summary>
        private int mCurrentPoseIndex = -1;
        internal int CurrentPoseIndex {
            get { return mCurrentPoseIndex; }
            // On a real change, hides the axis overlay and reloads the pose view from the newly
            // chosen pose; assigning the same index does nothing.
            set {
                if (mCurrentPoseIndex != value) {
                    ShowAxis = false;
                    mCurrentPoseIndex = value;
                    InitializePoseView();
                    }
                }
            }

        /// <summary>
        /// Null when the index is outside 0..NumberOfPoses-1; with 3 poses, indices -1 and 3 both
        /// give null.
        /// </summary>
        internal SolmetorCalibrateGridPoseSettings CurrentPose {
            get {
                if (CurrentPoseIndex >= 0 && CurrentPoseIndex < GridSettings.NumberOfPoses) {
                    return GridSettings.Pose(CurrentPoseIndex);
                }
                return null;
                }
            }
        /// <summary>
        /// Makes the first PoseStepSelected feed the current result image into Image even if it
        /// equals mImage, so the first pose is analyzed without waiting for a new result.
        /// </summary>
        private bool mAnalyzeFirstPose = true;

        /// <summary>
        /// Locates the grid axes in the current pose and accepts its features together with the
        /// pose coordinates. When AxisFeaturesValid holds, the analyzed origin, X and Y image
        /// positions are rounded to pixels for the axis overlay. Errors become the message text,
        /// and in every case the axis pick controls and the result panel are refreshed, with
        /// enablePoseCoordinates false.
        /// </summary>
        private void AnalyzeFeatures () {
            // Needs a selected pose; nothing runs when that pose has no features.
            if (CurrentPose.FeatureCount <= 0)
                // we don't have any features ready to analyze
                return;

            // record information we have so that when grid
            // features and axis are extracted we can determine
            // if we need to recalibrate
            double poseX = CurrentPose.PoseX;
            double poseY = CurrentPose.PoseY;
            double poseAngle = CurrentPose.PoseAngle;

            string message = null;
            try {
                // Hidden first so that a failure or invalid axis features leave no stale arrows
                // drawn.
                ShowAxis = false;
                if (GridSettings.AxisFeaturesValid(CurrentPoseIndex)) {
                    GridSettings.AnalyzeFeatures(CurrentPose, mImage);

                    Point[] pts = new Point[3];
                    // Convert.ToInt32 rounds to the nearest integer with ties to even, so an
                    // ImageX of 120.5 becomes 120 and 121.5 becomes 122.
                    pts[0].X = Convert.ToInt32(CurrentPose.Origin.ImageX);
                    pts[0].Y = Convert.ToInt32(CurrentPose.Origin.ImageY);
                    pts[1].X = Convert.ToInt32(CurrentPose.XAxis.ImageX);
                    pts[1].Y = Convert.ToInt32(CurrentPose.XAxis.ImageY);
                    pts[2].X = Convert.ToInt32(CurrentPose.YAxis.ImageX);
                    pts[2].Y = Convert.ToInt32(CurrentPose.YAxis.ImageY);
                    AxisPt = pts;
                    ShowAxis = true;
                    }
                // Runs whether or not axes were found, passing the pose values read before
                // analysis began.
                GridSettings.AcceptFeatures(CurrentPoseIndex,
                                            poseX, poseY, poseAngle);
                }
            catch (Exception ex) {
                if (mIgnoreExtractionErrors) { // because we just entered this dialog
                    message = Strings.NL("");
                    }
                else {
                    message = Strings.CalibGridAnalyzeError()
                            + Strings.NL (" ") + ex.Message;
                    }
                }
            finally {
                UpdateAxes();
                ShowResults(CurrentPose.Features, 
                            message, 
                            true, 
                            false);
                }
            }

        /// <summary>
        /// Extracts grid features for the current pose from mImage and shows them. With no pose the
        /// pose results are hidden; with no image an empty panel is shown. On extraction failure
        /// the pose keeps the image but loses its features and count. On success the view gets the
        /// features, a warning when fewer than 16 rows came back, and the axis indices for grids
        /// without fiducial; AnalyzeFeatures then runs.
        /// </summary>
        private bool ShowPoseFeatures () {
            bool enableRegion = false;
            if (mPoseView == null) {
                return false;
                }
            if (CurrentPose == null) {   // pose not set yet
                mPoseView.HideResults();
                }
            else if (mImage == null) {   // no image available yet
                ShowResults(null, null, false, false);
                }
            else {
                // Shows the pose's search region in the view before extraction.
                mPoseView.FeatureRegion = CurrentPose.FeatureRegion;

                double[,] features;
                string message;

                try {
                    // The returned array is only used for its row count; the view is given
                    // CurrentPose.Features.
                    features = GridSettings.ExtractPoseFeatures(CurrentPose, InSight, mImage); 
                    }
                catch (Exception ex) {
                    if (mIgnoreExtractionErrors) {  // because we just entered this dialog
                        message = Strings.NL("");
                        }
                    else {
                        message = Strings.CalibGridExtractError()
                                + Strings.NL (" ") + ex.Message;
                        }
                    ShowResults(null, message, true, false);
                    // The image stays on the pose even after a failure, while features and count
                    // are cleared so the pose no longer carries stale data.
                    CurrentPose.Image = mImage;
                    CurrentPose.Features = null;
                    mPoseView.FeatureCount = 0;
                    return false;
                    }

                UpdateAxes();

                message = Strings.NL("");
                // Each row is one feature: 12 rows produce the message naming MinimumAxisFeatures
                // (16), while 16 or more leave the message empty.
                if (features.GetLength(0) < 16) {
                    message = Strings.CalibGridFeaturesRequired(MinimumAxisFeatures.ToString());
                    }

                ShowResults(CurrentPose.Features, message, true, true);
                mPoseView.FeatureCount = CurrentPose.FeatureCount;
                if (GridSettings.GridWithoutFiducial) {
                    mPoseView.OriginIndex = CurrentPose.Origin.Index;
                    mPoseView.XAxisIndex = CurrentPose.XAxis.Index;
                    mPoseView.YAxisIndex = CurrentPose.YAxis.Index;
                    }
                AnalyzeFeatures();
                }
            return enableRegion;
            }

        /// <summary>
        /// For plain grids, adds a spacing line ahead of the message before handing everything to
        /// the pose view: spacing 10 with unit Millimeters puts the spacing label, 10, Millimeters
        /// and a newline first. Null features also hide the axis overlay.
        /// </summary>
        private void ShowResults (object features,
                                  string message,
                                  bool enableRegion,
                                  bool enablePoseCoordinates) {
            if(GridSettings.GridType == SolmetorCalibrateGridType.Grid) {
                message = Strings.GridSpacingLabel() + Strings.NL(" ")
                          + GridSettings.GridSpacing + Strings.NL(" ")
                          + GridSettings.GridUnit + Strings.NL("\n") + message;
            }

            if (features == null) {
                ShowAxis = false;
                }
            mPoseView.ShowResults(features, message, enableRegion, enablePoseCoordinates);
            }
        #endregion

        #region CalGeom View Operations

        /// <summary>
        /// Copies the settings' error metrics, feature total and calibrated features into the
        /// results view and brings the results step forward.
        /// </summary>
        private void ShowCalibrationResults () {
            mResultsView.AvgError = GridSettings.RmsError;
            mResultsView.MaxError = GridSettings.MaxError;
            mResultsView.FeaturesFound = GridSettings.TotalFeatures;
            mResultsView.ShowResults(GridSettings.CalibratedFeatures);
            mView.ShowResultsStep();
            UpdateDialog();
            }

        /// <summary>
        /// Discards the calibration held in the settings, blanks the results view, disables OK and
        /// hides the axes; nothing happens while mBlockUpdates is set.
        /// </summary>
        private void ClearCalibrationResults () {
            if (!mBlockUpdates) {
                GridSettings.ClearCalibrationResults();
                mResultsView.AvgError = GridSettings.RmsError;
                mResultsView.MaxError = GridSettings.MaxError;
                mResultsView.FeaturesFound = GridSettings.TotalFeatures;
                mResultsView.ShowResults(null);
                ShowAxis = false;
                mView.OkEnabled = false;
                UpdateDialog();
                }
            }

        /// <summary>
        /// Drops extracted features from every pose so each must be extracted again; guarded by
        /// mBlockUpdates in the same way.
        /// </summary>
        private void ClearPoseResults () {
            if (!mBlockUpdates) {
                for (int pose = 0; pose < GridSettings.NumberOfPoses; pose++) {
                    GridSettings.Pose(pose).Features = null;
                    }
                ShowAxis = false;
                mView.OkEnabled = false;
                UpdateDialog();
                }
            }

        #endregion

        #region CalGeom Dialog functions

        /// <summary>
        /// Initializes controller for start of use.  Obtains the active model and region
        /// data and formats it for use in the active region tree control.  InSight should 
        /// be set before calling this method.
        /// </summary>
        /// <param name="currentCell">Specifies the cell location of the calibrate grid tool.</param>
        /// <param name="expr">Specifies the expression used to completely initialize the tool.</param>
        /// <param name="inDialog">A flag telling whether the dialog is currently being displayed.</param>
        /// <param name="sensorName">A string telling the type of the sensor that is in use.</param>
        public void Initialize(SolmetorCellLocation currentCell,
                               string expr, bool inDialog, string sensorName) {
            
            // create blank image for image views
            int width = mInSight.Sensor.ProcessorConstants.ImageWidth;
            // Width and height come from the sensor's processor constants, so InSight must already
            // be set.
            int height = mInSight.Sensor.ProcessorConstants.ImageHeight;
            mBlankBitmap = new Bitmap(width, height);

            // Save the current cell value
            mCurrentCell = currentCell;
            // Kept for OnClosing, which may replace it before writing it back to the cell.
            mCellExpression = expr;
         
            // Initialize calibrate grid mode (sets up runtime calibration state/cell)
            try {
                // Communication failures while starting the single-cell run are ignored, and setup
                // continues.
                InSight.GetInternalIsp().SendRunSingleInit(currentCell, expr);
            } catch (SolmetorCommunicationException) { }

            // get the current tag settings
            mCellTag = CellTag;

            // Construct the initial settings object
            mInitialSettings = SolmetorCalibrateGridSettings.FromTag(mCellTag);
            // Without saved settings a fresh object is built from the sensor; otherwise a copy is
            // edited so mInitialSettings stays the baseline. Assigning GridSettings also pushes
            // its pose count to the dialog.
            if (mInitialSettings == null)
                GridSettings = new SolmetorCalibrateGridSettings(InSight);
            else {
                GridSettings = new SolmetorCalibrateGridSettings(mInitialSettings);
                }

            // Views are filled with updates blocked, so no clear or status refresh runs on
            // half-filled state; UpdateDialog then runs once after unblocking.
            mBlockUpdates = true;
            // initialize views with current configuration
            InitializeSetupView();
            InitializePoseView();
            InitializeResultsView();

            mBlockUpdates = false;
            mView.SetTreeViewWidth();


            UpdateDialog();

            if (Display != null) {
                Display.ReferenceRanges = null;
                }

            // update results view with current configuration
            try {
                SolmetorCalibrateGridUnit unit;
                SolmetorCalibrateDistortionModel model;
                // Loads any calibration the sensor already holds for this cell; the unit and model
                // outputs are not used, and a failure is reported without stopping setup.
                GridSettings.ReadCalibrationDataFromSensor(InSight, currentCell,
                                                       out unit, out model);
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, Strings.CalibGridReadExistingError());
                }
            // When a calibration already exists, its results are shown and OK is allowed at once.
            if (GridSettings.IsCalibrated) {
                ShowCalibrationResults();
                mView.OkEnabled = true;
                }
            }

        /// <summary>
        /// Working settings edited by the dialog; the setter moves the pose count handler to the
        /// new object and calls it once at once.
        /// </summary>
        SolmetorCalibrateGridSettings mGridSettings;
        SolmetorCalibrateGridSettings GridSettings {
            get { return mGridSettings; }
            set {
                if (mGridSettings != null) {
                    mGridSettings.NumberOfPosesChanged -= mGridSettings_NumberOfPosesChanged;
                    }
                mGridSettings = value;
                if (mGridSettings != null) {
                    mGridSettings.NumberOfPosesChanged += mGridSettings_NumberOfPosesChanged;
                    mGridSettings_NumberOfPosesChanged(null, null);
                    }
                }
            }

        /// <summary>
        /// Keeps the dialog's list of pose steps matched to the settings' pose count.
        /// </summary>
        void mGridSettings_NumberOfPosesChanged (object sender, EventArgs e) {
            mView.SetNumberOfPoses(GridSettings.NumberOfPoses);
            }

        /// <summary>Implements <see cref="IViewController.OnClosing"/>. Writes the new
        /// calibration values and notes to the sensor.
        /// </summary>
        public void OnClosing (DialogResult dialogResult) {
            // On OK, writes the cell formula through the undo handler, sends the tag only if
            // settings differ from those loaded, and sends calibration data only if Calibrate
            // succeeded; on any other result it cancels the single-cell run. A SolmetorException
            // not caught inside ends the method quietly.
            try {
                if (InSight != null) {
                    mPoseView.HideResults();
                    mResultsView.HideResults();

                    // Save in cell & formula
                    // Update InSight Tag reference
                    if((dialogResult == DialogResult.OK)) {
                        // An expression such as Foo (no opening parenthesis) or Foo( (no closing
                        // one at the end) is replaced by CalibrateGrid($A$0); CalibrateGrid($A$0)
                        // itself passes unchanged.
                        if(mCellExpression.IndexOf(Strings.NL("(")) < 0 || !mCellExpression.EndsWith(Strings.NL(")")))
                            mCellExpression = Strings.NL("CalibrateGrid($A$0)");

                        if(InSight != null)
                            InSight.GetInternalIsp().UndoHandler.
                                DoPropertySheetChange(mCurrentCell,
                                                      mCellExpression,
                                                      mDisplay.Controller.
                                                          ActiveRange);
                        // A tag is written only when the settings changed; a new tag for the tool
                        // cell is made when none was read.
                        if (!GridSettings.Equivalent(mInitialSettings)) {
                            // update our stuff
                            if(mCellTag == null)
                                mCellTag = new SolmetorCellTag(new SolmetorCellRange(mCurrentCell));

                            SolmetorCalibrateGridSettings.ToTag(mCellTag, GridSettings);

                            // send our stuff down (runs results...)
                            try {
                                // Sending the tag also fetches new results; a failure is shown,
                                // and closing goes on to the calibration data.
                                InSight.GetInternalIsp().TagHandler.
                                    SendTagAndGetNewResults(mCellTag);
                            } catch(SolmetorException cvx) {
                                MessageBox.Show(cvx.Message, Strings.CalibGridSaveError());
                            }
                        }

                        if (mCalibratedFeaturesChanged) {
                            try {
                                GridSettings.SendCalibrationDataToSensor(
                                    InSight,
                                    mCurrentCell);
                                } // try
                            catch(SolmetorException cvx) {
                                MessageBox.Show(cvx.Message, Strings.CalibGridSendError());
                                }
                            }
                        }
                    else
                        InSight.GetInternalIsp().SendRunSingleCancel();
                    }
                } // try
            catch (SolmetorException) {
                // ignore communication errors, expected timeouts
                }
            }


        /// <summary>
        /// Sets the manual acquire text, then fills the pose view from the selected pose with
        /// updates blocked while the values are written. Step text is one-based, so index 0 shows
        /// as pose 1. For grids without fiducial the axis indices start at -1. With no pose
        /// selected, only the button text changes.
        /// </summary>
        private void InitializePoseView () {
            if (SensorIsAnEmulator()) {
                mPoseView.ManualAcquireText =
                    Strings.CalibGridFromFile();
                }
            else {
                mPoseView.ManualAcquireText =
                    Strings.CalibGridManualTrigger();
                }

            SolmetorCalibrateGridPoseSettings pose = CurrentPose;
            if (pose != null) {
                mBlockUpdates = true;
                mPoseView.PoseX = pose.PoseX;
                mPoseView.PoseY = pose.PoseY;
                mPoseView.PoseAngle = pose.PoseAngle;
                mPoseView.FeatureRegion = pose.FeatureRegion;
                mPoseView.Step = Strings.CalibGridPose() + Strings.NL(" ") + 
                               Convert.ToString (mCurrentPoseIndex+1);
                mPoseView.FeatureCount = pose.FeatureCount;
                if (GridSettings.GridWithoutFiducial) {
                    mPoseView.OriginIndex = -1;
                    mPoseView.XAxisIndex = -1;
                    mPoseView.YAxisIndex = -1;
                }
                mBlockUpdates = false;
            }
        }

        /// <summary>Clears calibration results and all pose data from
        /// the calibrate grid settings.
        /// </summary>
        public void ClearAll () {
            // Clears results and pose features first, then disposes the settings object and
            // returns to the setup step.
            ClearCalibrationResults();
            ClearPoseResults();
            GridSettings.Dispose();
            mView.ShowSetupStep();
            UpdateDialog();
            }

        /// <summary>Performs calibration on the current data.</summary>
        public void Calibrate () {
            // Switch all the poses off -
            // so that the results will show and user can decide what is right
            CurrentPoseIndex = -1;
            // Results are cleared and shown before the wait cursor goes up, so earlier numbers are
            // not on screen while calibrating.
            ClearCalibrationResults();
            
            ShowCalibrationResults();
            // put up wait cursor
            mResultsView.ShowCalibrating = true;
            Cursor.Current = Cursors.WaitCursor;

            try {
                // On failure the busy indicators are reset and the error shown; OK keeps the state
                // ClearCalibrationResults left it in, and mCalibratedFeaturesChanged is not set.
                GridSettings.Calibrate(mInSight);
                }
            catch (Exception ex) {
                mResultsView.ShowCalibrating = false;
                Cursor.Current = Cursors.Default;
                MessageBox.Show(ex.Message, Strings.CalibGridCalibrationFailed());
                return;
                }

            Cursor.Current = Cursors.Default;
            // Tells OnClosing that calibration data must be sent to the sensor.
            mCalibratedFeaturesChanged = true;
            mView.OkEnabled = true;
			ShowCalibrationResults();
			mResultsView.ShowCalibrating = false;
            }

        #endregion

        #region CalGeom Pose functions

        /// <summary>
        /// On accept, the first edited graphic becomes the pose's feature region and features are
        /// extracted again; on cancel the view goes back to the pose's unchanged region.
        /// </summary>
        private void AdjustRegionCompleted (object sender, SolmetorEditEventArgs e) {
            if (e.Accept) {
                CurrentPose.FeatureRegion = (SolmetorGraphic4Side) ((Array)e.Value).GetValue(0);
                ShowPoseFeatures();
                }
            else {
                mPoseView.FeatureRegion = CurrentPose.FeatureRegion;
                }
            UpdateDialog();
            }

        /// <summary>
        /// On accept, the picked cross center becomes the origin's image position, and SetIndex
        /// ties it to the pose's feature table with the value 5.0. The X and Y picks depend on the
        /// origin, so they are cleared before the pick controls refresh and analysis reruns. On
        /// cancel the features are shown again, and the axis arrows return if the earlier axis
        /// features are still valid.
        /// </summary>
        private void SelectOriginCompleted (object sender, SolmetorEditEventArgs e) {
            if (e.Accept) {
                SolmetorGraphicCross graphic = 
                    (SolmetorGraphicCross)((Array)e.Value).GetValue(0);
                CurrentPose.Origin.ImageX = graphic.Center.Column;
                CurrentPose.Origin.ImageY = graphic.Center.Row;
                CurrentPose.Origin.SetIndex(
                    CurrentPose.Features, 
                    5.0);
                CurrentPose.XAxis.Clear();
                CurrentPose.YAxis.Clear();
                UpdateAxes ();
                AnalyzeFeatures();
                }
            else {
                ShowResults(CurrentPose.Features, null, true, true);
                // restore axis display
                if (GridSettings.AxisFeaturesValid(CurrentPoseIndex)) {
                    ShowAxis = true;
                    }
                }
            UpdateDialog();
            }

        /// <summary>
        /// Works like the origin handler but for the X axis; only the Y pick is cleared, since it
        /// depends on the X axis.
        /// </summary>
        private void SelectXAxisCompleted (object sender, SolmetorEditEventArgs e) {
            if (e.Accept) {
                SolmetorGraphicCross graphic = 
                    (SolmetorGraphicCross)((Array)e.Value).GetValue(0);
                CurrentPose.XAxis.ImageX = graphic.Center.Column;
                CurrentPose.XAxis.ImageY = graphic.Center.Row;
                CurrentPose.XAxis.SetIndex(
                    CurrentPose.Features,
                    5.0);
                CurrentPose.YAxis.Clear();
                UpdateAxes ();
                AnalyzeFeatures();
                }
            else {
                ShowResults(CurrentPose.Features, null, true, true);
                // restore axis display
                if (GridSettings.AxisFeaturesValid(CurrentPoseIndex)) {
                    ShowAxis = true;
                    }
                }
            UpdateDialog();
            }

        /// <summary>
        /// Last of the three picks, so nothing later needs clearing.
        /// </summary>
        private void SelectYAxisCompleted (object sender, SolmetorEditEventArgs e) {
            if (e.Accept) {
                SolmetorGraphicCross graphic = 
                    (SolmetorGraphicCross)((Array)e.Value).GetValue(0);
                CurrentPose.YAxis.ImageX = graphic.Center.Column;
                CurrentPose.YAxis.ImageY = graphic.Center.Row;
                CurrentPose.YAxis.SetIndex(
                    CurrentPose.Features,
                    5.0);
                UpdateAxes ();
                AnalyzeFeatures();
                }
            else {
                ShowResults(CurrentPose.Features, null, true, true);
                // restore axis display
                if (GridSettings.AxisFeaturesValid(CurrentPoseIndex)) {
                    ShowAxis = true;
                    }
                }
            UpdateDialog();
            }

        /// <summary>
        /// Minimum number of feature rows named in the warning from ShowPoseFeatures.
        /// </summary>
        private const int MinimumAxisFeatures = 16;

        /// <summary>
        /// Builds the origin candidates. After FilterNeighborInfo prunes the neighbor table, each
        /// feature that ValidAsOrigin accepts gets a cross at its position. Returns an empty array
        /// when the pose has no features.
        /// </summary>
        private ISolmetorEditableGraphic[] GetOriginGraphics () {
            ArrayList graphics = new ArrayList();
            if (CurrentPose.Features != null) {
                // This pruning changes CurrentPose.Neighbors itself, so the later X and Y
                // candidate searches see the pruned table.
                FilterNeighborInfo();

                // add a graphic for every feature with 
                // four valid neighbors
                for (int i = 0; i < CurrentPose.Features.GetLength(0); i++) {
                    if (ValidAsOrigin(i)) {
                        SolmetorGraphicCross graphic =
                            new SolmetorGraphicCross (
                            SolmetorCellLocation.Invalid,
                            new SolmetorImageLocation(CurrentPose.Features[i,1],
                                                 CurrentPose.Features[i,0]),
                            45.0f,9.0f,9.0f,null);
                        graphic.EditFlags = 0;
                        graphic.DrawArrows = false;
                        graphics.Add(graphic);
                        }
                    }
                
                // Output Angle, Dist file when tracing
                if (mSwitch.TraceInfo) {
                    try {
                        // Writes a semicolon-separated table to Neighbors.dat in the folder named
                        // by the temp environment variable.
                        string directory = Environment.GetEnvironmentVariable(Strings.NL("temp"));
                        StreamWriter writer = new StreamWriter(directory + Strings.NL("\\Neighbors.dat"));

                        writer.WriteLine(Strings.NL("Count;") + CurrentPose.Neighbors.Length.ToString()); 
                        writer.WriteLine(Strings.NL("Origin;Destination;Angle;Distance;;"));

                        // The table is read as five neighbor columns per feature.
                        int NumNeighbors = (CurrentPose.Neighbors.Length/5);

                        int row = 0;
                        for (int index = 0; index < NumNeighbors; index++) {
                            for(int indx2 = 0; indx2 < 5; indx2++) {
                                double angle = CurrentPose.Neighbors[index,indx2].Angle;

                                // Convert from 0-255 (internal representation) to 0-360 (degree representation)
                                angle = (angle / 255.0) * 360.0;

                                // An angle code of 64 is written as about 90.35, because the
                                // divisor is 255.
                                string OriginNum = index.ToString();
                                string DistStr = CurrentPose.Neighbors[index,indx2].Distance.ToString();
                                string DestNum = CurrentPose.Neighbors[index,indx2].Index.ToString();
                                string strAngle;
                                // Slots with a negative neighbor index write 0 for the angle.
                                if (CurrentPose.Neighbors[index,indx2].Index >= 0)
                                    strAngle = angle.ToString();
                                else
                                    strAngle = Strings.NL("0");
                                
                                string str = OriginNum + Strings.NL(";") + DestNum + Strings.NL(";") 
                                           + strAngle + Strings.NL(";") + DistStr;

                                // Add frequency functions
                                if (row < 360) {
                                    // The first 360 rows also carry a bin pair; row 5, for
                                    // example, gains ;;5;6.
                                    str = str + ";;" + Convert.ToString(row) + ";" + Convert.ToString(row+1);
                                    if (row == 0) {
                                        // Two header lines come before the data, so data rows run
                                        // from 3 to Length+2; with 100 entries the formula covers
                                        // C3:C102.
                                        int Last = CurrentPose.Neighbors.Length + 2;
                                        str = str + Strings.NL(";") + Strings.NL("=FREQUENCY(C3:C") + Last.ToString().Trim() + Strings.NL(",F4:F362)"); 
                                        }
                                    }

                                writer.WriteLine(str);
                                row++;
                                }
                            }

                        writer.Close();
                        }
                    catch (SolmetorException) { ;}
                    }


                }
            return (ISolmetorEditableGraphic[])graphics.ToArray(
                        typeof(ISolmetorEditableGraphic));
            }

        /// <summary>
        /// Offers as X axis candidates each valid neighbor of the chosen origin that has another
        /// valid neighbor roughly at right angles to it. The inner break stops at the first such
        /// partner, so each neighbor slot adds at most one cross.
        /// </summary>
        private ISolmetorEditableGraphic[] GetXAxisGraphics () {
            int originIndex = CurrentPose.Origin.Index;
            ArrayList graphics = new ArrayList();
            if (ValidAsOrigin(originIndex) && 
                CurrentPose.Neighbors != null &&
                CurrentPose.Features != null) {
                // This is an approximation: any neighbor which is 90 degrees
                // away from another neighbor would be valid as an xaxis.
                int nn = CurrentPose.Neighbors.GetLength(1);
                for (int i = 0; i < nn; i++) {
                    int nid1 = CurrentPose.Neighbors[originIndex,i].Index;
                    if (nid1 >= 0) {
                        for (int j = 0; j < nn; j++) {
                            int nid2 = CurrentPose.Neighbors[originIndex,j].Index;
                            if ((nid2 >= 0) && (nid2 != nid1)) {
                                byte angle = CurrentPose.Neighbors[originIndex,i].Angle;
                                byte angle2 = CurrentPose.Neighbors[originIndex,j].Angle;
                                if (Is90Apart(angle,angle2)) {
                                    SolmetorGraphicCross graphic =
                                        new SolmetorGraphicCross (
                                        SolmetorCellLocation.Invalid,
                                        new SolmetorImageLocation(CurrentPose.Features[nid1,1],
                                                             CurrentPose.Features[nid1,0]),
                                        45.0f,9.0f,9.0f,null);
                                    graphic.EditFlags = 0;
                                    graphic.DrawArrows = false;
                                    graphics.Add(graphic);
                                    break;
                                    }
                                }
                            }
                        }
                    }
                }
            return (ISolmetorEditableGraphic[])graphics.ToArray(typeof(ISolmetorEditableGraphic));
            }


        /// <summary>
        /// Finds the angle code of the neighbor slot holding the chosen X axis feature, then offers
        /// every other valid neighbor at right angles to it. If the X axis feature is not among the
        /// origin's neighbors, XAxisAngle stays 0 and candidates are judged against angle code 0.
        /// </summary>
        private ISolmetorEditableGraphic[] GetYAxisGraphics () {
            int originIndex = CurrentPose.Origin.Index;
            int XAxisIndex = CurrentPose.XAxis.Index;
            byte XAxisAngle = 0; 
            ArrayList graphics = new ArrayList();
            if (ValidAsOrigin(originIndex) && 
                CurrentPose.Neighbors != null &&
                CurrentPose.Features != null) {
                int nn = CurrentPose.Neighbors.GetLength(1);
                for (int i = 0; i < nn; i++) {
                    int nid1 = CurrentPose.Neighbors[originIndex,i].Index;
                    // If several slots match, the angle of the last one is kept.
                    if (nid1 == XAxisIndex) {
                        XAxisAngle = CurrentPose.Neighbors[originIndex,i].Angle;
                        }
                    }
                for (int i = 0; i < nn; i++) {
                    int nid2 = CurrentPose.Neighbors[originIndex,i].Index;
                    if ((nid2 >= 0) && (nid2 != XAxisIndex)) {
                        byte angle2 = CurrentPose.Neighbors[originIndex,i].Angle;
                        if (Is90Apart(XAxisAngle,angle2)) {
                            SolmetorGraphicCross graphic =
                                new SolmetorGraphicCross (
                                SolmetorCellLocation.Invalid,
                                new SolmetorImageLocation(CurrentPose.Features[nid2,1],
                                                     CurrentPose.Features[nid2,0]),
                                45.0f,9.0f,9.0f,null);
                            graphic.EditFlags = 0;
                            graphic.DrawArrows = false;
                            graphics.Add(graphic);
                            }
                        }
                    }
                }
            return (ISolmetorEditableGraphic[])graphics.ToArray(typeof(ISolmetorEditableGraphic));
            }


        //
        //  Look at each cell location, its four neighbor angles, and determine
        //  what the grid orientation is.
        //
        private void FilterNeighborInfo () {
            // Largest angle code distance, in 256ths of a turn, for a neighbor to count as lying
            // along an orientation; 9 codes is about 12.7 degrees.
            int MaxVariation = 9;
            // Neighbors is a features-by-slots table; each slot holds a neighbor index (-1 when
            // absent), an angle code and a distance.
            int NumNeighbors = CurrentPose.Neighbors.GetLength(1);
            int NumFeatures  = CurrentPose.Neighbors.GetLength(0);
            // Work is done on a clone, so the marks below do not reach the pose until the final
            // copy-back.
            SolmetorCalibrateGrid.NeighborInfo[,] NeighborAngles = 
                (SolmetorCalibrateGrid.NeighborInfo[,])CurrentPose.Neighbors.Clone();

            // Drop the farthest two neighbors (max dist between grid points).
            for (int feature = 0; feature < NumFeatures; feature++) {
                // Only the working copy loses its last two slots, and only for the histogram; a
                // fresh clone replaces it before the filtering passes.
                NeighborAngles[feature,NumNeighbors-1].Index = -1;
                NeighborAngles[feature,NumNeighbors-2].Index = -1;
                }

            System.Diagnostics.Trace.WriteLineIf(mSwitch.TraceInfo, "Grid Orientation");
            System.Diagnostics.Trace.Indent();

            // Find the four major orientations (angles) by histogramming the
            // neighbor angles.  This should tell us the orientation of the 
            // grid square.  Assuming no rotations in mirror images.
            int angleBin;
            // One bin per angle code, counting each slot that is still valid.
            byte[] histogram = new byte[256];
            for (int i = 0; i < NumFeatures; i++) {
                for (int j = 0; j < NumNeighbors; j++) {
                    if (NeighborAngles[i,j].Index >= 0) {
                        angleBin = Convert.ToInt32(NeighborAngles[i,j].Angle);
                        histogram[angleBin]++;
                        }
                    }
                }

            byte cnt = 0;
            byte[] orientations = new byte[4];
            int k;
            // Strict > keeps the lowest angle code among tied peaks for the first orientation.
            for (k = 0; k < 256; k++) {
                if (histogram[k] > cnt) {
                    cnt = histogram[k];
                    orientations[0] = Convert.ToByte(k);
                    }
                }
            // Find the second lagest block
            cnt = 0;
            // The later searches use >=, so among equal counts the highest angle code wins, and
            // only codes more than MaxVariation from each orientation already found qualify. If
            // only bins 0, 64, 128 and 192 are filled, each with the same count, the four picks
            // come out as 0, 192, 128 and 64 in that order.
            byte index;
            for (k=0; k <=255; k++) {
                if (histogram[k] >= cnt) {
                    index = Convert.ToByte(k);
                    if (Math.Abs(AngleDiff(index,orientations[0])) > MaxVariation) {
                        cnt = histogram[k];
                        orientations[1] = index;
                    }
                }
            }

            // Find the third largest block
            cnt = 0;
            byte index2;
            for (k=0; k <=255; k++) {
                if (histogram[k] >= cnt) {
                    index2 = Convert.ToByte(k);
                    if ((Math.Abs(AngleDiff(index2,orientations[0])) > MaxVariation) && (Math.Abs(AngleDiff(index2,orientations[1])) > MaxVariation)) {
                        cnt = histogram[k];
                        orientations[2] = index2;
                        }
                    }
                }

            // Find the fourth largest block
            cnt = 0;
            byte index3;
            for (k=0; k <=255; k++) {
                if (histogram[k] >= cnt) {
                    index3 = Convert.ToByte(k);
                    if ((Math.Abs(AngleDiff(index3,orientations[0])) > MaxVariation) && 
                        (Math.Abs(AngleDiff(index3,orientations[1])) > MaxVariation) &&
                        (Math.Abs(AngleDiff(index3,orientations[2])) > MaxVariation)) {
                        cnt = histogram[k];
                        orientations[3] = index3;
                        }
                    }
                }
            
            // Traces each orientation with its window of plus and minus MaxVariation.
            for (k=0; k < 4; k++) {
                String str = k.ToString() + Strings.NL(":");
                str += orientations[k].ToString() ;
                str = str + Strings.NL(" ") + Convert.ToString(orientations[k]-MaxVariation);
                str += Strings.NL("");
                str = str + Strings.NL(" ") + Convert.ToString(orientations[k]+MaxVariation);
                System.Diagnostics.Trace.WriteLineIf(mSwitch.TraceInfo,str);
                }


            // Re-shuffle assuming a grid rotated by up to 45 degrees
            // Assume that the grid may have holes.
            NeighborAngles = 
                (SolmetorCalibrateGrid.NeighborInfo[,])CurrentPose.Neighbors.Clone();
            // A fresh clone brings back the two dropped slots; each slot whose angle is not within
            // MaxVariation of one of the four orientations is marked invalid.
            for (int i = 0; i < NumFeatures; i++) {
                for (int j = 0; j < NumNeighbors; j++) {
                    bool valid = true;
                    for (int k1 = 0; k1 < 4; k1++) {
                        if (Math.Abs(AngleDiff(NeighborAngles[i,j].Angle,
                                               orientations[k1])) 
                            <= MaxVariation) {
                            valid = false;
                            }
                        }
                    if (valid) 
                        NeighborAngles[i,j].Index = -1;
                    }
                }


            // Collect the Min and Max distance bins
            int[] bins = new int[4];
            int[] Total = new int[4];
            int[] Cnt = new int[4];
            int[] Max = new int[4];
            int[] Min = new int[4];
            for (int i = 0; i < NumFeatures; i++) { 
                for (int j = 0; j < NumNeighbors; j++) {                     
                    for (int k1 = 0; k1 < 4; k1++) {
                        if (Math.Abs(AngleDiff(NeighborAngles[i,j].Angle,
                                               orientations[k1])) 
                            <= MaxVariation) {
                            Total[k1] += NeighborAngles[i,j].Distance;
                            Cnt[k1]++;
                            }
                        }
                    }
                }
            // Average distance per orientation with a 70% to 130% band, using integer math: an
            // average of 40 gives Min 28 and Max 52, and an orientation with no hits gets 0 for
            // average, Min and Max.
            for (int k1 = 0; k1 < 4; k1++) {
                if (Cnt[k1] != 0)
                    bins[k1] = Total[k1] / Cnt[k1];
                else
                    bins[k1] = 0;
                Max[k1] = (int)(bins[k1] * 1.3);
                Min[k1] = (int)(bins[k1] * 0.7);
                }

            for (int k1 = 0; k1 < 4; k1++) {
                String str = k1.ToString() + Strings.NL(":");
                str = str + Strings.NL(" Count = ") + Cnt[k1].ToString();
                str = str + Strings.NL(" Avg = ") + bins[k1].ToString() ;
                str = str + Strings.NL(" High = ") + Max[k1].ToString();
                str = str + Strings.NL(" Low = ") + Min[k1].ToString() ;
                System.Diagnostics.Trace.WriteLineIf(mSwitch.TraceInfo,str);
                }


            // Now we have our four angles.  Do we have a double grid?  It could
            // be an multiple overlay grids.  Perhaps one representing distance
            // from the camera and the other grid a few mm. nearer the camera,
            // or with a funny target with varying diameters.

            for (int i = 0; i < NumFeatures; i++) {
                // A slot inside an orientation's angle window whose distance falls outside that
                // orientation's band is marked invalid; with a band of 28..52, distances 27 and 53
                // are dropped while 28 and 52 stay.
                for (int j = 0; j < NumNeighbors; j++) {
                    for (int k1 = 0; k1 < 4; k1++) {
                        if (Math.Abs(AngleDiff(NeighborAngles[i,j].Angle,
                                               orientations[k1])) 
                            <= MaxVariation) {
                            // Within the Angle Range
                            if (NeighborAngles[i,j].Distance > Max[k1])
                                NeighborAngles[i,j].Index = -1;
                            if (NeighborAngles[i,j].Distance < Min[k1])
                                NeighborAngles[i,j].Index = -1;
                            }
                        }
                    }
                }

            // Only the invalid marks are copied back into the pose, so this pass can remove
            // neighbors but never restores one.
            for (int i = 0; i < NumFeatures; i++) {
                for (int j = 0; j < NumNeighbors; j++) {
                    if (NeighborAngles[i,j].Index  == -1) {
                        CurrentPose.Neighbors[i,j].Index = -1;
                        }
                    }
                }
            System.Diagnostics.Trace.Unindent();
            }


        /// <summary>
        /// True when the feature has a valid neighbor and the neighbor in some other slot lies
        /// roughly at right angles to it, as judged by Is90Apart; with no valid neighbor it returns
        /// false.
        /// </summary>
        private bool ValidAsOrigin (int index) {
            int numComparisons = CurrentPose.Neighbors.GetLength(1);
            for (int i = 0; i < numComparisons; i++) {
                if (CurrentPose.Neighbors[index,i].Index >= 0) {
                    byte angle1 = CurrentPose.Neighbors[index,i].Angle;
                    for (int j = 0; j < numComparisons; j++) {
                        if (j != i) {
                            if (CurrentPose.Neighbors[index,j].Index != -1) {
                                byte angle2 = CurrentPose.Neighbors[index,j].Angle;
                                if (Is90Apart(angle1,angle2)) {
                                    return true;
                                    }
                                }
                            }
                        }
                    }
                }
            return false;
            }

        /// <summary>
        /// AngleMisalignment folds a difference and its opposite into one value of at most 64
        /// codes; pairs at 38 or more count as right angles. Codes 0 and 64 give 64 and pass; codes
        /// 0 and 10 give 10 and fail; codes 0 and 118 also give 10, since 118 is 10 codes from the
        /// opposite direction 128.
        /// </summary>
        private bool Is90Apart (byte angle1, byte angle2) {
            byte misalignment = AngleMisalignment(angle1,angle2);
            const int ninetyFifteenConverted = 38;
            const int oneEightyFifteenConverted = 87;
            if ((misalignment >= ninetyFifteenConverted) &&
                (misalignment <= oneEightyFifteenConverted)) {
                return true;
                }
            return false;
            }


        /// <summary>
        /// Signed shortest step from a to b in 256ths of a turn, kept within -128..128. With a=250
        /// and b=5 the raw difference -245 wraps to 11; with a=5 and b=250, 245 wraps to -11.
        /// </summary>
        private short AngleDiff (byte a, byte b) {
            short diff = (short)((short)b - (short)a);
            if (diff > 128)
                diff -= 256;
            else if (diff < -128)
                diff += 256;
            return diff;
            }

        /// <summary>
        /// Half-turn opposite; the byte cast wraps, so 200 gives 72.
        /// </summary>
        private byte OppositeAngle (byte a) {
            byte val = (byte)(a+128);
            return val;
            }

        /// <summary>
        /// A quarter turn ahead, wrapping the same way: 250 gives 58.
        /// </summary>
        private byte RightAngle (byte a) {
            byte val = (byte)(a+64);
            return val;
            }


        /// <summary>
        /// Distance between two directions regardless of which way they point: the smaller of the
        /// distance to b and to b's opposite, always 0..64. Codes 0 and 192 give 64; codes 10 and
        /// 140 give 2, since 140's opposite is 12.
        /// </summary>
        private byte AngleMisalignment (byte a, byte b) {
            byte angle1 = (byte)Math.Abs(AngleDiff(a,b));
            byte angle2 = (byte)Math.Abs(AngleDiff(a,OppositeAngle(b)));
            if (angle1 < angle2)
                return angle1;
            return angle2;
            }

        #endregion

        #region Update API

        /// <summary>
        /// Pushes each setup field from GridSettings into the setup view; movement controls are
        /// enabled only with more than two poses, matching the rule in NumberOfPosesChanged.
        /// </summary>
        private void InitializeSetupView () {
            // initialize with current state of settings
            mSetupView.ShowUnits (mUnitNames);
            mSetupView.GridType = GridSettings.GridType;
            mSetupView.GridSpacing = GridSettings.GridSpacing;
            // The unit enum value is sent as an index into mUnitNames.
            mSetupView.GridUnitIndex = (int)GridSettings.GridUnit;
            mSetupView.LensDistortionModel = GridSettings.DistortionModel;
            mSetupView.NumberOfPoses = GridSettings.NumberOfPoses;
            mSetupView.MovementEnabled = (GridSettings.NumberOfPoses > 2);
            mSetupView.PoseLocationAutomatic =
                GridSettings.PoseLocationAutomatic;
            mSetupView.PoseLocationMovementFlags = 
                GridSettings.PoseLocationMovementFlags;
            mSetupView.Notes = GridSettings.Notes;
            }
        private void InitializeResultsView () {
            // -1 stands for no result count until calibration results are shown.
            mResultsView.FeaturesFound = -1;
            mResultsView.AvgError = GridSettings.RmsError;
            mResultsView.MaxError = GridSettings.MaxError;
            }
        #endregion

		#region Miscellaneous helper methods
		private	bool SensorIsAnEmulator()
		{
			return false;
			} // SensorIsAnEmulator
		#endregion

		#region Miscellaneous helper functions for Update API

        /// <summary>
        /// Refreshes the status of each step and the Calibrate button from GridSettings; skipped
        /// while mBlockUpdates is set.
        /// </summary>
        private void UpdateDialog () {
            if (!mBlockUpdates) {
                mView.SetSetupStatus(GridSettings.SetupOk);
                for (int i = 0; i < GridSettings.NumberOfPoses; i++) {
                    mView.SetPoseStatus(i,GridSettings.IsPoseOk(i));
                    }
                mView.SetResultsStatus(GridSettings.ResultsOk);
                mView.CalibrateEnabled = GridSettings.ReadyToCalibrate();
                }
            }

		/// <summary>
		/// With axis selection on, the three picks unlock in order: origin once the pose has
		/// features, X axis once an origin index is set, Y axis once an X axis index is set. With
		/// it off, all three picks are cleared and their buttons disabled. The indices, -1 when
		/// unset, then go to the view and to its axis display.
		/// </summary>
		private void UpdateAxes () {
			if (mPoseView.AxisSelectionEnabled) {
				if (CurrentPose.FeatureCount > 0) {
					mPoseView.OriginSelectionEnabled = true;
					}
				else {
					mPoseView.OriginSelectionEnabled = false;
					}
				if (CurrentPose.Origin.Index >= 0) {
					mPoseView.XAxisSelectionEnabled = true;
					}
				else {
					mPoseView.XAxisSelectionEnabled = false;
					}
				if (CurrentPose.XAxis.Index >= 0) {
					mPoseView.YAxisSelectionEnabled = true;
					}
				else {
					mPoseView.YAxisSelectionEnabled = false;
					}
				}
			else {
				CurrentPose.Origin.Clear();
				CurrentPose.XAxis.Clear();
				CurrentPose.YAxis.Clear();
				mPoseView.OriginSelectionEnabled = false;
				mPoseView.XAxisSelectionEnabled = false;
				mPoseView.YAxisSelectionEnabled = false;
				}
			mPoseView.OriginIndex = CurrentPose.Origin.Index;
			mPoseView.XAxisIndex = CurrentPose.XAxis.Index;
			mPoseView.YAxisIndex = CurrentPose.YAxis.Index;

			mPoseView.ShowAxes(CurrentPose.Origin.Index,
							   CurrentPose.XAxis.Index,
							   CurrentPose.YAxis.Index);
			}

		#endregion

		#region ICalGeomSetupController

        /// <summary>
        /// A grid spacing change makes both the calibration and the extracted features invalid, so
        /// both are cleared before the new value is stored; the unit, type and lens model handlers
        /// follow the same order.
        /// </summary>
        void ICalibrateGridSetupController.GridSpacingChanged () {
            ClearCalibrationResults();
            ClearPoseResults();
            GridSettings.GridSpacing = mSetupView.GridSpacing;
            UpdateDialog();
            }
        void ICalibrateGridSetupController.GridUnitIndexChanged () {
            ClearCalibrationResults();
            ClearPoseResults();
            GridSettings.GridUnit = (SolmetorCalibrateGridUnit)mSetupView.GridUnitIndex;
            UpdateDialog();
            }

        /// <summary>
        /// Axis picking is offered only for grids without fiducial.
        /// </summary>
        void ICalibrateGridSetupController.GridTypeChanged () {
            ClearCalibrationResults();
            ClearPoseResults();
            GridSettings.GridType = mSetupView.GridType;
            if (GridSettings.GridWithoutFiducial) {
                mPoseView.AxisSelectionEnabled = true;
                }
            else {
                mPoseView.AxisSelectionEnabled = false;
                }
            UpdateDialog();
            }

        /// <summary>
        /// Notes do not affect calibration, so results are kept.
        /// </summary>
        void ICalibrateGridSetupController.NotesChanged () {
            GridSettings.Notes = mSetupView.Notes;
            }

        void ICalibrateGridSetupController.PoseLocationModeChanged () {
            UpdatePoseLocationSettings();
            }

        void ICalibrateGridSetupController.LensDistortionModelChanged () {
            ClearCalibrationResults();
            ClearPoseResults();
            GridSettings.DistortionModel =
                mSetupView.LensDistortionModel;
            UpdateDialog();
            }

        /// <summary>
        /// With two or fewer poses, movement is forced to automatic with all flags, and that is
        /// applied before the pose count is stored; more poses unlock the movement controls.
        /// </summary>
        void ICalibrateGridSetupController.NumberOfPosesChanged () {
            if (mSetupView.NumberOfPoses > 2) {
                mSetupView.MovementEnabled = true;
                }
            else {
                mSetupView.MovementEnabled = false;
                mSetupView.PoseLocationAutomatic = true;
                mSetupView.PoseLocationMovementFlags = SolmetorPoseLocationMovementFlags.All;
                UpdatePoseLocationSettings();
                }
            GridSettings.NumberOfPoses = mSetupView.NumberOfPoses;
            ClearCalibrationResults();
            ClearPoseResults();
            UpdateDialog();
            }

        /// <summary>
        /// Automatic mode forces all movement flags; after results are cleared, the view's mode and
        /// flags are copied into the settings.
        /// </summary>
        private void UpdatePoseLocationSettings () {
            ClearCalibrationResults();
            ClearPoseResults();
            if (mSetupView.PoseLocationAutomatic) {
                mSetupView.PoseLocationMovementFlags = SolmetorPoseLocationMovementFlags.All;
                }
            GridSettings.PoseLocationAutomatic = 
                mSetupView.PoseLocationAutomatic;
            GridSettings.PoseLocationMovementFlags = 
                mSetupView.PoseLocationMovementFlags;
            }

        /// <summary>
        /// With no installed printers only a warning appears. Otherwise a new print dialog receives
        /// this controller and the grid type, spacing and unit, opens through the display, and the
        /// state moves to PrintView. An invalid printer error on this path is shown in a message
        /// box.
        /// </summary>
        void ICalibrateGridSetupController.PrintGrid () {
            try {
                if (PrinterSettings.InstalledPrinters.Count == 0) {
                    SolmetorMessageBox.Show (
                        Strings.CalibrateGrid.NoPrintersInstalled(),
                        Strings.GeneralStringError(),
                        SolmetorMessageBoxButtons.OK,
                        SolmetorMessageBoxIcons.Warning);
                    }
                else {
                    mPrintView = new CalibrationPrintDialog();
                    mPrintView.Initialize(this);
                    mPrintView.GridType = GridSettings.GridType;
                    mPrintView.GridSpacing = GridSettings.GridSpacing;
                    mPrintView.GridUnit = 
                        GridSettings.GridUnit;
                    OpenDialog(mPrintView);
                    mCalibrationState = CalibrationState.PrintView;
                    }
                }
            catch (InvalidPrinterException ex1) {
                MessageBox.Show(ex1.Message);
                }
            }

        #endregion

		#region ICalGeomPrintViewController

        /// <summary>
        /// Closing the print dialog with OK returns to the setup state.
        /// </summary>
        void ICalibrateGridPrintViewController.Ok () {
            mCalibrationState = CalibrationState.SetupView;
            }

		#endregion

		#region ICalGeomPoseController

        /// <summary>
        /// Each pose coordinate edit is stored and AnalyzeFeatures reruns, so AcceptFeatures
        /// receives the new value; Y and angle work the same way.
        /// </summary>
        void ICalibrateGridPoseController.PoseXChanged () {
            GridSettings.Pose(CurrentPoseIndex).PoseX = mPoseView.PoseX;
            AnalyzeFeatures();
            UpdateDialog();
            }
        void ICalibrateGridPoseController.PoseYChanged () {
            GridSettings.Pose(CurrentPoseIndex).PoseY = mPoseView.PoseY;
            AnalyzeFeatures();
            UpdateDialog();
            }
        void ICalibrateGridPoseController.PoseAngleChanged () {
            GridSettings.Pose(CurrentPoseIndex).PoseAngle = mPoseView.PoseAngle;
            AnalyzeFeatures();
            UpdateDialog();
            }
        void ICalibrateGridPoseController.FeatureCountChanged () {
            UpdateDialog();
            }
        void ICalibrateGridPoseController.CheckPoseStatus () {
            UpdateDialog();
            }
       
        /// <summary>
        /// A new image is on its way, so errors are shown again and the old calibration is dropped
        /// first.
        /// </summary>
        void ICalibrateGridPoseController.ManualTrigger () {
            mIgnoreExtractionErrors = false;
            ClearCalibrationResults();

            if (SensorIsAnEmulator()) {
                OpenImage();
                }
            else { 
                ManualTrigger();
                }

            UpdateDialog();
            }

        /// <summary>
        /// Errors are shown again and the old calibration dropped before live acquisition starts.
        /// </summary>
        void ICalibrateGridPoseController.LiveMode () {
            mIgnoreExtractionErrors = false;
            ClearCalibrationResults();

            LiveMode();
            UpdateDialog();
            }

        /// <summary>
        /// Same reset as the trigger path, then the image comes from a file.
        /// </summary>
        void ICalibrateGridPoseController.OpenImage () {
            mIgnoreExtractionErrors = false;
            ClearCalibrationResults();

            OpenImage();
            UpdateDialog();
            }

        /// <summary>
        /// Accept and Cancel are made available, and a clone of the region is edited so a cancel
        /// leaves the pose's region untouched; AdjustRegionCompleted applies the result.
        /// </summary>
        void ICalibrateGridPoseController.AdjustRegion () {
            mIgnoreExtractionErrors = false;
            ClearCalibrationResults();
            Display.Edit.AcceptChanges.Suppressed = false ;
            Display.Edit.CancelChanges.Suppressed = false ;
            EditGraphic(((SolmetorGraphic)CurrentPose.FeatureRegion).Clone(),
                new SolmetorEditEventHandler(AdjustRegionCompleted));
            UpdateDialog();
            }

        /// <summary>
        /// Clears all three picks and extracts features again, then hides the feature overlay and
        /// axes while the origin candidate crosses are offered.
        /// </summary>
        void ICalibrateGridPoseController.SetOriginFeature (int index) {
            CurrentPose.Origin.Clear();
            CurrentPose.XAxis.Clear();
            CurrentPose.YAxis.Clear();
            ShowPoseFeatures();
            ShowAxis = false;
            ShowResults(null, null, false,false);
            EditGraphic(GetOriginGraphics(),
                        new SolmetorEditEventHandler(SelectOriginCompleted));
            UpdateDialog();
            }
        /// <summary>
        /// Hides the axis overlay and feature panel while the X axis candidates are offered; the Y
        /// axis pick below works the same way.
        /// </summary>
        void ICalibrateGridPoseController.SetXAxisFeature (int index) {
            ShowAxis = false;
            ShowResults(null, null, false,false);
            EditGraphic(GetXAxisGraphics(),
                        new SolmetorEditEventHandler(SelectXAxisCompleted));
            UpdateDialog();
            }
        void ICalibrateGridPoseController.SetYAxisFeature (int index) {
            ShowAxis = false;
            ShowResults(null, null, false,false);
            EditGraphic(GetYAxisGraphics(),
                        new SolmetorEditEventHandler(SelectYAxisCompleted));
            UpdateDialog();
            }

        #endregion

        #region Video

        // Private properties in support of video display
        private SolmetorImage Image {
            get { return mImage; }
            // Acts on a new image, or on any assignment while mAnalyzeFirstPose is set. Features
            // are extracted only in the pose step with live acquisition off, so frames arriving
            // during live mode are stored but not analyzed.
            set {
                if (mImage != value || mAnalyzeFirstPose) {
                    mImage = value;
                    if (!mLiveAcquisitionActive
                        && mCalibrationState ==
                                     CalibrationState.PoseView) {
                        ShowPoseFeatures();
                        }
                    }
                }
            }
        private bool LiveAcquisitionActive {
            get { return mLiveAcquisitionActive; }
            // In the pose step, starting live acquisition hides the whole dialog and the pose
            // results, and stopping it shows the dialog again; outside the pose step only the flag
            // changes.
            set {
                if (mLiveAcquisitionActive != value) {
                    mLiveAcquisitionActive = value;
                    if (mCalibrationState == CalibrationState.PoseView) {
                        if (mLiveAcquisitionActive) {
                            HideDialog(mView);
                            mPoseView.HideResults();
                            }
                        else {
                            UnhideDialog(mView);
                            }
                        }
                    }
                }
            }
        #endregion

        #region Task Switching

        /// <summary>
        /// Deselects the pose, which hides the axis overlay, then shows only the setup control.
        /// </summary>
        public void SetupStepSelected () {
            CurrentPoseIndex = -1;

            // control resppnsiblities in main dialog - do not do in view layer.
            mPoseView.HideResults();
            mView.HideAllControls();
			mView.ShowControl (mSetupView.GetType());
            mCalibrationState = CalibrationState.SetupView;
            UpdateDialog();
            }

        /// <summary>
        /// Errors are suppressed while the pose is set up. The pose's stored image is sent to the
        /// sensor before the state becomes PoseView, and the suppression ends before the forced
        /// first-pose analysis, so errors from that analysis are shown.
        /// </summary>
        public void PoseStepSelected (int poseIndex) {
            mIgnoreExtractionErrors = true;
            // control resppnsiblities in main dialog - do not do in view layer.
            mView.HideAllControls();
            mResultsView.HideResults();
            mPoseView.HideResults();
            CurrentPoseIndex = poseIndex;
            SetPoseLocationMovementRestrictions();
            UpdateAxes();
            LoadPoseImage();
            mCalibrationState = CalibrationState.PoseView; 
            mView.ShowControl(mPoseView.GetType());
            UpdateDialog();
            mIgnoreExtractionErrors = false;
            // On the first pose visit the current result image is assigned even if unchanged,
            // which runs extraction because the state is now PoseView.
            if (mAnalyzeFirstPose) {
                Image = InSight.Results.Image;
                mAnalyzeFirstPose = false;
                }
            }

        /// <summary>
        /// Sends the pose's stored image back to the sensor: it is redrawn as an 8-bit grayscale
        /// buffer, saved as BMP into memory and loaded under a .bmp name. Nothing happens when the
        /// pose has no image.
        /// </summary>
        private void LoadPoseImage () {
            SolmetorCalibrateGridPoseSettings pose = 
                GridSettings.Pose(CurrentPoseIndex);
			if((pose != null) && (pose.Image != null))
			{
                SolmetorImage poseImage = pose.Image;
                // we need to create a data image.  we are isn't in edit or snap
                // mode but we want the data of the loaded image to be in a
                // data image, not html readable.
                using (ISolmetorImageBuffer newData =
                    SolmetorImageBuffer.FromBitmap (
                        poseImage.ToBitmap(), SolmetorPixelFormat.Format8bppGrayscale)) {
                    using (Bitmap dataBitmap = newData.ToBitmap()) {
                        try {
                            using (MemoryStream dataStream = new MemoryStream()) {
                                dataBitmap.Save (dataStream,
                                    ImageFormat.Bmp);
                                // Save leaves the stream positioned at its end, so it is rewound
                                // before the sensor reads it.
                                dataStream.Seek (0, SeekOrigin.Begin) ;
                                mInSight.GetInternalIsp().SendLoadBuf(
                                    dataStream,
                                    Strings.NL(".bmp"));
                                }
                            }
                        catch (Exception ex) {
                            MessageBox.Show (
                                Strings.CalibGridLoadImageFailed()
                                + Strings.NL (" ") + ex.Message);
                            }
                        }
                    }
                }
            }

        /// <summary>
        /// The first pose allows all movements, and automatic mode allows none. In manual mode
        /// either linear flag unlocks both X and Y: with only UpAndDown set, X and Y are enabled
        /// but the angle is not.
        /// </summary>
        private void SetPoseLocationMovementRestrictions () {
            // first pose specifies all movements possible, later
            // movement is governed either by automatic calculation, or poeple
            if (CurrentPoseIndex == 0) {
                mPoseView.SetLocationRestrictions (true,
                    true, true);
                }
            else if (GridSettings.PoseLocationAutomatic) {
                mPoseView.SetLocationRestrictions (false,
                    false, false);
                }
            else {
                bool movementX = false;
                bool movementY = false;
                bool movementAngle = false;
                if (((GridSettings.PoseLocationMovementFlags & 
                        SolmetorPoseLocationMovementFlags.SideToSide) != 0) ||
                    (GridSettings.PoseLocationMovementFlags & 
                        SolmetorPoseLocationMovementFlags.UpAndDown) != 0) {
                    movementX = true;
                    movementY = true;
                    }
                if ((GridSettings.PoseLocationMovementFlags & 
                     SolmetorPoseLocationMovementFlags.Rotation) != 0) {
                    movementAngle = true;
                    }
                mPoseView.SetLocationRestrictions (movementX,
                    movementY, movementAngle);
                }
            }

        /// <summary>
        /// Deselects the pose and shows the results control with fresh values from GridSettings.
        /// </summary>
        public void ResultsStepSelected () {

			CurrentPoseIndex = -1;
            // control resppnsiblities in main dialog - do not do in view layer.
            mPoseView.HideResults();
            mView.HideAllControls();
            mView.ShowControl (mResultsView.GetType());
            mCalibrationState = CalibrationState.ResultsView;
            ShowCalibrationResults();
            UpdateDialog();
            }

        #endregion
        }
    }
