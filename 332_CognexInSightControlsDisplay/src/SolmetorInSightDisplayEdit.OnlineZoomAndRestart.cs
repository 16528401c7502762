/*
 * Supplies the handlers behind the display editor's actions. These cover switching soft-online
 * with optional confirmation, undo, unhiding rows or columns, stepping grid and image zoom through
 * scale tables, and formatting the selected cells through the undo handler. Handlers report a
 * refused change by throwing SolmetorActionToggle.ChangeCancelledException. A sensor restart can
 * wait for a job save: a one-shot JobSaveCompleted handler restarts only when the save succeeds.
 * SolmetorRepeatingTrigger issues manual acquisitions on a 30 ms timer and sends the next trigger
 * only after the result image reference changes. It stops when the sensor disconnects or goes
 * online without permission.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Cognex.Common;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Internal;
using Cognex.Telvaren;
using Cognex.Telvaren.Framework;
using Cognex.Explorer;
using Cognex.Explorer.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;
using Cognex.Telvaren.Diagnostics;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.Explorer.Diagnostics;

namespace Cognex.InSight.Controls.Display
{
    public sealed partial class SolmetorInSightDisplayEdit : DynamicValueComputed, ISolmetorInSightDisplayEdit
    {
        /// <summary>
        /// Clears any pending cut or copy and stops play before the transition. When
        /// ConfirmOnlineTransitions is set, the UseRunModeTerminology setting picks between the
        /// run-mode and online wording for the prompt.
        /// </summary>
        private void DoSoftOnline()
        {
            mController.ClearCutCopy();
            mController.PlayActive = false;
            if (mDisplay.ConfirmOnlineTransitions)
            {
                bool useRunMode = TelvarenApplication.Configuration.UseRunModeTerminology;
                SolmetorDialogResult dialogResult = SolmetorMessageBox.Show(
                    useRunMode ? Cognex.InSight.Explorer.Resources.Resource.ConfirmGotoRunModeTransitionMessage :
                                 Cognex.InSight.Explorer.Resources.Resource.ConfirmGotoOnlineTransitionMessage,
                    useRunMode ? Cognex.InSight.Explorer.Resources.Resource.ConfirmGotoRunModeTransitionCaption :
                                 Cognex.InSight.Explorer.Resources.Resource.ConfirmGotoOnlineTransitionCaption,
                    SolmetorMessageBoxButtons.OKCancel, SolmetorMessageBoxIcons.Question)
                    ;

                switch (dialogResult)
                {
                    case SolmetorDialogResult.OK:
                        SetSoftOnline(true);
                        break;
                    default:
                        // Cancel, closing the box or any other result lands here, so only an
                        // explicit OK lets the change through.
                        throw new SolmetorActionToggle.ChangeCancelledException();
                }
            }
            else
            {
                SetSoftOnline(true);
            }
        }

        /// <summary>
        /// Mirrors DoSoftOnline for leaving soft-online. The run-mode terminology selects the
        /// program-mode wording instead of the offline wording.
        /// </summary>
        private void DontSoftOnline()
        {
            mController.ClearCutCopy();
            mController.PlayActive = false;
            if (mDisplay.ConfirmOnlineTransitions)
            {
                bool useRunMode = TelvarenApplication.Configuration.UseRunModeTerminology;
                SolmetorDialogResult dialogResult = SolmetorMessageBox.Show(
                    useRunMode ? Cognex.InSight.Explorer.Resources.Resource.ConfirmGotoProgramModeTransitionMessage:
                                 Cognex.InSight.Explorer.Resources.Resource.ConfirmGotoOfflineTransitionMessage,
                    useRunMode ? Cognex.InSight.Explorer.Resources.Resource.ConfirmGotoProgramModeTransitionCaption:
                                 Cognex.InSight.Explorer.Resources.Resource.ConfirmGotoOfflineTransitionCaption,
                    SolmetorMessageBoxButtons.OKCancel, SolmetorMessageBoxIcons.Question)
                    ;

                switch (dialogResult)
                {
                    case SolmetorDialogResult.OK:
                        SetSoftOnline(false);
                        break;
                    default:
                        throw new SolmetorActionToggle.ChangeCancelledException();
                }
            }
            else
            {
                SetSoftOnline(false);
            }
        }

        /// <summary>
        /// Raises SoftOnlineChanging, checks Cancel, assigns the state, then raises
        /// SoftOnlineChanged. A subscriber's exception is traced and swallowed, so a faulty handler
        /// neither blocks nor aborts the change. Cancel is read after the catch, so a handler that
        /// set it before throwing still cancels.
        /// </summary>
        private void SetSoftOnline(bool value)
        {
            CancelEventArgs args = new CancelEventArgs(false);
            try
            {
                this.OnSoftOnlineChanging(args);
            }
            catch (Exception ex)
            {
                SolmetorTrace.TraceException(ex, nameof(SetSoftOnline));
            }

            if (args.Cancel)
            {
                throw new SolmetorActionToggle.ChangeCancelledException();
            }

            // If this assignment throws, SoftOnlineChanged is not raised and the exception reaches
            // the caller.
            this.InSight.SoftOnline = value;

            try
            {
                this.OnSoftOnlineChanged(EventArgs.Empty);
            }
            catch (Exception ex)
            {
                SolmetorTrace.TraceException(ex, nameof(SetSoftOnline));
            }
        }

        /// <summary>
        /// Raised before the sensor's state changes; a subscriber sets Cancel to veto the
        /// transition.
        /// </summary>
        internal event CancelEventHandler SoftOnlineChanging;

        private void OnSoftOnlineChanging(CancelEventArgs e)
        {
            SoftOnlineChanging?.Invoke(this, e);
        }

        /// <summary>
        /// Raised only after the new SoftOnline value was assigned without an exception.
        /// </summary>
        internal event EventHandler SoftOnlineChanged;

        private void OnSoftOnlineChanged(EventArgs e)
        {
            SoftOnlineChanged?.Invoke(this, e);
        }

        [SolmetorIcon(27, 26, "Framework.Icons.ISEBase_16x16_high.png", "Framework.Icons.ISEBase_32x32_high.png", "Framework.Icons.ISEBase_16x16_low.bmp", "Framework.Icons.ISEBase_32x32_low.bmp")]
        [SolmetorShortcut(Keys.Control | Keys.Z)]
        public SolmetorAction Undo { get { return _Undo; } }

        private void DoUndo()
        {
            mController.ClearCutCopy();
            this.IspClient.UndoHandler.Undo();
        }

        public SolmetorAction UnhideColumns { get { return _UnhideColumns; } }

        /// <summary>
        /// When the selection is a single column, a column mapped to the first non-hidden position
        /// extends the start to the active range's first column. A column mapped to the last
        /// non-hidden position extends the end to the active range's last column. Example: active
        /// columns 0–9 and selected column 3, for which CellToNonHiddenColumn returns 0, give a
        /// span of 0–3.
        /// </summary>
        private void DoUnhideColumns()
        {
            mController.ClearCutCopy();

            int nCol1 = mSelectedRange.Value.Column;
            int nCol2 = mSelectedRange.Value.LastColumn;

            // A selection of two or more columns is passed with its edges unchanged.
            if (nCol1 == nCol2)
            {
                if(mController.mSheet.CellToNonHiddenColumn(nCol1) == 0)
                {
                    nCol1 = mActiveRange.Value.Column;
                }
                if (mController.mSheet.CellToNonHiddenColumn(nCol2) == mController.NonHiddenColumns.Length - 1)
                {
                    nCol2 = mActiveRange.Value.LastColumn;
                }
            }

            this.InSight.GetInternalIsp().UndoHandler.DoUnhideColumns(mActiveRange.Value, nCol1, nCol2);
        }

        public SolmetorAction UnhideRows { get { return _UnhideRows; } }
        
        /// <summary>
        /// Same edge handling as DoUnhideColumns, applied to rows and to NonHiddenRows.
        /// </summary>
        private void DoUnhideRows()
        {
            mController.ClearCutCopy();
            
            int nRow1 = mSelectedRange.Value.Row;
            int nRow2 = mSelectedRange.Value.LastRow;

            if (nRow1 == nRow2)
            {
                if (mController.mSheet.CellToNonHiddenRow(nRow1) == 0)
                {
                    nRow1 = mActiveRange.Value.Row;
                }
                if (mController.mSheet.CellToNonHiddenRow(nRow2) == mController.NonHiddenRows.Length - 1)
                {
                    nRow2 = mActiveRange.Value.LastRow;
                }
            }

            this.InSight.GetInternalIsp().UndoHandler.DoUnhideRows(mActiveRange.Value, nRow1, nRow2);
        }

        public SolmetorAction UnhideRowsOrColumns { get { return _UnhideRowsOrColumns; } }

        /// <summary>
        /// The flags record which dimension of the selection matches the active range. A selection
        /// spanning every active column is a set of full rows, so rows are unhidden; one spanning
        /// every row unhides columns. A selection covering the whole active range runs both, and a
        /// selection matching neither dimension does nothing.
        /// </summary>
        private void DoUnhideRowsOrColumns()
        {
            mController.ClearCutCopy();

            var range = mSelectedRange.Value;

            bool fColumnsUnhidden = range.Columns == mActiveRange.Value.Columns;
            bool fRowsUnhidden = range.Rows == mActiveRange.Value.Rows;

            if (fColumnsUnhidden)
            {
                UnhideRows.Execute();
            }

            if (fRowsUnhidden)
            {
                UnhideColumns.Execute();
            }
        }

        [SolmetorShortcut(Keys.Multiply | Keys.Control)]
        public SolmetorAction ZoomGrid1To1 { get { return _ZoomGrid1To1; } }

        /// <summary>
        /// A single-cell selection resets the grid to scale 1.0, and any larger selection is fitted
        /// to the view. The custom view is then resized to follow the new grid scale.
        /// </summary>
        private void DoZoomGrid1To1()
        {
            if (mSelectedRange.Value.Rows == 1 && mSelectedRange.Value.Columns == 1)
            {
                mGridScale.Value = 1.0;
            }
            else
            {
                mController.ZoomGrid(mSelectedRange.Value, SolmetorDisplayZoom.Fit);
            }

            if (mShowCustomViewNow.Value)
            {
                mController.SizeCustomViewToFit();
            }
        }

        [SolmetorShortcut(Keys.Add | Keys.Control)]
        public SolmetorAction ZoomGridIn { get { return _ZoomGridIn; } }

        /// <summary>
        /// With an ascending mGridScales table, FindHigherValue returns the next larger step. For
        /// scales {0.5, 1, 2} and a current scale of 1.0 the result is 2. At 2 the scale stays 2.
        /// The current cell is scrolled back into view afterwards.
        /// </summary>
        private void DoZoomGridIn()
        {
            mGridScale.Value = this.FindHigherValue(mGridScales, mGridScale.Value);
            if (mShowCustomViewNow.Value)
            {
                mController.SizeCustomViewToFit();
            }

            mController.EnsureCellIsVisible(mCurrentCell.Value);
        }

        [SolmetorShortcut(Keys.Subtract | Keys.Control)]
        public SolmetorAction ZoomGridOut { get { return _ZoomGridOut; } }

        /// <summary>
        /// Mirror of DoZoomGridIn using FindLowerValue. At the smallest entry the scale is left
        /// unchanged.
        /// </summary>
        private void DoZoomGridOut()
        {
            mGridScale.Value = this.FindLowerValue(mGridScales, mGridScale.Value);
            if (mShowCustomViewNow.Value)
            {
                mController.SizeCustomViewToFit();
            }

            mController.EnsureCellIsVisible(mCurrentCell.Value);
        }

        [SolmetorShortcut(Keys.Multiply | Keys.Shift)]
        [NotInDialogMode]
        public SolmetorAction ZoomImage1To1 { get { return _ZoomImage1To1; } }

        /// <summary>
        /// Writes the zoom-mode value directly to None, then sets the controller's image scale to
        /// exactly 1.0.
        /// </summary>
        private void DoZoomImage1To1()
        {
            mImageZoomMode.Value = SolmetorDisplayZoom.None;
            mController.ImageScale = 1.0;
        }

        [SolmetorShortcut(Keys.Add | Keys.Shift)]
        [NotInDialogMode]
        public SolmetorAction ZoomImageIn { get { return _ZoomImageIn; } }

        private void DoZoomImageIn()
        {
            mController.ZoomImage(this.GetZoomInScale());
        }

        /// <summary>
        /// Returns the next entry of mImageScales above the current image scale, or the current
        /// scale when none is larger. Nothing is applied here.
        /// </summary>
        internal double GetZoomInScale()
        {
            return this.FindHigherValue(mImageScales, mImageScale.Value);
        }

        [SolmetorShortcut(Keys.Subtract | Keys.Shift)]
        [NotInDialogMode]
        public SolmetorAction ZoomImageOut { get { return _ZoomImageOut; } }

        private void DoZoomImageOut()
        {
            mController.ZoomImage(this.GetZoomOutScale());
        }

        /// <summary>
        /// Returns the nearest entry of mImageScales below the current image scale, or the current
        /// scale when none is smaller. Nothing is applied here.
        /// </summary>
        internal double GetZoomOutScale()
        {
            return this.FindLowerValue(mImageScales, mImageScale.Value);
        }

        [NotInDialogMode]
        public SolmetorActionToggle ZoomImageToFill { get { return _ZoomImageToFill; } }

        /// <summary>
        /// Both the Fill and Fit toggles switch off to SolmetorDisplayZoom.None, so turning off
        /// either one leaves no automatic zoom mode.
        /// </summary>
        private void DoZoomImageToFill()
        {
            mController.ImageZoomMode = SolmetorDisplayZoom.Fill;
        }

        private void DontZoomImageToFill()
        {
            mController.ImageZoomMode = SolmetorDisplayZoom.None;
        }

        [NotInDialogMode]
        public SolmetorActionToggle ZoomImageToFit { get { return _ZoomImageToFit; } }

        private void DoZoomImageToFit()
        {
            mController.ImageZoomMode = SolmetorDisplayZoom.Fit;
        }

        private void DontZoomImageToFit()
        {
            mController.ImageZoomMode = SolmetorDisplayZoom.None;
        }

        [NotInDialogMode]
        public SolmetorAction ZoomImageToMax { get { return _ZoomImageToMax; } }

        /// <summary>
        /// Treats the last entry of mImageScales as the maximum, which holds for an ascending
        /// table. An empty table would throw IndexOutOfRangeException here.
        /// </summary>
        private void DoZoomImageToMax()
        {
            mController.ZoomImage(mImageScales[mImageScales.Length - 1]);
        }

        public SolmetorAction SetTextScaleMode { get { return _SetTextScaleMode; } }

        private void DoSetTextScaleMode()
        {
            mController.NextTextScaleMode();
        }

        [NotInDialogMode]
        public SolmetorActionToggle DialogUndoOnCancel { get { return _DialogUndoOnCancel; } }

        /// <summary>
        /// The toggle's on and off handlers only flip DialogUndoOnCancelEnabled on the controller.
        /// </summary>
        private void DoDialogUndoOnCancel()
        {
            mController.DialogUndoOnCancelEnabled = true;
        }

        private void DontDialogUndoOnCancel()
        {
            mController.DialogUndoOnCancelEnabled = false;
        }

        public void MnuSensor_BeforePopup()
        {
            this.Update();
        }

        //
        // Support functions
        //
        class UpdateSuspender : IDisposable
        {
            /// <summary>
            /// The parent's ResumeUpdate is called when this object is disposed.
            /// </summary>
            readonly SolmetorInSightDisplayEdit mParent;

            /// <summary>
            /// The constructor suspends nothing; only Dispose acts. Wrapping work in a using block
            /// therefore guarantees ResumeUpdate runs even when the work throws.
            /// </summary>
            public UpdateSuspender(SolmetorInSightDisplayEdit parent)
            {
                mParent = parent;
            }

            public void Dispose()
            {
                mParent.ResumeUpdate();
            }
        }

        /// <summary>
        /// Base for actions whose enabled state comes from DynamicValue inputs. The handler is
        /// bound to Do, and each input change re-evaluates ShouldEnable. An invalidated input is
        /// validated at once, so every input that raises Invalidated must be a DynamicValueComputed
        /// or the cast throws InvalidCastException.
        /// </summary>
        abstract class DynamicAction : SolmetorAction
        {
            private DynamicValue[] mInputs;
            protected SolmetorInSightDisplayController mController;

            protected abstract bool ShouldEnable();
            protected abstract void Do();

            protected DynamicAction(SolmetorInSightDisplayController controller, params DynamicValue[] inputs)
            {
                mController = controller;
                Handler = Do;
                mInputs = inputs;
                SinkChangedAndInvalidated(InputChanged, InputInvalidated, inputs);
            }

            private void InputChanged(object sender, EventArgs e)
            {
                SetEnabled(this, ShouldEnable());
            }

            private void InputInvalidated(object sender, EventArgs e)
            {
                ((DynamicValueComputed) sender).Validate();
            }
        }

        /// <summary>
        /// Marker with no data, placed on the image zoom action properties and on
        /// DialogUndoOnCancel.
        /// </summary>
        internal sealed class NotInDialogModeAttribute : System.Attribute
        {
            public NotInDialogModeAttribute()
            {
            }
        }

        /// <summary>
        /// Scans from the end and returns the first entry below the current value, which is the
        /// next smaller step in an ascending table. For {0.25, 0.5, 1, 2}, a value of 0.75 gives
        /// 0.5. A value of 0.25 or an empty table returns the current value.
        /// </summary>
        private double FindLowerValue(double[] values, double currentValue)
        {
            for(int i = values.Length -1; i >= 0; i--)
            {
                if(values[i] < currentValue)
                {
                    return values[i];
                }
            }

            return currentValue;
        }

        /// <summary>
        /// Scans from the start and returns the first entry above the current value. For {0.25,
        /// 0.5, 1, 2}, a value of 0.75 gives 1. A value of 2 or an empty table returns the current
        /// value.
        /// </summary>
        private double FindHigherValue(double[] values, double currentValue)
        {
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] > currentValue)
                {
                    return values[i];
                }
            }

            return currentValue;
        }

        /// <summary>
        /// These overrides only forward to the base implementations. EditorBrowsable(Never) hides
        /// them from editor member lists.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ToString()
        {
            return base.ToString();
        }

        /// <summary>
        /// Uses new because GetType cannot be overridden, so a call through a base-typed reference
        /// goes to object.GetType; both return the same Type.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComVisible(false)]
        public new Type GetType()
        {
            return base.GetType();
        }

        public static string[] AvailableFonts => sAvailableFonts;

        public static float[] FontSizes => sFontSizes;

        /// <summary>
        /// The getter returns the last assigned name, not a value read back from the cells. The
        /// setter writes the name into each selected cell format that FromTag yields and skips tags
        /// without a format. It then hands every selection tag to DoFormatCells in one call.
        /// </summary>
        public string SelectedFontName
        {
            get
            {
                return mSelectedFontName;
            }
            set
            {
                mController.ClearCutCopy();
                mSelectedFontName = value;
                foreach (var iTag in mSelectionTags.Value)
                {
                    var format = SolmetorCellFormat.FromTag(iTag);
                    if (format != null)
                    {
                        format.FontName = mSelectedFontName;
                    }
                }

                this.IspClient.UndoHandler.DoFormatCells(mSelectionTags.Value);
            }
        }

        /// <summary>
        /// Same flow as SelectedFontName, storing and applying a font size instead.
        /// </summary>
        public float SelectedFontSize
        {
            get
            {
                return mSelectedFontSize;
            }
            set
            {
                mController.ClearCutCopy();
                mSelectedFontSize = value;
                foreach (var iTag in mSelectionTags.Value)
                {
                    var format = SolmetorCellFormat.FromTag(iTag);
                    if (format != null)
                    {
                        format.FontSize = mSelectedFontSize;
                    }
                }

                this.IspClient.UndoHandler.DoFormatCells(mSelectionTags.Value);
            }
        }
        
        /// <summary>
        /// Same per-tag formatting loop as the font setters, but the colour is not stored on this
        /// object.
        /// </summary>
        public void SetForeColor(System.Drawing.Color color)
        {
            mController.ClearCutCopy();
            foreach (var iTag in mSelectionTags.Value)
            {
                var format = SolmetorCellFormat.FromTag(iTag);
                if (format != null)
                {
                    format.ForeColor = color;
                }
            }

            this.IspClient.UndoHandler.DoFormatCells(mSelectionTags.Value);
        }
        /// <summary>
        /// Applies the background colour to each selected cell format that FromTag yields, then
        /// passes the whole selection to DoFormatCells.
        /// </summary>
        public void SetBackColor(System.Drawing.Color color)
        {
            mController.ClearCutCopy();
            foreach (var iTag in mSelectionTags.Value)
            {
                var format = SolmetorCellFormat.FromTag(iTag);
                if (format != null)
                {
                    format.BackColor = color;
                }
            }

            this.IspClient.UndoHandler.DoFormatCells(mSelectionTags.Value);
        }

        /// <summary>
        /// Does nothing when no sensor object is attached. The host name is captured before the
        /// reset so every error message can name it. Errors are shown in a message box, not
        /// rethrown: SolmetorNetworkException uses err_5302, and any other exception uses err_5301.
        /// The catch clauses are tried in order, so the network case is checked first.
        /// </summary>
        private void RestartSensor()
        {
            if (this.InSight != null)
            {
                string hostName = this.InSight.Sensor.HostName;

                try
                {
                    this.InSight.ResetSystem(false);
                }
                catch (SolmetorNetworkException ex)
                {
                    SolmetorMessageBox.Show(
                        string.Format(CultureInfo.CurrentCulture, Cognex.InSight.Explorer.Resources.Resource.err_5302, hostName, ex.Message),
                        Cognex.InSight.Explorer.Resources.Resource.GeneralStringError,
                        SolmetorMessageBoxButtons.OK,
                        SolmetorMessageBoxIcons.Error);
                }
                catch (SolmetorException ex)
                {
                    SolmetorMessageBox.Show(
                        string.Format(CultureInfo.CurrentCulture, Cognex.InSight.Explorer.Resources.Resource.err_5301, hostName, ex.Message),
                        Cognex.InSight.Explorer.Resources.Resource.GeneralStringError,
                        SolmetorMessageBoxButtons.OK,
                        SolmetorMessageBoxIcons.Error);
                }
                catch (Exception ex)
                {
                    SolmetorMessageBox.Show(
                        string.Format(CultureInfo.CurrentCulture, Cognex.InSight.Explorer.Resources.Resource.err_5301, hostName, ex.Message),
                        Cognex.InSight.Explorer.Resources.Resource.GeneralStringError,
                        SolmetorMessageBoxButtons.OK,
                        SolmetorMessageBoxIcons.Error);
                }
            }
        }

        /// <summary>
        /// A failed save still removes this handler, so that sensor is not restarted on this save
        /// or on any later one.
        /// </summary>
        private void RestartOnJobSaveCompleted(object sender, SolmetorSaveCompletedEventArgs args)
        {
            //  Unsubscribe so we don't get a repeat event on next save completed
            JobSaveCompleted -= RestartOnJobSaveCompleted;

            if (args.Succeeded)
            {
                RestartSensor();
            }
        }

        /// <summary>
        /// Stops unless the user answers OK to the restart prompt. AskUserToSaveJob returning true
        /// means a save started and the restart is left to RestartOnJobSaveCompleted. Returning
        /// false covers save unavailable, save declined or the save failing to start, and restarts
        /// at once.
        /// </summary>
        private void PromptForInSightRestart(string hostName)
        {
            var dialogResult = AskUserToRestartSystem(hostName);

            if (dialogResult != SolmetorDialogResult.OK)
            {
                return;
            }

            if(!AskUserToSaveJob(RestartOnJobSaveCompleted))
            {
                RestartSensor();
            }
        }

        /// <summary>
        /// Same deferred-restart logic without the restart prompt. The network tree refresh is
        /// raised only on the immediate path, not after a restart triggered by a completed save.
        /// </summary>
        private void PromptForJobSaveBeforeRestart()
        {      
            if(!AskUserToSaveJob(RestartOnJobSaveCompleted))
            {
                RestartSensor();
                FireNetworkTreeRefreshNeeded();
            }
        }

        /// <summary>
        /// Requires InSight to be non-null, because its sensor host name is read before any prompt
        /// appears.
        /// </summary>
        public void PromptForInSightRestart()
        {
            PromptForInSightRestart(this.InSight.Sensor.HostName);
        }

        /// <summary>
        /// Ask if the user wants to save the job before a restart. If so, saves job and subscribe to job save
        /// completed event.
        /// </summary>
        /// <param name="evHandler">Passed to a nested call to subscribe to the JobSaveCompleted event</param>
        /// <returns>True if a save was prompted for, false otherwise.</returns>
        private bool AskUserToSaveJob(EventHandler<SolmetorSaveCompletedEventArgs> evHandler)
        {
            // Remains false when SaveJob is disabled, when the user declines, or when starting the
            // save throws.
            bool saveSwitched = false;

            if (this.SaveJob.Enabled)
            {
                SolmetorDialogResult dialogResult = SolmetorMessageBox.Show(InSightDisplay.PromptSaveJobBeforeRestart,
                    InSightDisplay.MessageBoxMessageTitle, SolmetorMessageBoxButtons.OKCancel,
                    SolmetorMessageBoxIcons.Question);

                if (dialogResult == SolmetorDialogResult.OK)
                {
                    try
                    {
                        // Subscribing before the save starts ensures a completion raised during
                        // DoSaveJobThenRestart is not missed.
                        JobSaveCompleted += evHandler;
                        DoSaveJobThenRestart(); // the restart portion will come from job save completed handler
                        saveSwitched = true;
                    }
                    catch (Exception ex)
                    {
                        // Removing the handler keeps a later, unrelated save from restarting the
                        // sensor. The exception is logged, not rethrown, and the false result
                        // makes the caller restart right away.
                        JobSaveCompleted -= evHandler;
                        ExceptionHelper.Log(ex);
                    }
                }
            }
            return saveSwitched;
        }

        private SolmetorDialogResult AskUserToRestartSystem(string hostName)
        {
            return SolmetorMessageBox.Show(
                    string.Format(CultureInfo.CurrentCulture, Cognex.InSight.Explorer.Resources.Resource.PromptRestartInSightMessage, hostName),
                    Cognex.InSight.Explorer.Resources.Resource.PromptRestartInSightCaption,
                    SolmetorMessageBoxButtons.OKCancel, 
                    SolmetorMessageBoxIcons.Question);
        }

        /// <summary>
        /// Enable and Disable each call the service and then restart the sensor; any other action
        /// value does nothing. A null Service skips the HTTPS call, but the restart still happens.
        /// </summary>
        private void ChangeWebHmiHttpsSetting(WebHmiConnectionChangeTransaction transaction)
        {
            if (transaction.Action == HttpsConnectionAction.Enable)
            {
                TelvarenTrace.Comm.Http.Server.TraceMessage($"Enabling HTTPS for {this.InSight.Sensor.HostName}");

                transaction.Service?.EnableWebHmiHttps();
                this.RestartSensor();
            }
            else if (transaction.Action == HttpsConnectionAction.Disable)
            {
                TelvarenTrace.Comm.Http.Server.TraceMessage($"Disabling HTTPS for {this.InSight.Sensor.HostName}");

                transaction.Service?.DisableWebHmiHttps();
                this.RestartSensor();
            }
        }

        /// <summary>
        /// Accept and cancel are always suppressed or released together.
        /// </summary>
        public void SuppressChanges(bool suppress)
        {
            this.AcceptChanges.Suppressed = suppress;
            this.CancelChanges.Suppressed = suppress;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComVisible(false)]
        public ISolmetorDeviceEnumerator FileDialogDeviceEnumerator
        {
            get
            {
                // Without an assigned enumerator, each read builds a new InSightEnumerator over
                // the display's sensor; the fallback is not cached.
                return this.mFileDialogDeviceEnumerator ?? new InSightEnumerator(mDisplay.InSightInternal);
            }
            set
            {
                this.mFileDialogDeviceEnumerator = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComVisible(false)]
        public ISolmetorDevice FileDialogCurrentDevice
        {
            // An explicitly assigned device wins. Otherwise, when connected, a fresh sensor device
            // is built on each read from the host name, remote IP address and system type. When
            // disconnected the result is null.
            get
            {
                if (this.mFileDialogCurrentDevice != null)
                {
                    return this.mFileDialogCurrentDevice;
                }
                else if(mDisplay.Connected)
                {
                    var inSight = mDisplay.InSightInternal;
                    var sensor = new SolmetorHostTableEntry(inSight.Sensor.HostName, inSight.RemoteIPAddress, inSight.Sensor.SystemType);
                    return new SolmetorInSightSensor(sensor);
                }
                else
                {
                    return null;
                }
            }
            set
            {
                this.mFileDialogCurrentDevice = value;
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComVisible(false)]
        [Browsable(false)]
        public IFileNode FileDialogJobServer
        {
            // Returns null when disconnected, when job server settings are missing or disabled, or
            // when anything while building the FTP device throws, since the empty catch absorbs
            // all exceptions. Otherwise it returns the start directory of an FTP device built from
            // those settings.
            get
            {
                if(!mDisplay.Connected)
                {
                    return null;
                }

                try
                {
                    var settings = mDisplay.InSightInternal.GetInternalIsp().Settings.JobServerSettings;

                    if ((settings != null) && (settings.Enabled))
                    {
                        FtpServerDevice device = new FtpServerDevice(settings.HostName, settings.Port, settings.Username, settings.Password, settings.Directory);
                        return device.StartDirectory;
                    }
                }
                catch
                {
                }

                return null;
            }
        }
    }

    /// <summary>
    /// Drives repeated manual acquisitions while the shared active value is set. After each trigger
    /// it waits until the result image reference changes, checked by a 30 ms timer that a
    /// ResultsChanged event can restart. It follows the display's current sensor and moves its
    /// event subscriptions whenever that sensor changes.
    /// </summary>
    internal sealed class SolmetorRepeatingTrigger : IDisposable
    {
        private SolmetorInSightDisplay mDisplay;
        private SolmetorInSight mInSight;
        private DisplayRepeatingTriggerActive mActive;
        private Timer mTimer;
        /// <summary>
        /// Compared with object inequality, so it is a reference check: any new result image object
        /// counts as new.
        /// </summary>
        private object mLastAcquiredImage;

        public SolmetorRepeatingTrigger(SolmetorInSightDisplay display, DisplayRepeatingTriggerActive active)
        {
            mDisplay = display;
            mActive = active;
            // mInSight is still null here, so this snapshot is always null.
            mLastAcquiredImage = GetCurrentImage();

            mTimer = new Timer();
            // The timer stays disabled until Active turns on.
            mTimer.Interval = 30;
            mTimer.Enabled = false;
            mTimer.Tick += TimerOnTick;
            mDisplay.InSightChanged += DisplayOnInSightChanged;

            // A non-null sensor runs the setter, which sets Active to false, so a new trigger
            // starts inactive and clears the shared active value.
            this.InSight = mDisplay.InSightInternal;
        }

        /// <summary>
        /// Dispose(false) does nothing, because all cleanup is unsubscription from managed objects.
        /// Dispose also suppresses this finalizer.
        /// </summary>
        ~SolmetorRepeatingTrigger()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The tick handler is unhooked and the timer stopped before it is disposed. Setting
        /// InSight to null runs the setter, which deactivates and unhooks the sensor events. By
        /// then mTimer is null, so the Stop inside Active is skipped.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (mTimer != null)
                {
                    mTimer.Tick -= this.TimerOnTick;
                    mTimer.Stop();
                    mTimer.Dispose();
                    mTimer = null;
                }
                if (mDisplay != null)
                {
                    mDisplay.InSightChanged -= DisplayOnInSightChanged;
                    mDisplay = null;
                }
                this.InSight = null;
            }
        }

        private SolmetorInSight InSight
        {
            get
            {
                return mInSight;
            }
            // Assigning the same instance is ignored. Otherwise Active is cleared before the swap,
            // so a running loop never carries over to a different sensor.
            set
            {
                if (mInSight == value)
                {
                    return;
                }

                this.Active = false;
                if (mInSight != null)
                {
                    mInSight.ResultsChanged -= this.InSightOnResultsChanged;
                    mInSight.StateChanged -= this.InSightOnStateChanged;
                }
                mInSight = value;
                if (mInSight != null)
                {
                    mInSight.ResultsChanged += this.InSightOnResultsChanged;
                    mInSight.StateChanged += this.InSightOnStateChanged;
                }
            }
        }

        public bool Active
        {
            get
            {
                return mActive.Value;
            }
            // Writes the shared value first, then branches on mActive.Value as read back. Turning
            // on takes a fresh image snapshot, sends the first trigger and starts the timer.
            // Turning off clears the snapshot and stops the timer. The mTimer null checks cover
            // calls after Dispose.
            set
            {
                mActive.Value = value;
                if (mActive.Value)
                {
                    mLastAcquiredImage = this.GetCurrentImage();
                    this.SendTrigger();
                    if (mTimer != null)
                    {
                        mTimer.Start();
                    }
                }
                else
                {
                    mLastAcquiredImage = null;
                    if (mTimer != null)
                    {
                        mTimer.Stop();
                    }
                }
            }
        }

        /// <summary>
        /// Requires a sensor object with no live acquisition running. The sensor must be offline,
        /// or OnlineManualTrigger must be set. Example: an online sensor with OnlineManualTrigger
        /// false is not allowed.
        /// </summary>
        private bool IsAllowed => (this.InSight != null &&
            !this.InSight.LiveAcquisition &&
            (this.InSight.State == SolmetorInSightState.Offline || this.AllowWhileOnline));

        private bool IsConnected => (this.InSight != null && this.InSight.State != SolmetorInSightState.Disconnected);

        private bool IsOnline => (this.InSight != null && this.InSight.State == SolmetorInSightState.Online);

        /// <summary>
        /// After Dispose, mDisplay is null and this yields false.
        /// </summary>
        private bool AllowWhileOnline => mDisplay?.Edit.OnlineManualTrigger ?? false;

        /// <summary>
        /// When triggering is not allowed, no acquisition is sent and Active stays on. A
        /// communication failure turns the loop off.
        /// </summary>
        private void SendTrigger()
        {
            try
            {
                if (IsAllowed)
                {
                    this.InSight.ManualAcquire(false);
                }
            }
            catch (SolmetorCommunicationException)
            {
                this.Active = false;
            }
        }

        private object GetCurrentImage()
        {
            if ((this.InSight != null) && (this.InSight.Results != null))
            {
                return this.InSight.Results.Image;
            }

            return null;
        }
        
        /// <summary>
        /// Rebinding goes through the InSight setter, so changing sensors always deactivates the
        /// trigger.
        /// </summary>
        private void DisplayOnInSightChanged(object sender, EventArgs e)
        {
            if (mDisplay != null)
            {
                this.InSight = mDisplay.InSightInternal;
            }
        }

        /// <summary>
        /// Only restarts the timer and leaves mLastAcquiredImage unchanged. The tick records the
        /// new image and sends the next trigger.
        /// </summary>
        private void InSightOnResultsChanged(object sender, EventArgs eventArgs)
        {
            if (this.Active && this.IsAllowed)
            {
                var newAcquiredImage = this.GetCurrentImage();

                if (newAcquiredImage != mLastAcquiredImage)
                {
                    mTimer.Start();
                }
            }
        }

        /// <summary>
        /// Stops when the sensor disconnects, or when it is online without OnlineManualTrigger. An
        /// offline, connected sensor keeps running.
        /// </summary>
        private void InSightOnStateChanged(object sender, EventArgs eventArgs)
        {
            if (!this.IsConnected || (this.IsOnline && !this.AllowWhileOnline))
            {
                this.Active = false;
            }
        }

        /// <summary>
        /// The timer is stopped at every tick and restarted only after the image changed. Trace:
        /// activation at image A sends a trigger; a tick still seeing A leaves the timer stopped.
        /// ResultsChanged with B restarts it; the next tick records B, triggers and restarts. A
        /// following tick seeing B again stops the timer.
        /// </summary>
        private void TimerOnTick(object sender, EventArgs eventArgs)
        {
            mTimer.Stop();

            if (!this.IsConnected)
            {
                this.Active = false;
                return;
            }

            var newAcquiredImage = this.GetCurrentImage();

            if (newAcquiredImage != mLastAcquiredImage)
            {
                mLastAcquiredImage = newAcquiredImage;
                if (this.Active)
                {
                    this.SendTrigger();
                }
                mTimer.Start();
            }
        }
    }
}
