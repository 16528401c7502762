/*
 * A filmstrip panel that shows a results queue service's results as thumbnails and drives that
 * queue through freeze/continue, clear, save and previous/next buttons. Assigning ResultsQueue
 * subscribes to the queue's events, and the handlers refresh the cached status array, the
 * filmstrip selection or the button states as the queue changes. LayoutControl recomputes the
 * button strip and filmstrip geometry on resize, on status updates and when display flags change.
 * The cached status array must be refreshed by UpdateRqStatus before any button logic reads its
 * length. A timer pulses the freeze button's glow while frozen, and saving is handed to the host
 * through SaveImagesClicked and bracketed by SaveStarting and SaveEnded.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Collections;

namespace Cognex.Telvaren.Controls
{
    /// <summary>
    /// Composite control that owns five buttons, a thumbnail strip control and a summary bar, and
    /// keeps their enabled state and placement in step with the assigned results queue.
    /// </summary>
    public class TelvarenFilmstrip : TelvarenControl, Cognex.Telvaren.UserInterface.ITelvarenFilmstripGuiService
    {
        /// <summary>
        /// Raised by DoSaveAction after it has frozen a paused queue; the handler is expected to do
        /// the actual saving.
        /// </summary>
        public event EventHandler SaveImagesClicked;

        public TelvarenFilmstrip()
        {
            InitializeComponent();
            // The strip control holds this method as a callback, so it can ask for a new thumbnail
            // set for its visible range.
            _filmstrip.RequestThumbnailImages = RequestThumbnailImages;

            // LayoutControl sizes the buttons from ThumbnailScale; the fixed sizes set just below
            // stay in effect only until the next LayoutControl call, such as on resize.
            LayoutControl();

            _freezeButton.Width = 100;
            _freezeButton.Height = 50;

            _clearButton.Width = 50;
            _clearButton.Height = 50;

            _saveButton.Width = 50;
            _saveButton.Height = 50;

            _previousButton.Width = 50;
            _previousButton.Height = 50;

            _nextButton.Width = 50;
            _nextButton.Height = 50;

            // set up the images

            System.Reflection.Assembly assem = System.Reflection.Assembly.GetExecutingAssembly();
            // The bitmaps are static, so the embedded resources are read once and shared by every
            // instance of the control.
            if (__buttonBmps == null)
            {
                // Array order must match PreviousIndex, NextIndex, ClearIndex and SaveIndex.
                __buttonBmps = new System.Drawing.Bitmap[4];

                __buttonBmps[0] = new System.Drawing.Bitmap(assem.GetManifestResourceStream("Cognex.Telvaren.Controls.RQReverse.bmp"));
                __buttonBmps[1] = new System.Drawing.Bitmap(assem.GetManifestResourceStream("Cognex.Telvaren.Controls.RQForward.bmp"));
                __buttonBmps[2] = new System.Drawing.Bitmap(assem.GetManifestResourceStream("Cognex.Telvaren.Controls.RQDelete.bmp"));
                __buttonBmps[3] = new System.Drawing.Bitmap(assem.GetManifestResourceStream("Cognex.Telvaren.Controls.RQSave.bmp"));
            }

            _previousButton.ImageAlign = TelvarenAlignment.XFarYFar;
            _previousButton.Image = __buttonBmps[PreviousIndex];

            _nextButton.ImageAlign = TelvarenAlignment.XFarYFar;
            _nextButton.Image = __buttonBmps[NextIndex];

            _clearButton.ImageAlign = TelvarenAlignment.XFarYFar;
            _clearButton.Image = __buttonBmps[ClearIndex];

            _saveButton.ImageAlign = TelvarenAlignment.XFarYFar;
            _saveButton.Image = __buttonBmps[SaveIndex];

            // Set the timer interval
            frozenAnimationTimer.Interval = 100;
        }

        /// <summary>
        /// Setting ResultsQueue to null unsubscribes all six queue event handlers, so the queue
        /// keeps no reference to this control; the components container owns the animation timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ResultsQueue = null;

                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        public event EventHandler FrozenChanged;
        public event EventHandler FrozenChanging;

        public int ThumbnailsDisplayed
        {
            get { return _filmstrip.ThumbnailsDisplayed; }
        }

        public int MaxThumbnailsDisplayed
        {
            get { return _filmstrip.MaxThumbnailsDisplayed; }
        }

        public int FirstThumbnailIndex
        {
            get { return _filmstrip.FirstThumbnailIndex; }
        }

        /// <summary>
        /// Reports false when no queue is assigned.
        /// </summary>
        public bool IsFrozen
        {
            get { if (_rq == null) return false; return _rq.IsFrozen; }
        }

        /// <summary>
        /// Changing this relayouts the control, since hidden buttons take no horizontal space and
        /// the summary bar is hidden too.
        /// </summary>
        public bool HideButtons
        {
            get { return _hideButtons; }
            set
            {
                if (_hideButtons != value)
                {
                    _hideButtons = value;
                    LayoutControl();
                    UpdateButtons();
                    Invalidate();
                }
            }
        }

        public bool ShowEmptyFilmstrip
        {
            get { return _filmstrip.ShowEmptyFilmstrip; }
            set { _filmstrip.ShowEmptyFilmstrip = value; }
        }

        public bool ShowThumbnailImages
        {
            get
            {
                if (_filmstrip == null) return false;
                return _filmstrip.ShowThumbnailImages;
            }
            set
            {
                if (_filmstrip != null) _filmstrip.ShowThumbnailImages = value;
            }
        }

        public float ThumbnailScale
        {
            get { return _filmstrip.ThumbnailScale; }
            set { _filmstrip.ThumbnailScale = value; }
        }

        /// <summary>
        /// Gets or sets the status level style.
        /// </summary>
        /// <value>
        /// The status level style.
        /// </value>
        public TelvarenStatusLevelStyle StatusLevelStyle
        {
            get { return _filmstrip.StatusLevelStyle; }
            set { _filmstrip.StatusLevelStyle = value; }
        }

        /// <summary>
        /// Assigning the queue resets the strip's shading and scroll position, moves the six event
        /// handlers from the old queue to the new one, and recomputes the cached status before any
        /// button logic runs.
        /// </summary>
        public ITelvarenResultsQueueService ResultsQueue
        {
            get { return _rq; }
            set
            {
                if (_rq != value)
                {
                    // Clearing the cached status also keeps the following UpdateRqStatus from
                    // advancing the shading against the previous queue's results.
                    _rqStatus = null;  // Mark it out of date

                    // Initialize the shading when we change the filmstrip object
                    _filmstrip.ShadeIndex = 0;

                    // Start again from the first thumbnail
                    _filmstrip.FirstThumbnailIndex = 0;

                    if (_rq != null)
                    {
                        _rq.SavingChanged -= rq_SavingChanged;
                        _rq.StatusChanged -= rq_StatusChanged;
                        _rq.FrozenChanging -= rq_FrozenChanging;
                        _rq.FrozenChanged -= rq_FrozenChanged;
                        _rq.PausedChanged -= rq_PausedChanged;
                        _rq.ResultsIndexChanged -= rq_ResultsIndexChanged;
                    }

                    if (value != null)
                    {
                        _rq = value;

                        // Only a queue that also implements the edit service can be cleared, so
                        // this flag gates the Clear button.
                        _supportsEdit = _rq is ITelvarenResultsQueueEditService;

                        _rq.SavingChanged += rq_SavingChanged;
                        _rq.StatusChanged += rq_StatusChanged;
                        _rq.FrozenChanging += rq_FrozenChanging;
                        _rq.FrozenChanged += rq_FrozenChanged;
                        _rq.PausedChanged += rq_PausedChanged;
                        _rq.ResultsIndexChanged += rq_ResultsIndexChanged;

                        // This must come before UpdateButtons, which reads the status array's
                        // length whenever a queue is assigned.
                        UpdateRqStatus(false);   // Revalidate rqStatus
                        UpdateButtons();
                        UpdateSaving();
                    }
                    else
                    {
                        _rq = null;
                        _rqStatus = null;   // Mark it out of date
                        _supportsEdit = false;

                        UpdateRqStatus(false);
                        // With no queue, every button is disabled outright instead of being
                        // recomputed.
                        DisableButtons();
                    }
                }
            }
        }

        private void rq_SavingChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateSaving();
            }
            catch (Exception err)
            {
                TelvarenApplication.LogCriticalException("SavingChanged", err);
            }
        }

        /// <summary>
        /// Only the previous/next, Clear and Save buttons depend on the saving state, so the freeze
        /// button is left as it is.
        /// </summary>
        private void UpdateSaving()
        {
            if (_rq != null)
            {
                EnableDisablePreviousNext();

                // Update Clear button
                _clearButton.Enabled = IsClearEnabled();

                // Update Save button
                _saveButton.Enabled = IsSaveEnabled();

                Invalidate();
            }
        }

        public Color PassColor
        {
            get { return _filmstrip.PassColor; }
            set { _filmstrip.PassColor = value; }
        }

        public Color RejectColor
        {
            get { return _filmstrip.RejectColor; }
            set { _filmstrip.RejectColor = value; }
        }

        public Color WarnColor
        {
            get { return _filmstrip.WarnColor; }
            set { _filmstrip.WarnColor = value; }
        }

        public Color NoStatusColor
        {
            get { return _filmstrip.NoStatusColor; }
            set { _filmstrip.NoStatusColor = value; }
        }

        /// <summary>
        /// The getter reads only the previous button, though the setter applies the image to all
        /// five buttons.
        /// </summary>
        public System.Drawing.Image ButtonBackgroundImage
        {
            get { return _previousButton.BackgroundImage; }
            set
            {
                _freezeButton.BackgroundImage = value;
                _previousButton.BackgroundImage = value;
                _nextButton.BackgroundImage = value;
                _clearButton.BackgroundImage = value;
                _saveButton.BackgroundImage = value;
            }
        }

        /// <summary>
        /// While the buttons are hidden, the Save button can't be made visible. The header width
        /// depends on this flag (three or four button widths), so the control is laid out again.
        /// </summary>
        public bool SaveImagesVisible
        {
            get { return _saveButtonVisible; }
            set
            {
                // LayoutControl also clears both Save flags while buttons are hidden, so they stay
                // false after HideButtons is turned off until set again.
                if (_hideButtons)
                {
                    value = false;
                }
                if (_saveButtonVisible != value)
                {
                    _saveButtonVisible = value;

                    _saveButton.Visible = value;
                    _saveButton.Enabled = IsSaveEnabled();

                    LayoutControl();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Host-controlled permission that IsSaveEnabled combines with the queue's frozen,
        /// non-empty and not-saving state.
        /// </summary>
        public bool SaveImagesEnabled
        {
            get { return _saveButtonEnabled; }
            set
            {
                if (_saveButtonEnabled != value)
                {
                    _saveButtonEnabled = value;

                    _saveButton.Enabled = IsSaveEnabled();

                    Invalidate();
                }
            }
        }

        public ITelvarenBrush GetBrushAtSlot(int slotIndex)
        {
            return _filmstrip.GetBrushAtSlot(slotIndex);
        }

        /// <summary>
        /// Negative indices are ignored here; the queue's setter decides what else it accepts.
        /// </summary>
        public void DoShowSelectedResultsAction(int resultsIndex)
        {
            if (_rq != null && resultsIndex >= 0)
            {
                SafeSetResultsIndex(resultsIndex);
            }
        }

        /// <summary>
        /// Steps the selection back by nearly the maximum number of visible thumbnails and scrolls
        /// the strip by the same amount. Example: MaxThumbnailsDisplayed 8 gives an increment of 7,
        /// so ResultsIndex 10 becomes 3 and FirstThumbnailIndex 5 becomes 0. Nothing happens at
        /// index 0 or -1.
        /// </summary>
        public void DoShowPreviousResultsAction()
        {
            try
            {
                if (_rq != null && _rq.ResultsIndex > 0)
                {
                    // Scroll faster when zoomed out
                    int inc = Math.Max(1, _filmstrip.MaxThumbnailsDisplayed - 1);

                    int newIndex = Math.Max(0, _rq.ResultsIndex - inc);

                    // Scroll back by inc, stopping at the first thumbnail
                    _filmstrip.FirstThumbnailIndex = Math.Max(0, _filmstrip.FirstThumbnailIndex - inc);

                    SafeSetResultsIndex(newIndex);
                }
            }
            catch (Exception e)
            {
                TelvarenApplication.LogCriticalException("DoShowPreviousResultsAction", e);
            }
        }

        /// <summary>
        /// Steps forward by nearly the number of thumbnails currently shown, capped at the last
        /// result. Example: 20 results, ResultsIndex 10 and 6 thumbnails shown give an increment of
        /// 5, so the index becomes 15, and FirstThumbnailIndex 12 becomes min(20 - 6, 17) = 14,
        /// keeping a full page in view.
        /// </summary>
        public void DoShowNextResultsAction()
        {
            try
            {
                if (_rq != null)
                {
                    // Index -1 means the queue has no selected result, so there is nothing to step
                    // from.
                    if (_rq.ResultsIndex == -1)
                        return;

                    if (_rq.ResultsIndex < _rqStatus.Length - 1)
                    {
                        // Scroll faster when zoomed out
                        int inc = Math.Max(1, _filmstrip.ThumbnailsDisplayed - 1);

                        int newIndex = Math.Min(_rqStatus.Length - 1, _rq.ResultsIndex + inc);

                        // Scroll forward inc or less to preserve a thumbnail in the left most position
                        _filmstrip.FirstThumbnailIndex = Math.Min(_rqStatus.Length - _filmstrip.ThumbnailsDisplayed, _filmstrip.FirstThumbnailIndex + inc);

                        SafeSetResultsIndex(newIndex);
                    }
                }
            }
            catch (Exception e)
            {
                TelvarenApplication.LogCriticalException("DoShowNextResultsAction", e);
            }
        }

        /// <summary>
        /// Freeze failures from the queue are only traced; anything else thrown here is logged as
        /// critical.
        /// </summary>
        public void DoToggleFreezeAction()
        {
            try
            {
                if (_rq != null)
                {
                    try
                    {
                        if (_rq.IsFrozen)
                            _rq.UnfreezeQueue();
                        else
                            _rq.FreezeQueue();
                    }
                    catch (Exception ex)
                    {
                        TelvarenTrace.TraceError("Exception setting Frozen: " + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("DoToggleFreezeAction", ex);
            }
        }

        /// <summary>
        /// Only a queue that implements the edit service can be cleared. The user confirms first,
        /// and the queue is cleared only when the callback receives Yes.
        /// </summary>
        public void DoClearFilmstripAction()
        {
            try
            {
                ITelvarenResultsQueueEditService rqEdit = _rq as ITelvarenResultsQueueEditService;
                if (rqEdit != null)
                {
                    TelvarenMessageBox.Show
                    (
                        Parent,
                        Strings.ClearTheFilmstrip,
                        Strings.AreYouSure, MessageBoxButtons.YesNo,
                        delegate(TelvarenDialogResult result)
                        {
                            if (result == TelvarenDialogResult.Yes)
                            {
                                try
                                {
                                    rqEdit.ClearQueue();
                                    _rq.UnfreezeQueue(); // Unfreeze following clear to prevent an unfreeze flash when the first result moves in following the clear.
                                }
                                catch (Exception ex)
                                {
                                    TelvarenTrace.TraceError("Exception in clearButton_Click: " + ex.Message);
                                }
                            }
                        }
                    );
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("DoClearFilmstripAction", ex);
            }
        }

        /// <summary>
        /// A paused queue is frozen first so that saving works on a fixed set of results. A failed
        /// freeze does not stop SaveImagesClicked from being raised.
        /// </summary>
        public void DoSaveAction()
        {
            try
            {
                if (_rq != null)
                {
                    if (_rq.IsPaused)
                    {
                        try
                        {
                            _rq.FreezeQueue();
                        }
                        catch (Exception)
                        {
                            // Failures to freeze the queue are ignored here.
                        }
                    }

                    // Let the caller know that saving images was requested.
                    if (SaveImagesClicked != null)
                        SaveImagesClicked(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("DoSaveAction", ex);
            }
        }

        /// <summary>
        /// The control background is painted under the filmstrip area before the base painting
        /// draws the children.
        /// </summary>
        protected override void OnPaint(ITelvarenSurface surface)
        {
            PaintControlBackground(_filmstripTelvarenRectangle, new TelvarenVector2F(0, 0), surface);
            base.OnPaint(surface);
        }

        /// <summary>
        /// Fills the button area to the left of the filmstrip, the trailer strip at the right edge,
        /// and the strip above them where the summary bar sits.
        /// </summary>
        protected override void OnPaintBackground(ITelvarenSurface surface)
        {
            // If there is room for buttons to the left of the filmstrip, then paint the background to the left of the filmstrip
            if (_thumbnailHeader > 0)
            {
                PaintControlBackground(new TelvarenRectangleF(0, 0,
                    _thumbnailHeader, Height), new TelvarenVector2F(0, 0), surface);
            }

            if (_thumbnailTrailer > 0)
            {
                PaintControlBackground(new TelvarenRectangleF(Width - _thumbnailTrailer, 0,
                    _thumbnailTrailer, Height), new TelvarenVector2F(0, 0), surface);
            }

            // Only paint the auxiliary status bar if it is visible
            if (_summaryBar.Visible)
                PaintControlBackground(new TelvarenRectangleF(0, 0, Width, _summaryBar.Height),
                    new TelvarenVector2F(0, 0), surface);
        }

        /// <summary>
        /// Records which button was pressed and where before the base class handles the press.
        /// </summary>
        protected override void InternalMouseDown(MouseEventArgs e)
        {
            _lastMouseButton = e.Button;
            _lastMouseDownLocation = new System.Drawing.Point(e.X, e.Y);

            base.InternalMouseDown(e);
        }

        /// <summary>
        /// A width change can change how many thumbnails fit, so layout, button states and the
        /// thumbnail set are all refreshed.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            LayoutControl();
            UpdateButtons();
            RequestThumbnailImages();
        }

        /// <summary>
        /// Drops the old thumbnails, then asks the queue for 48 by 36 thumbnails covering the
        /// strip's current first index and visible count. When thumbnails are off, no queue is
        /// assigned or the request throws, the strip is handed null.
        /// </summary>
        private void RequestThumbnailImages()
        {
            _thumbnailImages = null;
            if (ShowThumbnailImages && _rq != null)
            {
                try
                {
                    _thumbnailImages = _rq.GetThumbnailImages(_filmstrip.FirstThumbnailIndex, _filmstrip.ThumbnailsDisplayed, new TelvarenVector2F(48, 36));
                }
                catch (Exception ex)
                {
                    _thumbnailImages = null;  // Something is bad
                    TelvarenTrace.TraceError("GetThumbnailImages: " + ex.Message);
                }
            }
            if (_filmstrip != null)
                _filmstrip.ThumbnailImages = _thumbnailImages;
        }

        private void previousButton_Click(object sender, EventArgs e)
        {
            DoShowPreviousResultsAction();
        }

        private void nextButton_Click(object sender, EventArgs e)
        {
            DoShowNextResultsAction();
        }

        /// <summary>
        /// Sets the results index, tracing any exception instead of passing it on,
        /// and always synchronizes the filmstrip selection with the queue's results index.
        /// </summary>
        /// <param name="value"></param>
        private void SafeSetResultsIndex(int value)
        {
            // Callers must check that a queue is assigned before calling this.
            try
            {
                _rq.ResultsIndex = value;
            }
            catch (Exception ex)
            {
                TelvarenTrace.TraceError("Exception setting ResultsIndex: " + ex.Message);
            }
            finally // Always want this to run
            {
                // Reading the index back from the queue makes the strip show the index the queue
                // actually holds, even if the assignment threw.
                _filmstrip.SelectedIndex = _rq.ResultsIndex;
            }
        }

        private void freezeButton_Click(object sender, EventArgs e)
        {
            DoToggleFreezeAction();
        }

        private void clearButton_Click(object sender, EventArgs e)
        {
            DoClearFilmstripAction();
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            DoSaveAction();
        }

        private void InvalidateFilmstrip()
        {
            _filmstrip.Invalidate();
            _summaryBar.Invalidate();
        }

        /// <summary>
        /// Recomputes every button's enabled state and, when not hidden, switches the freeze button
        /// between its frozen look (animated glow, Continue text) and its running look (fixed glow,
        /// Freeze text).
        /// </summary>
        private void UpdateButtons()
        {
            EnableDisablePreviousNext();

            if (_hideButtons)
            {
                _freezeButton.Enabled = false;
                _clearButton.Enabled = false;
                _saveButton.Enabled = false;

                frozenAnimationTimer.Enabled = false;
            }
            else
            {
                // Freeze needs at least one result and no save in progress; the _rq check
                // short-circuits before the status array is read.
                _freezeButton.Enabled = (_rq != null && _rqStatus.Length > 0 && _saveInProgress == false);

                // Update Clear button
                _clearButton.Enabled = IsClearEnabled();

                // Update Save button.
                _saveButton.Enabled = IsSaveEnabled();

                if (_rq != null && _rq.IsFrozen)
                {
                    // Each call while frozen restarts the glow pulse from the surface color.
                    _frozenAnimationCounter = 0;
                    frozenAnimationTimer.Enabled = true;

                    // Do not show the glow when the button is pressed.
                    _freezeButton.TextDecoration.GlowColor = BackColor;

                    // Change the text of the freeze button to be "continue."
                    _freezeButton.Text = Strings.Continue;
                }
                else
                {
                    frozenAnimationTimer.Enabled = false;

                    // Show the glow when the button is up.
                    _freezeButton.TextDecoration.GlowColor = Color.FromArgb(144, 169, 238);

                    // Change the text of the freeze button back to "freeze."
                    _freezeButton.Text = Strings.Freeze;
                }
            }
        }

        /// <summary>
        /// Clear needs an editable queue with at least one result that is not saving.
        /// </summary>
        private bool IsClearEnabled()
        {
            return (_supportsEdit && _rq != null && _rqStatus.Length > 0 && !_rq.IsSaving);
        }

        /// <summary>
        /// Save needs a frozen, non-empty queue that is not saving and the host's SaveImagesEnabled
        /// flag.
        /// </summary>
        private bool IsSaveEnabled()
        {
            return (_rq != null && _rqStatus.Length > 0 && _rq.IsFrozen && _saveButtonEnabled && !_rq.IsSaving);
        }

        /// <summary>
        /// Previous and Next are usable only while frozen and shown. Previous is off at index 0 or
        /// below, Next at the last result or beyond, and both are off while the queue is saving.
        /// </summary>
        private void EnableDisablePreviousNext()
        {
            if (_rq != null && _rq.IsFrozen && !_hideButtons)
            {
                // Previous button.
                if (_rq.ResultsIndex <= 0)
                {
                    _previousButton.Enabled = false;
                }
                else
                {
                    _previousButton.Enabled = !_rq.IsSaving;
                }
                // Next button.
                if (_rq.ResultsIndex >= _rqStatus.Length - 1)
                {
                    _nextButton.Enabled = false;
                }
                else
                {
                    _nextButton.Enabled = !_rq.IsSaving;
                }
            }
            else
            {
                _previousButton.Enabled = false;
                _nextButton.Enabled = false;
            }
        }

        private void DisableButtons()
        {
            _previousButton.Enabled = false;
            _freezeButton.Enabled = false;
            _nextButton.Enabled = false;
            _clearButton.Enabled = false;
            _saveButton.Enabled = false;
        }

        /// <summary>
        /// Thumbnails are requested before the status array is refreshed.
        /// </summary>
        private void rq_StatusChanged(object sender, EventArgs e)
        {
            try
            {
                // The images will not have been saved immediately...
                RequestThumbnailImages();

                // Now that the indices have changed, update the ResultsStatus and the history
                UpdateRqStatus(true); // Do update shading
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("StatusChanged", ex);
            }
        }

        /// <summary>
        /// This method updates the _rqStatus member by querying the _rq for the latest status, passes it on to
        /// the filmstrip and lays out the control again.
        /// </summary>
        private void UpdateRqStatus(bool updateShading)
        {
            if (_rq != null)
            {
                // Shading advances only when the result count is unchanged but the oldest sequence
                // number differs, which is the case when a full queue drops its oldest result for
                // a new one.
                ITelvarenTaskResult[] latestStatus = _rq.GetStatus();
                // Advance the shading when the oldest result in the queue has changed.
                if (updateShading && _rqStatus != null &&
                    _rqStatus.Length == latestStatus.Length && _rqStatus.Length >= 1 &&
                    ((_rqStatus[0].SequenceNumber != latestStatus[0].SequenceNumber)))
                {
                    // Something old will be removed and eventually added at the top of the queue...
                    _filmstrip.ShadeIndex++;
                    // ShadeIndex cycles through 0 to 11; from 11 the increment gives 12, which
                    // wraps to 0.
                    if (_filmstrip.ShadeIndex > 11)
                        _filmstrip.ShadeIndex = 0;
                }
                _rqStatus = latestStatus;
                _filmstrip.ResultsStatus = _rqStatus;
                // When the selected index falls past the end of the new status, Previous and Next
                // are rechecked at once.
                if (_rq.ResultsIndex >= _rqStatus.Length)
                    EnableDisablePreviousNext();

                // Force layout and relayout...
                LayoutControl();

                // Check on buttons too...
                if (_freezeButton.Enabled != _rqStatus.Length > 0)
                    UpdateButtons();
            }
            else
            {
                // With no queue, the strip is emptied and laid out again.
                _rqStatus = null;
                _filmstrip.ResultsStatus = null;
                LayoutControl();
            }
            InvalidateFilmstrip();
        }

        /// <summary>
        /// Passes the queue's event on to this control's listeners with this control as sender.
        /// </summary>
        private void rq_FrozenChanging(object sender, EventArgs e)
        {
            if (FrozenChanging != null)
                FrozenChanging(this, EventArgs.Empty);
        }

        private void rq_FrozenChanged(object sender, EventArgs e)
        {
            try
            {
                _filmstrip.SelectedIndex = _rq.ResultsIndex;

                UpdateButtons();
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("FrozenChanged", ex);
            }

            // Listeners are notified outside the try block, so an exception from a listener is not
            // logged here.
            if (FrozenChanged != null)
                FrozenChanged(this, EventArgs.Empty);
        }

        private void rq_PausedChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateButtons();
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("PausedChanged", ex);
            }
        }

        /// <summary>
        /// Keeps the strip selection and the Previous/Next limits in step with an index change made
        /// by the queue or by this control.
        /// </summary>
        private void rq_ResultsIndexChanged(object sender, EventArgs e)
        {
            try
            {
                _filmstrip.SelectedIndex = _rq.ResultsIndex;

                UpdateButtons();
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("ResultsIndexChanged", ex);
            }
        }

        /// <summary>
        /// Scales the 50-pixel button size by ThumbnailScale and places the buttons in a left
        /// header, with Next in a right trailer when the summary bar is needed. Example at scale 1,
        /// width 474, Save visible and summary needed: header 5 * 50 + 14 = 264, trailer 50,
        /// filmstrip 474 - 264 - 50 = 160, rounded down to 150; the summary bar is 80 wide at x
        /// 304.
        /// </summary>
        private void LayoutControl()
        {
            int buttonWidth = (int)(_buttonWidth * ThumbnailScale);
            int buttonHeight = (int)(_buttonHeight * ThumbnailScale);
            int nominalThumbnailWidth = (int)(ThumbnailScale * _buttonWidth);
            int padding = (int)(14 * ThumbnailScale);
            // The summary bar's height is the vertical offset for the strip and buttons; it keeps
            // that value whether or not the bar ends up visible, and is zero only when the buttons
            // are hidden.
            int summaryHeight = _summaryBar.Height;


            // Give each of the buttons an opportunity to look good here...
            _previousButton.Width = buttonWidth;
            _previousButton.Height = buttonHeight;
            _nextButton.Width = buttonWidth;
            _nextButton.Height = buttonHeight;
            _freezeButton.Width = buttonWidth * 2;
            _freezeButton.Height = buttonHeight;
            _clearButton.Width = buttonWidth;
            _clearButton.Height = buttonHeight;
            _saveButton.Width = buttonWidth;
            _saveButton.Height = buttonHeight;

            int filmstripWidth;

            // Hidden buttons give the whole width to the strip and also clear both Save flags.
            if (_hideButtons)
            {
                // Hide the summary bar...
                summaryHeight = 0;

                // No room is needed for buttons...
                _thumbnailHeader = 0;
                _thumbnailTrailer = 0;

                // How much room for filmstrip...
                filmstripWidth = Math.Max(1, Width - _thumbnailHeader - _thumbnailTrailer);

                // Compute a width multiple of the desired button width...
                filmstripWidth = (filmstripWidth / nominalThumbnailWidth) * nominalThumbnailWidth;

                _previousButton.Visible = false;
                _previousButton.Enabled = false;
                _nextButton.Visible = false;
                _nextButton.Enabled = false;
                _freezeButton.Visible = false;
                _freezeButton.Enabled = false;
                _clearButton.Visible = false;
                _clearButton.Enabled = false;
                _saveButton.Visible = false;
                _saveButton.Enabled = false;
                _saveButtonVisible = false;
                _saveButtonEnabled = false;

                // Hide the summary strip...
                _summaryBar.Visible = false;
                _filmstrip.Width = filmstripWidth;
            }
            else
            {
                // Show the buttons...
                _freezeButton.Visible = true;
                _clearButton.Visible = true;
                _saveButton.Visible = _saveButtonVisible;
                // The Save button follows the SaveImagesVisible flag.

                _thumbnailHeader = ((SaveImagesVisible) ? 4 : 3) * buttonWidth + padding;
                _thumbnailTrailer = 0;

                // How much room for filmstrip...
                filmstripWidth = Math.Max(1, Width - _thumbnailHeader - _thumbnailTrailer);

                // Check if we need the summary
                if (_filmstrip.NeedSummary(filmstripWidth))
                {
                    // Show the previous/next buttons...
                    _previousButton.Visible = true;
                    _nextButton.Visible = true;

                    // Show the summary strip...
                    _summaryBar.Visible = true;

                    // One more width is reserved for Previous on the left, and the trailer holds
                    // Next on the right.
                    _thumbnailHeader = ((SaveImagesVisible) ? 5 : 4) * buttonWidth + padding;
                    _thumbnailTrailer = buttonWidth;
                    filmstripWidth = Math.Max(1, Width - _thumbnailHeader - _thumbnailTrailer);

                    // Center the summary bar between the buttons...
                    _summaryBar.Width = filmstripWidth / 2;
                    _summaryBar.Location = new Point(_thumbnailHeader + filmstripWidth / 4, 0);
                }
                else
                {
                    _previousButton.Visible = false;
                    _previousButton.Enabled = false;
                    _nextButton.Visible = false;
                    _nextButton.Enabled = false;

                    _summaryBar.Visible = false;
                }

                // Compute a width multiple of the desired button width...
                filmstripWidth = (filmstripWidth / nominalThumbnailWidth) * nominalThumbnailWidth;
                _filmstrip.Width = filmstripWidth;
            }

            // Now that we've laid out the buttons and sized the filmstrip, just move the filmstrip over...
            _filmstrip.Location = new Point(_thumbnailHeader, summaryHeight);

            // Do the rest of the button locations...
            _freezeButton.Location = new Point(0, summaryHeight);
            // Freeze spans the first two button widths, so Clear and Save follow at two and three
            // widths.
            _clearButton.Location = new Point(2 * buttonWidth, summaryHeight);
            _saveButton.Location = new Point(3 * buttonWidth, summaryHeight);
            // Previous sits just left of the strip and Next just right of it, after the padding
            // gap.
            _previousButton.Location = new Point(_thumbnailHeader-buttonWidth, summaryHeight);
            _nextButton.Location = new Point(_thumbnailHeader + _filmstrip.Width, summaryHeight);

            // Now we can build the rectangle and draw it...
            _filmstripTelvarenRectangle = new TelvarenRectangleF(_thumbnailHeader, 0,
                Width,
                nominalThumbnailWidth + _summaryBar.Height);

            // The children take the control's colors and background image on every layout.
            _filmstrip.BackColor = BackColor;
            _filmstrip.BackgroundImage = BackgroundImage;
            _filmstrip.ForeColor = ForeColor;
            _summaryBar.BackColor = BackColor;
            _summaryBar.BackgroundImage = BackgroundImage;
        }

        /// <summary>
        /// A -1 selection or the index the queue already holds is ignored, which stops the loop
        /// when SafeSetResultsIndex writes the selection back. Picking a thumbnail while running
        /// freezes the queue at that result, while frozen it only moves the index.
        /// </summary>
        private void _filmstrip_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_filmstrip.SelectedIndex != -1 && _filmstrip.SelectedIndex != _rq.ResultsIndex)
            {
                try
                {
                    int newIndex = _filmstrip.SelectedIndex;
                    if (!_rq.IsFrozen) // We are freezing now...
                    {
                        _rq.FreezeQueue(newIndex);
                    }
                    else // We are just changing the results index...
                    {
                        SafeSetResultsIndex(newIndex);
                    }
                }
                catch (Exception ex)
                {
                    TelvarenApplication.LogCriticalException("SelecctedIndexChanged", ex);
                }
            }
        }

        /// <summary>
        /// A selection is shown only while the queue is frozen; otherwise the strip is set to no
        /// selection.
        /// </summary>
        private void SetFilmstripIndex(int index)
        {
            if (_rq != null && _rq.IsFrozen)
            {
                _filmstrip.SelectedIndex = index;
            }
            else
            {
                _filmstrip.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// The glow color is updated only on every other tick, and each update moves the counter
        /// one step along a triangle wave from the surface color toward yellow and back.
        /// </summary>
        private void frozenAnimationTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (_rq != null && _rq.IsFrozen && AcceptUserInput)
                {
                    // Toggle the frozen animation phase.
                    _frozenAnimationPhase = !_frozenAnimationPhase;

                    if (_frozenAnimationPhase)
                    {
                        // Interpolate between the surface color and Color.Yellow using _frozenAnimationCounter as the interpolant.

                        // Compute the number of timer ticks per second; the counter runs up and down over twice that many steps.
                        int tickTotal = 1000 / frozenAnimationTimer.Interval;  // Based upon 1,000 ms/sec and the timer interval
                        _frozenAnimationCounter = (_frozenAnimationCounter + 1) % (2 * tickTotal);

                        // The interpolant rises 0 to 10 and falls back, for example counter 13
                        // gives 20 - 13 = 7.
                        int interpolant = (_frozenAnimationCounter < tickTotal) ? _frozenAnimationCounter :
                                            (2 * tickTotal - _frozenAnimationCounter);
                        Color surfaceColor = _freezeButton.BackColor;

                        // Adding half of tickTotal rounds the weighted average. Example at
                        // interpolant 5 with a surface red of 140: (255 * 5 + 140 * 5 + 5) / 10 =
                        // 198.
                        Color interpColor = System.Drawing.Color.FromArgb(
                            (Color.Yellow.R * interpolant + surfaceColor.R * (tickTotal - interpolant) + (tickTotal / 2)) / tickTotal,
                            (Color.Yellow.G * interpolant + surfaceColor.G * (tickTotal - interpolant) + (tickTotal / 2)) / tickTotal,
                            (Color.Yellow.B * interpolant + surfaceColor.B * (tickTotal - interpolant) + (tickTotal / 2)) / tickTotal);
                        _freezeButton.TextDecoration.GlowColor = interpColor;

                        _freezeButton.Invalidate();
                    }
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("frozenAnimationTimer_Tick", ex);
            }
        }

        /// <summary>
        /// While a save runs, the strip ignores input and the freeze button stays disabled;
        /// UpdateButtons reads _saveInProgress so queue events can't re-enable it.
        /// </summary>
        public void SaveStarting()
        {
            _saveInProgress = true;

            _filmstrip.Enabled = false;
            _freezeButton.Enabled = false;
        }

        /// <summary>
        /// Freeze comes back only when a queue with at least one result is assigned.
        /// </summary>
        public void SaveEnded()
        {
            _saveInProgress = false;

            _filmstrip.Enabled = true;
            _freezeButton.Enabled = (_rq != null && _rqStatus.Length > 0);
        }

        /// <summary>
        /// Builds the children with all buttons disabled, wires their click handlers and gives the
        /// summary bar the strip it summarizes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._previousButton = new Cognex.Telvaren.Controls.TelvarenButton();
            this._freezeButton = new Cognex.Telvaren.Controls.TelvarenButton();
            this._nextButton = new Cognex.Telvaren.Controls.TelvarenButton();
            this._clearButton = new Cognex.Telvaren.Controls.TelvarenButton();
            this._saveButton = new Cognex.Telvaren.Controls.TelvarenButton();
            this._filmstrip = new Cognex.Telvaren.Controls.TelvarenFilmstripControl();
            this._summaryBar = new Cognex.Telvaren.Controls.TelvarenFilmstripSummaryBar();
            this.frozenAnimationTimer = new System.Windows.Forms.Timer();

            this.SuspendLayout();
            // 
            // _previousButton
            // 
            this._previousButton.BackColor = System.Drawing.Color.FromArgb(140, 140, 140);
            this._previousButton.Border.IndentSize = 0;
            this._previousButton.DisabledForeColor = System.Drawing.Color.DarkGray;
            this._previousButton.DisabledImage = null;
            this._previousButton.Enabled = false;
            this._previousButton.Image = null;
            this._previousButton.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.XFarYFar;
            this._previousButton.Location = new System.Drawing.Point(0, 0);
            this._previousButton.Name = "_previousButton";
            this._previousButton.Pushed = false;
            this._previousButton.PushedBackgroundImage = null;
            this._previousButton.Size = new System.Drawing.Size(120, 50);
            this._previousButton.TabIndex = 0;
            this._previousButton.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.XFarYFar;
            this._previousButton.Click += new System.EventHandler(this.previousButton_Click);
            // 
            // _freezeButton
            // 
            this._freezeButton.BackColor = System.Drawing.Color.FromArgb(140, 140, 140);
            this._freezeButton.Border.IndentSize = 0;
            this._freezeButton.DisabledForeColor = System.Drawing.Color.DarkGray;
            this._freezeButton.DisabledImage = null;
            this._freezeButton.Enabled = false;
            this._freezeButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this._freezeButton.Image = null;
            this._freezeButton.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.XFarYFar;
            this._freezeButton.Location = new System.Drawing.Point(0, 0);
            this._freezeButton.Name = "_freezeButton";
            this._freezeButton.Pushed = false;
            this._freezeButton.PushedBackgroundImage = null;
            this._freezeButton.Size = new System.Drawing.Size(120, 50);
            this._freezeButton.TabIndex = 1;
            this._freezeButton.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.XFarYFar;
            this._freezeButton.TextDecoration.GlowSize = 12;
            this._freezeButton.Click += new System.EventHandler(this.freezeButton_Click);
            // 
            // _nextButton
            // 
            this._nextButton.BackColor = System.Drawing.Color.FromArgb(140, 140, 140);
            this._nextButton.Border.IndentSize = 0;
            this._nextButton.DisabledForeColor = System.Drawing.Color.DarkGray;
            this._nextButton.DisabledImage = null;
            this._nextButton.Enabled = false;
            this._nextButton.Image = null;
            this._nextButton.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.XFarYFar;
            this._nextButton.Location = new System.Drawing.Point(0, 0);
            this._nextButton.Name = "_nextButton";
            this._nextButton.Pushed = false;
            this._nextButton.PushedBackgroundImage = null;
            this._nextButton.Size = new System.Drawing.Size(120, 50);
            this._nextButton.TabIndex = 2;
            this._nextButton.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.XFarYFar;
            this._nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // _clearButton
            // 
            this._clearButton.BackColor = System.Drawing.Color.FromArgb(140, 140, 140);
            this._clearButton.Border.IndentSize = 0;
            this._clearButton.DisabledForeColor = System.Drawing.Color.DarkGray;
            this._clearButton.DisabledImage = null;
            this._clearButton.Enabled = false;
            this._clearButton.Image = null;
            this._clearButton.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.XFarYFar;
            this._clearButton.Location = new System.Drawing.Point(0, 0);
            this._clearButton.Name = "_clearButton";
            this._clearButton.Pushed = false;
            this._clearButton.PushedBackgroundImage = null;
            this._clearButton.Secured = true;
            this._clearButton.Size = new System.Drawing.Size(120, 50);
            this._clearButton.TabIndex = 3;
            this._clearButton.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.XFarYFar;
            this._clearButton.Click += new System.EventHandler(this.clearButton_Click);
            // 
            // _saveButton
            // 
            this._saveButton.BackColor = System.Drawing.Color.FromArgb(140, 140, 140);
            this._saveButton.Border.IndentSize = 0;
            this._saveButton.DisabledForeColor = System.Drawing.Color.DarkGray;
            this._saveButton.DisabledImage = null;
            this._saveButton.Enabled = false;
            this._saveButton.Image = null;
            this._saveButton.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.XFarYFar;
            this._saveButton.Location = new System.Drawing.Point(0, 0);
            this._saveButton.Name = "_saveButton";
            this._saveButton.Pushed = false;
            this._saveButton.PushedBackgroundImage = null;
            this._saveButton.Secured = true;
            this._saveButton.Size = new System.Drawing.Size(120, 50);
            this._saveButton.TabIndex = 4;
            this._saveButton.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.XFarYFar;
            this._saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // _filmstrip
            // 
            this._filmstrip.SelectedIndexChanged += new System.EventHandler(this._filmstrip_SelectedIndexChanged);
            // 
            // _summaryBar
            // 
            this._summaryBar.Filmstrip = this._filmstrip;
            this._summaryBar.Size = new System.Drawing.Size(300, 4);
            // 
            // timers
            // 
            this.frozenAnimationTimer.Interval = 500;
            this.frozenAnimationTimer.Tick += new System.EventHandler(this.frozenAnimationTimer_Tick);
            // 
            // TelvarenFilmstrip
            // 
            this.Controls.Add(this._previousButton);
            this.Controls.Add(this._freezeButton);
            this.Controls.Add(this._nextButton);
            this.Controls.Add(this._clearButton);
            this.Controls.Add(this._saveButton);
            this.Controls.Add(this._filmstrip);
            this.Controls.Add(this._summaryBar);
            this.Name = "TelvarenFilmstrip";
            this.Size = new System.Drawing.Size(474, 54);
            this.ResumeLayout(false);
            this.components.Add(frozenAnimationTimer);
        }

        /// <summary>
        /// Base button and nominal thumbnail size in pixels before ThumbnailScale is applied.
        /// </summary>
        private const int _buttonWidth = 50;
        private const int _buttonHeight = 50;

        /// <summary>
        /// Slots in the shared button bitmap array, in the order the constructor loads them.
        /// </summary>
        private const int PreviousIndex = 0;
        private const int NextIndex = 1;
        private const int ClearIndex = 2;
        private const int SaveIndex = 3;

        private bool _hideButtons;
        /// <summary>
        /// Width reserved for buttons left of the filmstrip, set by LayoutControl and read when
        /// painting the background.
        /// </summary>
        private int _thumbnailHeader;
        /// <summary>
        /// Width reserved right of the filmstrip for the Next button; zero when the summary bar is
        /// not needed.
        /// </summary>
        private int _thumbnailTrailer;

        private ITelvarenImage[] _thumbnailImages;
        private TelvarenRectangleF _filmstripTelvarenRectangle = new TelvarenRectangleF();
        private bool _saveButtonVisible = true;
        private bool _saveButtonEnabled = true;

        private ITelvarenResultsQueueService _rq;
        /// <summary>
        /// Holds the queue's last status while a queue is assigned and null otherwise; the button
        /// logic reads its length without a null check once the queue check passes.
        /// </summary>
        private ITelvarenTaskResult[] _rqStatus;   // Controls graying of buttons...
        private bool _supportsEdit;

        private static Bitmap[] __buttonBmps;

        /// <summary>
        /// Step of the glow pulse, reset by UpdateButtons whenever the queue is frozen.
        /// </summary>
        private int _frozenAnimationCounter;
        private bool _frozenAnimationPhase;    // Glow is updated on every other tick

        private System.Windows.Forms.MouseButtons _lastMouseButton;
        private System.Drawing.Point _lastMouseDownLocation;

        /// <summary>
        /// Set by SaveStarting and cleared by SaveEnded.
        /// </summary>
        private bool _saveInProgress;
        /// <summary>
        /// Owns the animation timer so that disposing the control disposes the timer.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private TelvarenButton _previousButton;
        private TelvarenButton _freezeButton;
        private TelvarenButton _nextButton;
        private TelvarenButton _clearButton;
        private TelvarenButton _saveButton;

        private TelvarenFilmstripControl _filmstrip;
        private TelvarenFilmstripSummaryBar _summaryBar;
        private System.Windows.Forms.Timer frozenAnimationTimer;
    }
}
