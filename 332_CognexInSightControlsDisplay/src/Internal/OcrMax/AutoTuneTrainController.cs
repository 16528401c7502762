/*
 * Drives OCR font training from a display in three ways: training straight from a string,
 * auto-segmenting with a progress dialog followed by a results dialog, and manual segmentation
 * where the user edits one parallelogram per character on the display. Each path calls into
 * AutoTune, reports errors through the view, raises FontModified after training attempts and calls
 * the Reinspect delegate. Manual segmentation spans two calls: ManualSegment stores the train
 * text, regions and output images in fields and starts editing, and ManualSegmentUserEditCompleted
 * consumes and clears them when editing ends, unless a cancelled tune sends the user back to
 * editing. AutoTune and Display must be set before any training method is called.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using Cognex.Common;
using Cognex.InSight.Cell;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Internal;

namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    /// <summary>
    /// All user feedback goes through the view: wait cursor, message boxes, progress and modal
    /// dialogs. The one dialog created here is the auto-segment results dialog, which is then shown
    /// through the view.
    /// </summary>
    internal class AutoTuneTrainController
    {
        /// <summary>
        /// Receives every wait cursor, message box and dialog request made by this controller.
        /// </summary>
        private readonly IOcrMaxAutoTuneTrainView mView;
        /// <summary>
        /// Read only in AutoSegment, to configure the results dialog for the basic tool.
        /// </summary>
        private readonly bool mIsOcrMaxBasicTool;

        /// <summary>
        /// Train text of the current manual session. It is set when editing starts and cleared when
        /// the session ends, but kept across a cancel-and-retry.
        /// </summary>
        private string mManualTrainText;
        /// <summary>
        /// The same array handed to Display.EditInternalGraphics. On completion each element is
        /// cast to SolmetorDisplayableParallelogram, so every element must be that type.
        /// </summary>
        private SolmetorEditableDisplayGraphic[] mManualRegions;
        /// <summary>
        /// Output images built once per manual session, shown during editing and shown again
        /// alongside the edited regions while tuning.
        /// </summary>
        private SolmetorDisplayableImage[] mManualEditImages;

        public AutoTuneTrainController(IOcrMaxAutoTuneTrainView view, bool isOcrMaxBasicTool)
        {
            mView = view;
            mIsOcrMaxBasicTool = isOcrMaxBasicTool;
        }

        /// <summary>
        /// Every training method dereferences this, so it must be assigned first.
        /// </summary>
        internal SolmetorOcrMaxAutoTune AutoTune { get; set; }

        /// <summary>
        /// Display whose graphics are edited; the temporary and pre-application graphics go to
        /// PrimaryDisplay instead.
        /// </summary>
        public SolmetorInSightDisplay Display { get; set; }
        /// <summary>
        /// Raised after successful training and also after an AutoTuneException, so listeners
        /// should read it as "the font may have changed".
        /// </summary>
        public event EventHandler FontModified;
        /// <summary>
        /// Carries true when manual editing starts and false when the session ends. A retry raises
        /// true again without a false in between.
        /// </summary>
        public event EventHandler<AutoTuneManualSegmentActiveChangedEventArgs> ManualSegmentActiveChanged;

        /// <summary>
        /// Does no work; the controller is usable once its properties are set.
        /// </summary>
        public void Initialize()
        {
        }

        /// <summary>
        /// Set this property to a delegate that will cause a reinspect.   
        /// </summary>
        public Action Reinspect { get; set; }

        /// <summary>
        /// Trains straight from the text with the wait cursor shown. An AutoTuneException is shown
        /// and FontModified is still raised. Communication errors are swallowed silently, and any
        /// other error is logged and shown.
        /// </summary>
        public void TrainCharacters(string trainText)
        {
            try
            {
                mView.WaitCursor = true;

                AutoTune.TrainCharacters(trainText);
                // Runs only if training returned, and before FontModified, so no reinspect happens
                // on any error path of this method.
                if (Reinspect != null) Reinspect();

                // Fire an event that notifies anyone watching that the font has been modified        
                
                if (FontModified != null)
                {
                    FontModified(this, EventArgs.Empty);
                }
            }
            catch (SolmetorOcrMaxAutoTune.AutoTuneException ex)
            {
                // No Reinspect on this path, only the message and the event.
                mView.ShowMessageBox(
                    Resources.InSightDisplay.ErrorCaption,
                    ex.Message,
                    SolmetorMessageBoxButtons.OK,
                    SolmetorMessageBoxIcons.Error);

                // Fire an event that notifies anyone watching that the font has been modified
                if (FontModified != null)
                {
                    FontModified(this, EventArgs.Empty);
                }
            }
            catch (SolmetorCommunicationException)
            {
                // Ignore, done.                
            }
            catch (Exception ex)
            {
                // Unexpected errors are logged before being shown; FontModified is not raised
                // here.
                ExceptionHelper.Log(ex);
                mView.ShowMessageBox(
                    Resources.InSightDisplay.ErrorCaption,
                    ex.Message,
                    SolmetorMessageBoxButtons.OK,
                    SolmetorMessageBoxIcons.Error);
            }
            finally
            {
                // Clears the wait cursor on every exit, including the silent communication catch.
                mView.WaitCursor = false;
            }
        }

        /// <summary>
        /// Returns true only when the user accepts a selected result in the dialog and
        /// AutoTune.AutoTune completes. Every other exit, including cancellation and errors,
        /// returns false.
        /// </summary>
        public bool AutoSegment(string trainText)
        {
            var result = false;
            try
            {
                // The segmentation work runs on a TelvarenProgressThread under the view's progress
                // dialog. Its Result is read right after the dialog returns, so the dialog must
                // not return before the work ends.
                var beginSegment = AutoTune.BeginAutoSegment(trainText);
                var segmentCall = new TelvarenProgressThread(beginSegment);
                mView.ShowProgressDialog(segmentCall);
                // Errors from the worker are rethrown here so the catches below treat them like
                // synchronous failures. A user cancel arrives as an AutoTuneException with
                // OperationCancelled.
                if (segmentCall.Result.Exception != null)
                    throw segmentCall.Result.Exception;

                // A result that is not an AutoSegmentResult array returns false. The outer finally
                // still clears graphics and reinspects.
                var segmentResults = segmentCall.Result.Result as SolmetorOcrMaxAutoTune.AutoSegmentResult[];
                if (segmentResults == null) return result;
                using (var dlg = new AutoSegmentResultsDialog(this))
                {
                    if (mIsOcrMaxBasicTool)
                    {
                        // Applied before Results and SelectedResult are assigned.
                        dlg.ConfigureForOcrMaxBasicTool();
                    }
                    dlg.Results = new ReadOnlyCollection<SolmetorOcrMaxAutoTune.AutoSegmentResult>(segmentResults);
                    // The first candidate is preselected. An empty array leaves no selection, so
                    // the accept check below cannot pass until the user picks one.
                    dlg.SelectedResult = segmentResults.Length > 0 ? segmentResults[0] : null;
                    // Wired only for the dialog's lifetime; the inner finally removes it even if
                    // showing the dialog throws.
                    dlg.SelectedResultChanged += AutoSegmentResultsDialog_SelectedResultChanged;
                    try
                    {
                        // The cell's OCR output images are passed as pre-application graphics for
                        // the time the dialog is open. The outer finally resets this by passing
                        // null.
                        var ignoredGraphics = GetOcrMaxImageGraphics().Cast<SolmetorGraphic>().ToArray();
                        PrimaryDisplay.DisplayPreApplicationGraphics(ignoredGraphics);
                        mView.ShowModalDialog(dlg);

                        // Both OK and a non-null selection are required. Closing the dialog any
                        // other way tunes nothing and returns false.
                        if (dlg.DialogResult == System.Windows.Forms.DialogResult.OK && dlg.SelectedResult != null)
                        {
                            try
                            {
                                mView.WaitCursor = true;
                                // result becomes true only if this call returns. If it throws, the
                                // outer catches handle it and false is returned.
                                AutoTune.AutoTune(dlg.SelectedResult);
                                result = true;
                            }
                            finally
                            {
                                mView.WaitCursor = false;
                            }

                            // On this success path FontModified follows the tune. The outer
                            // finally then reinspects.
                            if (FontModified != null)
                            {
                                FontModified(this, EventArgs.Empty);
                            }
                        }
                    }
                    finally
                    {
                        dlg.SelectedResultChanged -= AutoSegmentResultsDialog_SelectedResultChanged;
                    }
                }
            }
            catch (SolmetorOcrMaxAutoTune.AutoTuneException ex)
            {
                // segmentation cancelled by user
                if (ex.Code == (int)SolmetorOcrMaxAutoTune.ErrorCodes.OperationCancelled)
                {
                    // A user cancel returns false silently, without a message or FontModified. The
                    // finally below still runs.
                    return result;
                }

                mView.ShowMessageBox(
                    Resources.InSightDisplay.ErrorCaption,
                    ex.Message,
                    SolmetorMessageBoxButtons.OK,
                    SolmetorMessageBoxIcons.Error);

                // Fire an event that notifies anyone watching that the font has been modified
                if (FontModified != null)
                {
                    // A failed segmentation or tune still reports a possible font change.
                    FontModified(this, EventArgs.Empty);
                }
            }
            catch (SolmetorCommunicationException)
            {
                // Ignore, done.                
            }
            catch (Exception ex)
            {
                // Other errors are logged and shown; no FontModified.
                ExceptionHelper.Log(ex);
                mView.ShowMessageBox(
                    Resources.InSightDisplay.ErrorCaption,
                    ex.Message,
                    SolmetorMessageBoxButtons.OK,
                    SolmetorMessageBoxIcons.Error);
            }
            finally
            {
                // Runs on every exit, including the early returns. It clears the pre-application
                // graphics when a display exists and reinspects.
                var primaryDisplay = PrimaryDisplay;
                if (primaryDisplay != null)
                {
                    primaryDisplay.DisplayPreApplicationGraphics(null);
                }
                if (Reinspect != null) Reinspect();
            }
            return result;
        }

        /// <summary>
        /// Keeps the dialog's OK and Manual Edit buttons enabled only while a result is selected.
        /// It also asks AutoTune to draw that candidate.
        /// </summary>
        private void AutoSegmentResultsDialog_SelectedResultChanged(object sender, EventArgs args)
        {
            var dlg = sender as IOcrMaxAutoSegmentResultsView;
            try
            {
                var result = dlg.SelectedResult;

                if (dlg != null)
                {
                    dlg.EnableOK = result != null;
                    dlg.EnableManualEdit = result != null;
                }

                // A cleared selection passes null through to AutoTune.
                AutoTune.ShowAutoSegmentResult(result);
            }
            catch (SolmetorOcrMaxAutoTune.AutoTuneException ex)
            {
                mView.ShowMessageBox(
                    Resources.InSightDisplay.ErrorCaption,
                    ex.Message,
                    SolmetorMessageBoxButtons.OK,
                    SolmetorMessageBoxIcons.Error);
            }
            catch (SolmetorCommunicationException)
            {
                // Ignore, done.                
            }
            catch (Exception ex)
            {
                // Errors here are shown but do not close the dialog or raise FontModified.
                ExceptionHelper.Log(ex);
                mView.ShowMessageBox(
                    Resources.InSightDisplay.ErrorCaption,
                    ex.Message,
                    SolmetorMessageBoxButtons.OK,
                    SolmetorMessageBoxIcons.Error);
            }
        }

        /// <summary>
        /// Starts, or restarts, a manual session. It records the session state, requests fresh
        /// graphics, shows the output images and hands the regions to the display for editing.
        /// </summary>
        private void ManualSegment(string trainText, SolmetorEditableDisplayGraphic[] graphics, Action<bool> onCompleted)
        {
            mManualTrainText = trainText;
            mManualRegions = graphics;

            // Built from the graphics currently in the results, before the refresh request below.
            var imageGraphics = CreateDisplayableOutputImages();
            mManualEditImages = imageGraphics;

            // Make sure we have the latest override or source image graphics
            try
            {
                // A communication failure is only logged; editing still starts with whatever
                // graphics are present.
                AutoTune.InSight.GetInternalIsp().SendGetGraphics(new SolmetorCellRange(AutoTune.CellLocation), true);
            }
            catch (SolmetorCommunicationException ex)
            {
                ExceptionHelper.LogAndDebug(ex);
            }

            // The output images stay on the display while the user edits. The completion handler
            // clears them in its finally.
            PrimaryDisplay.TemporaryGraphics.Value = imageGraphics;
            // The lambda forwards onCompleted, so the same callback reaches the completion handler
            // on every retry.
            Display.EditInternalGraphics(graphics, null, null, (sender, args) => ManualSegmentUserEditCompleted(sender, args, onCompleted));

            if (ManualSegmentActiveChanged != null)
                ManualSegmentActiveChanged(this, new AutoTuneManualSegmentActiveChangedEventArgs(true));
        }

        /// <summary>
        /// Builds fresh editable boxes from the cell's current grid polygons, one per character.
        /// </summary>
        private void ManualSegment(string trainText, Action<bool> onCompleted)
        {
            var graphics = CreateEditableSegmentGraphics(trainText);

            ManualSegment(trainText, graphics, onCompleted);
        }

        public void ManualSegment(string trainText)
        {
            // Public entry with no completion callback; the session still ends normally.
            ManualSegment(trainText, null);
        }

        /// <summary>
        /// Entry from an auto-segment result. The candidate is drawn first, and the editable boxes
        /// are then built from the cell's grid polygons and the result's TrainString.
        /// </summary>
        public void ManualSegment(SolmetorOcrMaxAutoTune.AutoSegmentResult result, Action<bool> onCompleted)
        {
            // show candidate bounding boxes first
            AutoTune.ShowAutoSegmentResult(result);
            ManualSegment(result.TrainString, onCompleted);
        }

        /// <summary>
        /// Collects only polygons whose Id is one of the four GRIDPT polygon identifiers. The
        /// switch keeps those with break and skips everything else with continue. Their order in
        /// the cell graphics decides which character each polygon is paired with.
        /// </summary>
        private SolmetorGraphicPolygon[] GetSegmentRegions()
        {
            var regions = new List<SolmetorGraphicPolygon>();
            var graphics = AutoTune.InSight.Results.Graphics.GetCellGraphics(AutoTune.CellLocation);
            foreach (SolmetorGraphic graphic in graphics)
            {
                if (!(graphic is SolmetorGraphicPolygon)) continue;
                switch (graphic.Id)
                {
                    case (int)SolmetorOcrMaxAutoTune.DataValueIdentifiers.XData_OCRMAX_GRIDPT_L_POLY:
                    case (int)SolmetorOcrMaxAutoTune.DataValueIdentifiers.XData_OCRMAX_GRIDPT_B_POLY:
                    case (int)SolmetorOcrMaxAutoTune.DataValueIdentifiers.XData_OCRMAX_GRIDPT_R_POLY:
                    case (int)SolmetorOcrMaxAutoTune.DataValueIdentifiers.XData_OCRMAX_GRIDPT_T_POLY:
                        break;
                    default:
                        continue;
                }
                regions.Add(graphic as SolmetorGraphicPolygon);
            }
            return regions.ToArray();
        }

        /// <summary>
        /// Returns every image graphic in the cell, in cell order. It is used for both the
        /// pre-application graphics and the manual-edit images.
        /// </summary>
        private SolmetorGraphicImage[] GetOcrMaxImageGraphics()
        {
            var regions = new List<SolmetorGraphicImage>();
            var graphics = AutoTune.InSight.Results.Graphics.GetCellGraphics(AutoTune.CellLocation);
            foreach (SolmetorGraphic graphic in graphics)
            {
                if (graphic is SolmetorGraphicImage)
                {
                    regions.Add(graphic as SolmetorGraphicImage);
                }
            }
            return regions.ToArray();
        }

        /// <summary>
        /// Maps a grid polygon's identifier to the edge its label is drawn on. Null gives TopEdge
        /// and any other identifier gives Default.
        /// </summary>
        private SolmetorDisplayableParallelogram.LabelPlacement GetLabelPlacement(SolmetorGraphicPolygon polygon)
        {
            if (polygon == null)
            {
                return SolmetorDisplayableParallelogram.LabelPlacement.TopEdge;
            }

            switch (polygon.Id)
            {
                case (int)SolmetorOcrMaxAutoTune.DataValueIdentifiers.XData_OCRMAX_GRIDPT_T_POLY:
                    return SolmetorDisplayableParallelogram.LabelPlacement.TopEdge;
                case (int)SolmetorOcrMaxAutoTune.DataValueIdentifiers.XData_OCRMAX_GRIDPT_R_POLY:
                    return SolmetorDisplayableParallelogram.LabelPlacement.RightEdge;
                case (int)SolmetorOcrMaxAutoTune.DataValueIdentifiers.XData_OCRMAX_GRIDPT_B_POLY:
                    return SolmetorDisplayableParallelogram.LabelPlacement.BottomEdge;
                case (int)SolmetorOcrMaxAutoTune.DataValueIdentifiers.XData_OCRMAX_GRIDPT_L_POLY:
                    return SolmetorDisplayableParallelogram.LabelPlacement.LeftEdge;
                default:
                    return SolmetorDisplayableParallelogram.LabelPlacement.Default;
            }
        }

        /// <summary>
        /// Creates one editable parallelogram per character of trainText. Character i reuses grid
        /// polygon i when one exists; otherwise it gets a fallback box placed to the right of the
        /// previous box. Empty text gives an empty array.
        /// </summary>
        private SolmetorEditableDisplayGraphic[] CreateEditableSegmentGraphics(string trainText)
        {
            var regions = GetSegmentRegions();

            // Fallback start box: x 10, y 10, width 15, height 40.
            var initLabelRect = new RectangleF(10, 10, 15, 40);
            // default label placement
            var labelPlacement = SolmetorDisplayableParallelogram.LabelPlacement.TopEdge;
            // With no primary display the font is null and every graphic gets a null Font.
            var font = PrimaryDisplay != null
                           ? PrimaryDisplay.Controller.GetGraphicCellFont(AutoTune.CellLocation)
                           : null;

            var graphics = new List<SolmetorEditableDisplayGraphic>();
            for (var i = 0; i < trainText.Length; i++)
            {
                SolmetorImageLocation upperLeft;
                SolmetorImageLocation lowerLeft;
                SolmetorImageLocation lowerRight;

                if (i < regions.Length)
                {
                    // Uses point 0 as upper-left, 3 as lower-left and 2 as lower-right, so each
                    // polygon needs at least four points. labelPlacement is not reset, so fallback
                    // boxes after the last polygon keep that polygon's placement.
                    var parallelogram = regions[i].Points;
                    upperLeft = parallelogram[0];
                    lowerLeft = parallelogram[3];
                    lowerRight = parallelogram[2];
                    labelPlacement = GetLabelPlacement(regions[i]);
                }
                else
                {
                    // SolmetorImageLocation takes row then column, so Top and Bottom come before Left
                    // and Right. The first fallback box spans rows 10 to 50 and columns 10 to 25.
                    upperLeft = new SolmetorImageLocation(initLabelRect.Top, initLabelRect.Left);
                    lowerLeft = new SolmetorImageLocation(initLabelRect.Bottom, initLabelRect.Left);
                    lowerRight = new SolmetorImageLocation(initLabelRect.Bottom, initLabelRect.Right);
                }

                // Each box is labelled with its single character.
                var label = trainText[i].ToString(CultureInfo.CurrentCulture);
                var graphic = new SolmetorDisplayableParallelogram(upperLeft, lowerLeft, lowerRight, label);
                // Lets the user move, resize, rotate, skew, delete and relabel each box, and edit
                // outside the bounds.
                graphic.EditFlags = SolmetorEditFlags.EditRegion
                                            | SolmetorEditFlags.SignedRegion
                                            | SolmetorEditFlags.OutOfBoundsEditFix
                                            | SolmetorEditFlags.DeleteItem
                                            | SolmetorEditFlags.OutOfBoundsEdit
                                            | SolmetorEditFlags.Location
                                            | SolmetorEditFlags.Skew
                                            | SolmetorEditFlags.Size
                                            | SolmetorEditFlags.Rotation
                                            | SolmetorEditFlags.EditLabel;

                // Edit bounds come from the primary display for the auto-tune cell.
                graphic.EditBounds = PrimaryDisplay.GetGraphicsEditBounds(AutoTune.CellLocation);
                graphic.Selectable = true;
                graphic.AutoHighlight = true;

                graphic.Font = font;
                graphic.LabelPosition = labelPlacement;
                // Green label background with black text.
                graphic.LabelBackgroundColor = Color.FromArgb(0, 255, 0);
                graphic.LabelForegroundColor = Color.Black;

                graphics.Add(graphic);

                // update init label rect
                initLabelRect = graphic.BoundingBox;
                // The box is shrunk by one before shifting. If the box comes back as 10,10,15,40,
                // it becomes 14 by 39 and moves right by 14 + 5 = 19, to x 29.
                initLabelRect.Width -= 1;
                initLabelRect.Height -= 1;
                // offset the new label rect by the width and the space between two segments
                initLabelRect.Offset((initLabelRect.Width + 5), 0);
            }
            return graphics.ToArray();
        }

        /// <summary>
        /// Converts the cell's image graphics into displayable images for the cell's results. Any
        /// conversion that is not a SolmetorDisplayableImage becomes a null element.
        /// </summary>
        private SolmetorDisplayableImage[] CreateDisplayableOutputImages()
        {
            var graphics = GetOcrMaxImageGraphics();
            var cellLocation = AutoTune.CellLocation;
            // A cell location of -1,-1 falls back to the display's current cell.
            if (cellLocation.Row == -1 && cellLocation.Column == -1)
            {
                cellLocation = Display.CurrentCell;
            }

            var cell = Display.ResultsInternal.Cells[cellLocation];
            return Array.ConvertAll(graphics,
                                    g => PrimaryDisplay.InteractiveGraphics.GetDisplayableGraphic(g, cell, null) as
                                         SolmetorDisplayableImage);
        }

        /// <summary>
        /// Handles the end of editing. An accepted edit is tuned under a progress dialog; a cancel
        /// during tuning restarts editing with the same regions; a warning is shown and counted as
        /// success. The finally either restarts editing or ends the session.
        /// </summary>
        private void ManualSegmentUserEditCompleted(object sender, SolmetorEditEventArgs args, Action<bool> onCompleted)
        {
            var success = false;
            var retryManualSegment = false;

            try
            {
                // A rejected edit tunes nothing; success stays false and the finally ends the
                // session.
                if (args.Accept)
                {
                    // Show the output images together with the edited regions while tuning.
                    var temporaryGraphics = new List<SolmetorDisplayableGraphic>();
                    if (mManualEditImages != null)
                        temporaryGraphics.AddRange(mManualEditImages);
                    temporaryGraphics.AddRange(mManualRegions);
                    // Replaces the editing-time images with the images plus the edited regions
                    // while the tune runs.
                    PrimaryDisplay.TemporaryGraphics.Value = temporaryGraphics.ToArray();

                    // Convert the displayable graphics back to regions
                    var graphics = Array.ConvertAll(mManualRegions,
                                                    parallelogram =>
                                                    {
                                                        // Each edited parallelogram's current points become
                                                        // a plain polygon, in character order.
                                                        var points =
                                                            ((SolmetorDisplayableParallelogram) parallelogram).
                                                                CalculatePoints();
                                                        return new SolmetorGraphicPolygon(points);
                                                    });

                    // The tune receives the stored train text and the polygons as edited.
                    var beginTune = AutoTune.BeginAutoTune(mManualTrainText, graphics);
                    Exception ex = null;
                    var tuneCall = new TelvarenProgressThread(beginTune);
                    mView.ShowProgressDialog(tuneCall);
                    // The worker's exception is inspected rather than thrown, so a cancel or a
                    // warning can be turned into a non-error.
                    ex = tuneCall.Result.Exception;
                    if (ex is SolmetorOcrMaxAutoTune.AutoTuneException)
                    {
                        var ocrex = ex as SolmetorOcrMaxAutoTune.AutoTuneException;
                        if (ocrex.Code == (int)SolmetorOcrMaxAutoTune.ErrorCodes.OperationCancelled)
                        {
                            // A cancel in the progress dialog sends the user back to editing
                            // instead of ending the session.
                            retryManualSegment = true;
                            ex = null;
                        }
                        else if (SolmetorOcrMaxAutoTune.IsWarning(ocrex.Code))
                        {
                            // A warning is shown with the warning icon and then treated as
                            // success, so FontModified is raised.
                            mView.ShowMessageBox(
                                Resources.InSightDisplay.Warning,
                                ex.Message,
                                SolmetorMessageBoxButtons.OK,
                                SolmetorMessageBoxIcons.Warning);
                            ex = null;
                        }
                    }

                    // Any remaining error is rethrown into the catches below.
                    if (ex != null)
                        throw ex;

                    success = true;

                    // Fire an event that notifies anyone watching that the font has been modified
                    if (FontModified != null)
                    {
                        FontModified(this, EventArgs.Empty);
                    }
                }
            }
            catch (SolmetorOcrMaxAutoTune.AutoTuneException ex)
            {
                mView.ShowMessageBox(
                    Resources.InSightDisplay.ErrorCaption,
                    ex.Message,
                    SolmetorMessageBoxButtons.OK,
                    SolmetorMessageBoxIcons.Error);

                // Fire an event that notifies anyone watching that the font has been modified
                if (FontModified != null)
                {
                    // A failed tune still reports a possible font change; success stays false.
                    FontModified(this, EventArgs.Empty);
                }
            }
            catch (SolmetorCommunicationException)
            {
                // Ignore, done.                
            }
            catch (Exception ex)
            {
                ExceptionHelper.Log(ex);
                mView.ShowMessageBox(
                    Resources.InSightDisplay.ErrorCaption,
                    ex.Message,
                    SolmetorMessageBoxButtons.OK,
                    SolmetorMessageBoxIcons.Error);
            }
            finally
            {
                // Clearing the temporary graphics is guarded so that a failure here cannot skip
                // the steps below.
                try
                {
                    var primaryDisplay = PrimaryDisplay;
                    if (primaryDisplay != null)
                    {
                        PrimaryDisplay.TemporaryGraphics.Value = null;
                    }
                }
                catch (Exception)
                {
                    // Don't fail this 'cleanup' code since caller may ignore an exception.
                    // (by not returning false from event listener when we handle an exception.)
                }

                if (retryManualSegment)
                {
                    // The retry reuses the stored regions with the user's edits and the same
                    // callback. The fields are kept, no callback or false event is raised and no
                    // reinspect happens.
                    ManualSegment(mManualTrainText, mManualRegions, onCompleted);
                }
                else
                {
                    try
                    {
                        // Each callback runs in its own try so a throwing listener cannot skip the
                        // later cleanup.
                        if (onCompleted != null)
                            onCompleted(success);
                    }
                    catch (Exception)
                    {
                        // Sorry, already handled in prior step.           
                    }

                    try
                    {
                        if (ManualSegmentActiveChanged != null)
                            ManualSegmentActiveChanged(this, new AutoTuneManualSegmentActiveChangedEventArgs(false));
                    }
                    catch (Exception)
                    {
                        // Sorry, already handled in prior step.           
                    }

                    // Session state is cleared only after the callbacks, so listeners of either
                    // event still see it.
                    mManualRegions = null;
                    mManualTrainText = null;
                    mManualEditImages = null;

                    try
                    {
                        // Reinspect runs last. A failure is shown but does not affect the success
                        // value already reported.
                        if (Reinspect != null) Reinspect();
                    }
                    catch (SolmetorCommunicationException)
                    {
                        // Ignore, done.                
                    }
                    catch (Exception ex)
                    {
                        ExceptionHelper.Log(ex);
                        mView.ShowMessageBox(
                            Resources.InSightDisplay.ErrorCaption,
                            ex.Message,
                            SolmetorMessageBoxButtons.OK,
                            SolmetorMessageBoxIcons.Error);
                    }
                }
            }
        }


        /// <summary>
        /// Returns the parent display when Display has one, otherwise Display itself, or null when
        /// Display is unset.
        /// </summary>
        private SolmetorInSightDisplay PrimaryDisplay
        {
            get
            {
                if (Display == null)
                {
                    return null;
                }

                if (Display.ParentDisplay != null)
                {
                    return Display.ParentDisplay;
                }

                return Display;
            }
        }
    }
}
