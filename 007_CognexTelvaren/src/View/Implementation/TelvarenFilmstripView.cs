namespace Cognex.Telvaren.View.Implementation
{
    using Strings = Cognex.Telvaren.Core.Strings;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using Cognex.Telvaren.ComponentModel;
    using Cognex.Telvaren.ComponentModel.Implementation;
    using Cognex.Telvaren.Core;
    using Cognex.Telvaren.Diagnostics;
    using Cognex.Telvaren.Drawing;
    using Cognex.Telvaren.Drawing.Implementation;
    using Cognex.Telvaren.Geometry;
    using Cognex.Telvaren.Imaging;
    using Cognex.Telvaren.Imaging.Implementation;
    using Cognex.Telvaren.UserInterface;
    
    public class TelvarenFilmstripView : TelvarenAggregateView, ITelvarenFilmstripGuiService
    {
        #region Private Fields

        private const int _buttonWidth = 50;
        private const int _buttonHeight = 50;
        private const int _noButtonWidthRestriction = 180;
        private const int _freezeButtonWidthRestriction = 280;
        private const int _saveClearButtonWidthRestriction = 380;

        private const int PreviousIndex = 0,
                          NextIndex = 1,
                          ClearIndex = 2,
                          SaveIndex = 3;

        private bool _hideButtons = false;

        private TelvarenButtonView _previousButton;
        private TelvarenButtonView _freezeButton;
        private TelvarenButtonView _nextButton;
        private TelvarenButtonView _clearButton;
        private TelvarenButtonView _saveButton;
        private TelvarenFilmstripControlView _filmstrip;
        private TelvarenFilmstripSummaryBarView _summaryBar;
        private System.Windows.Forms.Timer frozenAnimationTimer;

        private int _thumbnailHeader = 0;
        private int _thumbnailTrailer = 0;
        
        private ITelvarenImage[] _thumbnailImages;

        private bool _saveButtonVisible = true;
        private bool _saveButtonEnabled = true;

        private ITelvarenResultsQueueService _rq;
        private ITelvarenTaskResult[] _rqStatus;
        private bool _supportsEdit;

        /// <summary>
        /// Shared across filmstrip obejcts - each holds 1 reference.
        /// </summary>
        private static Bitmap[] __buttonBmps = null;

        #endregion Private Fields

        #region Initialization and Disposal

        /// <summary>
        /// Initializes a new instance of the TelvarenFilmstripView class.
        /// </summary>
        public TelvarenFilmstripView()
        {
            InitializeComponent();

            _filmstrip.RequestThumbnailImages = new TelvarenFilmstripControlView.RequestThumbnailImagesDelegate(RequestThumbnailImages);
            LayoutControl();

            Assembly myAssembly = Assembly.GetExecutingAssembly();

            // Load the button icons
            if (__buttonBmps == null)
            {
                __buttonBmps = new Bitmap[4];
                __buttonBmps[PreviousIndex] = new Bitmap(myAssembly.GetManifestResourceStream("Cognex.Telvaren.View.Implementation.RQReverse.bmp"));
                __buttonBmps[NextIndex] = new Bitmap(myAssembly.GetManifestResourceStream("Cognex.Telvaren.View.Implementation.RQForward.bmp"));
                __buttonBmps[ClearIndex] = new Bitmap(myAssembly.GetManifestResourceStream("Cognex.Telvaren.View.Implementation.RQDelete.bmp"));
                __buttonBmps[SaveIndex] = new Bitmap(myAssembly.GetManifestResourceStream("Cognex.Telvaren.View.Implementation.RQSave.bmp"));
            }

            _previousButton.VerticalIconAlignment = TelvarenVerticalAlignment.Middle;
            _previousButton.HorizontalIconAlignment = TelvarenHorizontalAlignment.Middle;
            _previousButton.Icon = new TelvarenImage(__buttonBmps[PreviousIndex]);
            _nextButton.VerticalIconAlignment = TelvarenVerticalAlignment.Middle;
            _nextButton.HorizontalIconAlignment = TelvarenHorizontalAlignment.Middle;
            _nextButton.Icon = new TelvarenImage(__buttonBmps[NextIndex]);
            _clearButton.VerticalIconAlignment = TelvarenVerticalAlignment.Middle;
            _clearButton.HorizontalIconAlignment = TelvarenHorizontalAlignment.Middle;
            _clearButton.Icon = new TelvarenImage(__buttonBmps[ClearIndex]);
            _saveButton.VerticalIconAlignment = TelvarenVerticalAlignment.Middle;
            _saveButton.HorizontalIconAlignment = TelvarenHorizontalAlignment.Middle;
            _saveButton.Icon = new TelvarenImage(__buttonBmps[SaveIndex]);
            // This replaces the 500 ms set in InitializeComponent. The tick animation's per-second
            // count depends on this value.
            frozenAnimationTimer.Interval = 100;
        }

        /// <summary>
        /// Initialize the the View's internal components.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._previousButton = new TelvarenButtonView(new TelvarenNamedItem("PreviousFilmStrip", "PreviousFilmStrip", "PreviousFilmStrip"), false);
            this._freezeButton = new TelvarenButtonView(new TelvarenNamedItem("FreezeButton", "FreezeButton", "FreezeButton"), true);
            this._nextButton = new TelvarenButtonView(new TelvarenNamedItem("NextFilmStrip", "NextFilmStrip", "NextFilmStrip"), false);
            this._clearButton = new TelvarenButtonView(new TelvarenNamedItem("ClearFilmStrip", "ClearFilmStrip", "ClearFilmStrip"), false);
            this._saveButton = new TelvarenButtonView(new TelvarenNamedItem("SaveFilmStrip", "SaveFilmStrip", "SaveFilmStrip"), false);
            this._filmstrip = new TelvarenFilmstripControlView();
            this._summaryBar = new TelvarenFilmstripSummaryBarView();
            this.frozenAnimationTimer = new System.Windows.Forms.Timer();
            // 
            // _previousButton
            // 
            this._previousButton.Background = Color.FromArgb(140, 140, 140);
            this._previousButton.Border.IndentSize = 0;
            this._previousButton.Border.Shape = TelvarenBorderShape.Rectangular;
            this._previousButton.Border.Size = 6;
            this._previousButton.Enabled = false;
            this._previousButton.BackgroundImage = null;
            this._previousButton.Click += delegate (object sender, EventArgs args)
            {
                this.DoShowPreviousResultsAction();
            };
            // 
            // _freezeButton
            // 
            Color grey = Color.FromArgb(140, 140, 140);
            ITelvarenFont buttonFont = TelvarenFont.Get(TelvarenFontFamily.Arial, 12, TelvarenFontStyle.Bold);
            TelvarenStringFormat format = new TelvarenStringFormat(
                TelvarenHorizontalAlignment.Middle,
                TelvarenVerticalAlignment.Middle,
                TelvarenStringFormatFlags.Default);
            TelvarenDrawingFormat unpressedFont = new TelvarenDrawingFormat(
                format, buttonFont, SystemColors.ControlText, grey);
            TelvarenDrawingFormat disabledFont = new TelvarenDrawingFormat(
                format, buttonFont, Color.DarkGray, grey);
            this._freezeButton.Background = grey;
            this._freezeButton.Border.IndentSize = 0;
            this._freezeButton.Border.Shape = TelvarenBorderShape.Rectangular;
            this._freezeButton.Border.Size = 6;
            this._freezeButton.DisabledDrawingFormat = disabledFont;
            this._freezeButton.Enabled = false;
            this._freezeButton.DrawingFormat = unpressedFont;
            this._freezeButton.TextDecoration.GlowSize = 12;
            this._freezeButton.Click += delegate(object sender, EventArgs args)
                {
                    this.DoToggleFreezeAction();
                };
            // 
            // _nextButton
            // 
            this._nextButton.Background = Color.FromArgb(140, 140, 140);
            this._nextButton.Border.IndentSize = 0;
            this._nextButton.Border.Shape = TelvarenBorderShape.Rectangular;
            this._nextButton.Border.Size = 6;
            this._nextButton.Enabled = false;
            this._nextButton.Click += delegate (object sender, EventArgs args)
            {
                this.DoShowNextResultsAction();
            };
            //
            // _clearButton 
            // 
            this._clearButton.Background = Color.FromArgb(140, 140, 140);
            this._clearButton.Border.IndentSize = 0;
            this._clearButton.Border.Shape = TelvarenBorderShape.Rectangular;
            this._clearButton.Border.Size = 6;
            this._clearButton.Enabled = false;
            this._clearButton.Secured = true;
            this._clearButton.Click += delegate(object sender, EventArgs args)
                {
                    this.DoClearFilmstripAction();
                };
            // 
            // _saveButton
            // 
            this._saveButton.Background = Color.FromArgb(140, 140, 140);
            this._saveButton.Border.IndentSize = 0;
            this._saveButton.Border.Shape = TelvarenBorderShape.Rectangular;
            this._saveButton.Border.Size = 6;
            this._saveButton.Enabled = false;
            this._saveButton.Secured = true;
            this._saveButton.Click += delegate(object sender, EventArgs args)
                {
                    this.DoSaveAction();
                };
            // 
            // _filmstrip
            // 
            this._filmstrip.SelectedIndexChanged += new EventHandler(this._filmstrip_SelectedIndexChanged);
            // 
            // _summaryBar
            // 
            this._summaryBar.Filmstrip = this._filmstrip;
            this._summaryBar.Width = 300;
            this._summaryBar.Height = 4;
            // 
            // frozenAnimationTimer
            // 
            this.frozenAnimationTimer.Interval = 500;
            this.frozenAnimationTimer.Tick += new EventHandler(this.frozenAnimationTimer_Tick);
            // 
            // TelvarenFilmstripView
            // 
            this.ChildViewsFill = false;
            this.ClientBounds = new TelvarenRectangleF(new TelvarenVector2F(0, 0), new TelvarenVector2F(474, 54));
            this.AddView(_previousButton);
            this.AddView(_freezeButton);
            this.AddView(_nextButton);
            this.AddView(_clearButton);
            this.AddView(_saveButton);
            this.AddView(_filmstrip);
            this.AddView(_summaryBar);
            this.components.Add(this.frozenAnimationTimer);
        }

        #region Disposal

        /// <summary>
        /// Releases the unmanaged resources used by the TelvarenFilmstripView and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// Whether or not managed resources should be released.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clearing the queue through the property detaches every event handler, so the
                // queue does not keep this view alive after disposal.
                ResultsQueue = null;

                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion

        #endregion

        #region ITelvarenFilmstripGuiService Members

        /// <summary>
        /// Gets the number of results being displayed in the Filmstrip.
        /// </summary>
        /// <value>The number of results currently being displayed in the 
        /// Filmstrip.</value>
        public int ThumbnailsDisplayed
        {
            get
            {
                return _filmstrip.ThumbnailsDisplayed;
            }
        }

        /// <summary>
        /// Gets the maximum number of results that could be displayed in the
        /// Filmstrip at a time.
        /// </summary>
        /// <value>The maximum number of results that could be displayed in the
        /// Filmstrip at a time.</value>
        public int MaxThumbnailsDisplayed
        {
            get
            {
                return _filmstrip.MaxThumbnailsDisplayed;
            }
        }

        /// <summary>
        /// Gets the index of the first thumbnail displayed in the Filmstrip.
        /// </summary>
        /// <value>The index of the first thumbnail displayed in the Filmstrip.
        /// </value>
        public int FirstThumbnailIndex
        {
            get
            {
                return _filmstrip.FirstThumbnailIndex;
            }
        }

        /// <summary>
        /// Gets Whether the Filmstrip is Frozen or not.
        /// </summary>
        /// <value>Whether the Filmstrip is Frozen or not.</value>
        public bool IsFrozen
        {
            get
            {
                if (_rq == null)
                {
                    return false;
                }
                return _rq.IsFrozen;
            }
        }

        /// <summary>
        /// Gets or sets whether the buttons such as Freeze, Save should be
        /// hidden in View layout.
        /// </summary>
        /// <value>Whether the buttons should be hidden.</value>
        public bool HideButtons
        {
            get
            {
                return _hideButtons;
            }
            set
            {
                if (_hideButtons == value)
                    return;

                _hideButtons = value;
                LayoutControl();
                UpdateButtons();
                OnInvalidated();
            }
        }

        /// <summary>
        /// Gets or sets whether the control should paint an empty filmstrip.
        /// This affects the layout of the control.
        /// </summary>
        /// <value>Whether an empty filmstrip should be drawn.</value>
        public bool ShowEmptyFilmstrip
        {
            // Filmstrip Unirog 645.13 SmallFilmStrips false
            get
            {
                return _filmstrip.ShowEmptyFilmstrip;
            }
            set
            {
                _filmstrip.ShowEmptyFilmstrip = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not thumbnail images should be displayed.
        /// This may significantly impact performance and not all implementers
        /// support saving thumbnail images.
        /// </summary>
        /// <value>
        /// This API is experimental and may be removed or modified). 
        /// Whether or not thumbnail images should be displayed.
        /// This may significantly impact performance and not all implementers
        /// support saving thumbnail images.
        /// (default is false)
        /// </value>
        public bool ShowThumbnailImages
        {
            // Filmstrip Unirog 645.12 Thumbnail images false
            get
            {
                if (_filmstrip == null)
                {
                    return false;
                }
                return _filmstrip.ShowThumbnailImages;
            }
            set
            {
                if (_filmstrip != null)
                {
                    _filmstrip.ShowThumbnailImages = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the scaling of the filmstrip status bars and buttons.
        /// This allows larger items out going screen estate in CE but limits the
        /// amount of status information that can be displayed in result queues
        /// with more than a few results (normally &gt;12).
        /// </summary>
        /// <value>The new scale factor.</value>
        public float ThumbnailScale
        {
            get
            {
                return _filmstrip.ThumbnailScale;
            }
            set
            {
                _filmstrip.ThumbnailScale = value;
            }
        }

        /// <summary>
        /// Gets or sets the fill style to use to indicate status.  Normally this is solid, but is less easy to
        /// recognize in color.
        /// </summary>
        /// <value>The new fill style.</value>
        public TelvarenStatusLevelStyle StatusLevelStyle
        {
            get
            {
                return _filmstrip.StatusLevelStyle;
            }
            set
            {
                _filmstrip.StatusLevelStyle = value;
            }
        }

        #region ITelvarenFilmstripGuiService Members

        /// <summary>
        /// Gets/Sets the results queue with which to update the filmstrip status
        /// and images.
        /// </summary>
        /// <value>The results queue with which to update the filmstrip status
        /// and images.</value>
        public ITelvarenResultsQueueService ResultsQueue
        {
            // Filmstrip AP-REG 645.22 Results Queue Property
            get
            {
                return _rq;
            }
            set
            {
                // When the queue is replaced, the old handlers are detached before the new ones
                // are attached, so a discarded queue cannot keep updating or holding this view.
                // The shading and scroll position restart at 0.
                if (_rq != value)
                {
                    // AP-REG 645.24 New Results Queue
                    _rqStatus = null;
                    _filmstrip.ShadeIndex = 0;
                    _filmstrip.FirstThumbnailIndex = 0;

                    if (_rq != null)
                    {
                        _rq.SavingChanged -= new EventHandler(rq_SavingChanged);
                        _rq.StatusChanged -= new EventHandler(rq_StatusChanged);
                        _rq.FrozenChanging -= new EventHandler(rq_FrozenChanging);
                        _rq.FrozenChanged -= new EventHandler(rq_FrozenChanged);
                        _rq.PausedChanged -= new EventHandler(rq_PausedChanged);
                        _rq.ResultsIndexChanged -= new EventHandler(rq_ResultsIndexChanged);
                    }

                    if (value != null)
                    {
                        _rq = value;
                        // Clear and filmstrip clicking need the edit service; a queue without it
                        // is read-only here.
                        _supportsEdit = _rq is ITelvarenResultsQueueEditService;
                        _rq.SavingChanged += new EventHandler(this.rq_SavingChanged);
                        _rq.StatusChanged += new EventHandler(this.rq_StatusChanged);
                        _rq.FrozenChanging += new EventHandler(this.rq_FrozenChanging);
                        _rq.FrozenChanged += new EventHandler(this.rq_FrozenChanged);
                        _rq.PausedChanged += new EventHandler(this.rq_PausedChanged);
                        _rq.ResultsIndexChanged += new EventHandler(this.rq_ResultsIndexChanged);

                        // The status is loaded before the buttons are updated, because the button
                        // rules read _rqStatus.Length.
                        UpdateRqStatus(false);
                        UpdateButtons();
                        UpdateSaving();
                    }
                    else
                    {
                        _rq = null;
                        _rqStatus = null;
                        _supportsEdit = false;

                        UpdateRqStatus(false);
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
            catch (Exception exception)
            {
                TelvarenApplication.LogCriticalException("SavingChanged", exception);
            }
        }

        
        /// <summary>
        /// Update the button states based on saving status.
        /// </summary>
        private void UpdateSaving()
        {
            if (_rq != null)
            {
                EnableDisablePreviousNext();
                _clearButton.Enabled = IsClearEnabled();
                _saveButton.Enabled = IsSaveEnabled();
                _freezeButton.Enabled = _rq != null && _rqStatus.Length > 0 && _rq != null && _rq.IsSaving == false;
                _filmstrip.Enabled = _supportsEdit && _rq != null && _rq.IsSaving == false;
                OnInvalidated();
            }
        }

        /// <summary>
        /// Gets or sets the color to use for good results (&lt; 256 will be melded
        /// to black).
        /// </summary>
        /// <value>Color to use for good results.</value>
        public Color PassColor
        {
            get
            {
                return _filmstrip.PassColor;
            }
            set
            {
                _filmstrip.PassColor = value;
            }
        }

        /// <summary>
        /// Gets color to use for bad results (&lt; 256 will be melded to black).
        /// </summary>
        /// <value>Color to use for bad results.</value>
        public Color RejectColor
        {
            get
            {
                return _filmstrip.RejectColor;
            }
            set
            {
                _filmstrip.RejectColor = value;
            }
        }

        /// <summary>
        /// Gets or sets color to use for warn results (&lt; 256 will be melded to
        /// black).
        /// </summary>
        /// <value>Color to use for warn results.</value>
        public Color WarnColor
        {
            get
            {
                return _filmstrip.WarnColor;
            }
            set
            {
                _filmstrip.WarnColor = value;
            }
        }

        /// <summary>
        /// Gets or sets color to use for computing results (&lt; 256 will be melded
        /// to black).
        /// </summary>
        /// <value>Color to use for computing results.</value>
        public Color NoStatusColor
        {
            get
            {
                return _filmstrip.NoStatusColor;
            }
            set
            {
                _filmstrip.NoStatusColor = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the SaveImages button is visible.  This affects
        /// the layout of contained controls.
        /// </summary>
        /// <value>Whether the SaveImages button is visible.</value>
        public bool SaveImagesVisible
        {
            get
            {
                return _saveButtonVisible;
            }
            set
            {
                // With buttons hidden the save button cannot be made visible.
                if (_hideButtons == true)
                    value = false;

                if (_saveButtonVisible != value)
                {
                    _saveButtonVisible = value;
                    _saveButton.Visible = value;
                    _saveButton.Enabled = this.IsSaveEnabled();
                    LayoutControl();
                    OnInvalidated();
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the SaveImages button is enabled.
        /// </summary>
        /// <value>Whether the SaveImages button is enabled.</value>
        public bool SaveImagesEnabled
        {
            get
            {
                return _saveButtonEnabled;
            }
            set
            {
                if (_saveButtonEnabled != value)
                {
                    _saveButtonEnabled = value;
                    _saveButton.Enabled = IsSaveEnabled();
                    OnInvalidated();
                }
            }
        }

        #region ITelvarenFilmstripGuiService Members

        /// <summary>
        /// Get the brush that was last used to draw the thumbnail at the given slot.
        /// </summary>
        /// <param name="slotIndex">The index of the slot that should be queried.</param>
        /// <returns>The brush that was used to draw that slot's thumbnail last time.</returns>
        public ITelvarenBrush GetBrushAtSlot(int slotIndex)
        {
            return _filmstrip.GetBrushAtSlot(slotIndex);
        }

        #endregion

        /// <summary>
        /// Selects the thumbnail at the given index and shows the results.
        /// </summary>
        /// <param name="resultsIndex">The index of the item.</param>
        public void DoShowSelectedResultsAction(int resultsIndex)
        {
            // Filmstrip AP-REG 645.36 View Results
            if (_rq != null && resultsIndex >= 0)
            {
                SafeSetResultsIndex(resultsIndex);
            }
        }

        /// <summary>
        /// Shows the previous results relative to the one show in FrozenView.
        /// </summary>
        public void DoShowPreviousResultsAction()
        {
            // Filmstrip AP-REG 645.20 Go Back
            try
            {
                if (_rq != null)
                {
                    if (_rq.ResultsIndex > 0)
                    {
                        // Paging moves one fewer than a full page, so the previously first
                        // thumbnail stays in view as context. The value is at least 1, so a
                        // one-slot filmstrip still moves.
                        int pageWidth = Math.Max(1, _filmstrip.MaxThumbnailsDisplayed - 1);
                        int newResultsIndex = Math.Max(0, _rq.ResultsIndex - pageWidth);
                        _filmstrip.FirstThumbnailIndex = Math.Max(0, _filmstrip.FirstThumbnailIndex - pageWidth);
                        SafeSetResultsIndex(newResultsIndex);
                    }
                }
            }
            catch (Exception exception)
            {
                TelvarenApplication.LogCriticalException("DoShowPreviousResultsAction", exception);
            }
        }

        /// <summary>
        /// Shows the next results relative the one currently being shown in
        /// FrozenView.
        /// </summary>
        public void DoShowNextResultsAction()
        {
            // Filmstrip AP-REG 645.19 Go Forward
            try
            {
                if (_rq != null)
                {
                    // -1 means the queue has no current result, so there is nowhere to move from.
                    if (_rq.ResultsIndex == -1) return;
                    if (_rq.ResultsIndex < _rqStatus.Length - 1)
                    {
                        int pageWidth = Math.Max(1, _filmstrip.ThumbnailsDisplayed - 1);
                        int newResultsIndex = Math.Min(_rqStatus.Length - 1, _rq.ResultsIndex + pageWidth);
                        // The window start is clamped so the last page stays full. The result can
                        // go negative when the queue is shorter than the visible count.
                        _filmstrip.FirstThumbnailIndex = Math.Min(_rqStatus.Length - _filmstrip.ThumbnailsDisplayed, _filmstrip.FirstThumbnailIndex + pageWidth);
                        SafeSetResultsIndex(newResultsIndex);
                    }
                }
            }
            catch (Exception exception)
            {
                TelvarenApplication.LogCriticalException("DoShowNextResultsAction", exception);
            }
        }

        /// <summary>
        /// Freezes or unfreezes results based on the current state.
        /// </summary>
        public void DoToggleFreezeAction()
        {
            // Filmstrip AP-REG 645.28 Unfreeze
            // Filmstrip AP-REG 645.14 Freeze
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
                    catch (Exception e)
                    {
                        TelvarenTrace.TraceError("Exception setting Frozen: " + e.Message);
                    }
                }
            }
            catch (Exception exception)
            {
                TelvarenApplication.LogCriticalException("DoToggleFreezeAction", exception);
            }
        }

        /// <summary>
        /// Displays a results clear prompt and clears saved and unsaved results as
        /// requested.
        /// </summary>
        public void DoClearFilmstripAction()
        {
            // Filmstrip AP-REG 645.34 Clear Filmstrip Prompt
            try
            {
                if (ClearImagesClicked != null)
                {
                    ClearImagesClicked(this, EventArgs.Empty);
                }
            }
            catch (Exception exception)
            {
                TelvarenApplication.LogCriticalException("DoClearFilmstripAction", exception);
            }
        }

        /// <summary>
        /// Displays a save prompt and save the Filmstrip if requested.
        /// </summary>
        public void DoSaveAction()
        {
            // Filmstrip AP-REG 645.29 Save Filmstrip Prompt
            try
            {
                // must be frozen to save because the image we get from
                // GetThumbnailImage (see SaveService.SaveAction) must match
                // the ResultsIndex.
                if (_rq != null)
                {
                    // Saving needs the displayed result to stay put, so a paused queue is frozen
                    // first. A failure there is ignored and the event still fires.
                    if (_rq.IsPaused)
                    {
                        try
                        {
                            _rq.FreezeQueue();
                        }
                        catch (Exception)
                        {
                            // We know this should pass.
                        }
                    }

                    if (SaveImagesClicked != null)
                    {
                        SaveImagesClicked(this, EventArgs.Empty);
                    }
                }
            }
            catch (Exception exception)
            {
                TelvarenApplication.LogCriticalException("DoSaveAction", exception);
            }
        }

        #region Events

        /// <summary>
        /// Occurs when the save button is clicked.
        /// </summary>
        public event EventHandler SaveImagesClicked;

        /// <summary>
        /// Occurs when the clear button is clicked.
        /// </summary>
        public event EventHandler ClearImagesClicked;

        /// <summary>
        /// Occurs when the Frozen property changes.
        /// </summary>
        public event EventHandler FrozenChanged;

        /// <summary>
        /// Occurs before the Frozen property is changed.
        /// </summary>
        public event EventHandler FrozenChanging;

        #endregion Events

        #endregion ITelvarenFilmstripGuiService Members

        /// <summary>
        /// Gets the Enabled property of this view.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                return EnabledProperty.Value;
            }
        }

        #endregion ITelvarenFilmstripGuiService Members

        /// <summary>
        /// Paints the background around the filmstrip and the summary bar.
        /// </summary>
        /// <param name="bounds">The bounding box of the area to be painted.</param>
        /// <param name="sourceOffset">The offset to translate the image to for
        /// inverted controls.</param>
        /// <param name="surface">The surface to paint on.</param>
        protected override void PaintViewBackground(
            TelvarenRectangleF bounds,
            TelvarenVector2F sourceOffset, ITelvarenSurface surface)
        {
            // Only the margins are painted here: the header, the trailer and the summary strip.
            // The filmstrip and buttons cover the rest and paint themselves.
            if (_thumbnailHeader > 0)
                base.PaintViewBackground(
                    new TelvarenRectangleF(0, 0, _thumbnailHeader, ClientBounds.SizeY),
                    new TelvarenVector2F(0, 0),
                    surface);
            if (_thumbnailTrailer > 0)
                base.PaintViewBackground(
                    new TelvarenRectangleF(ClientBounds.SizeX - _thumbnailTrailer, 0, _thumbnailTrailer, ClientBounds.SizeY),
                    new TelvarenVector2F(0, 0),
                    surface);
            if (_summaryBar.Visible)
                base.PaintViewBackground(
                    new TelvarenRectangleF(0, 0, ClientBounds.SizeX, _summaryBar.ClientBounds.SizeY),
                    new TelvarenVector2F(0, 0),
                    surface);
        }

        // So we know where to lay out.
        protected override void OnClientBoundsChanged()
        {
            // The layout depends on the new width, and the visible thumbnail count may change, so
            // the images are fetched again.
            base.OnClientBoundsChanged();
            LayoutControl();
            UpdateButtons();
            RequestThumbnailImages();
        }

        /// <summary>
        /// Requests a new set of images to display into our data members (called
        /// just before painting.
        /// </summary>
        private void RequestThumbnailImages()
        {
            // The array is cleared first, so a failed or disabled fetch leaves the filmstrip with
            // no images rather than stale ones from another range.
            _thumbnailImages = null;
            if (ShowThumbnailImages && _rq != null)
            {
                try
                {
                    // Fetches only the visible window, starting at FirstThumbnailIndex, at a fixed
                    // 48x36 thumbnail size.
                    _thumbnailImages = _rq.GetThumbnailImages(_filmstrip.FirstThumbnailIndex, _filmstrip.ThumbnailsDisplayed, new TelvarenVector2F(48, 36));
                }
                catch (Exception exception)
                {
                    _thumbnailImages = null;
                    TelvarenTrace.TraceError("GetThumbnailImages: " + exception.Message);
                }
            }
            if (_filmstrip != null)
            {
                _filmstrip.ThumbnailImages = _thumbnailImages;
            }
        }

        /// <summary>
        /// Sets ResultsIndex to the specified value, if _rq is non-null, and the filmstrip's selected index
        /// will be positioned onto the same index, assuming the filmstrip's current thumbnails include that
        /// that index.
        /// NOTE:  May throw exceptions.
        /// </summary>
        /// <param name="value">The new results index to show</param>
        private void SafeSetResultsIndex(int value)
        {
            try
            {
                _rq.ResultsIndex = value;
            }
            catch (Exception e)
            {
                TelvarenTrace.TraceError("Exception setting ResultsIndex: " + e.Message);
            }
            finally
            {
                // This runs even when the queue rejects the index, so the selection always matches
                // the index the queue actually holds. An exception from reading it here is not
                // caught.
                _filmstrip.SelectedIndex = _rq.ResultsIndex;
            }
        }

        #region Private Methods

        /// <summary>
        /// Invalidates the filmstrip and the summary bar.
        /// </summary>
        private void InvalidateFilmstrip()
        {
            _filmstrip.Invalidate();
            _summaryBar.Invalidate();
        }

        /// <summary>
        /// Updates the Enabled properties of the various buttons.
        /// </summary>
        private void UpdateButtons()
        {
            // Filmstrip AP-REG 645.18 Show Go Back
            // Filmstrip AP-REG 645.17 Show Go Forward
            // Filmstrip AP-REG 645.12 Hide Go Back
            // Filmstrip AP-REG 645.11 Hide Go Forward

            // Filmstrip AP-REG 645.16 Hide Freeze Button
            // Filmstrip AP-REG 645.30 Hide Clear Filmstrip/Save Filmstrip
            // Filmstrip AP-REG 645.15 Show Freeze Button
            // Filmstrip AP-REG 645.35 Show Clear Filmstrip
            // Filmstrip AP-REG 645.31 Show Save Filmstrip

            EnableDisablePreviousNext();

            if (_hideButtons == true)
            {
                _freezeButton.Enabled = false;
                _clearButton.Enabled = false;
                _saveButton.Enabled = false;
                frozenAnimationTimer.Enabled = false;
            }
            else
            {
                _freezeButton.Enabled = _rq != null && _rqStatus.Length > 0 && _rq.IsSaving == false;
                _clearButton.Enabled = IsClearEnabled();
                _saveButton.Enabled = IsSaveEnabled();

                // While frozen, the freeze button reads Continue and pulses through the animation
                // timer. The counter restarts so each freeze begins from the background color.
                if (_rq != null && _rq.IsFrozen == true)
                {
                    _frozenAnimationCounter = 0;
                    frozenAnimationTimer.Enabled = true;
                    // The glow starts equal to the view background, so it is invisible until the
                    // first animation tick.
                    _freezeButton.TextDecoration.GlowColor = (Color)Background;
                    _freezeButton.Text = Strings.Continue;
                }
                else
                {
                    frozenAnimationTimer.Enabled = false;
                    _freezeButton.TextDecoration.GlowColor = Color.FromArgb(144, 169, 238);
                    _freezeButton.Text = Strings.Freeze;
                }
            }
        }

        private bool IsClearEnabled()
        {
            return
                _supportsEdit                   // The queue object supports edit
                && _rq != null                  // We have an active queue
                && _rqStatus.Length > 0         // The queue is not empty
                && _rq.IsSaving == false;       // We're not busy saving
        }

        private bool IsSaveEnabled()
        {
            return _rq != null                  // We have an active queue
                && _rqStatus.Length > 0         // The queue is not empty
                && _rq.IsFrozen                 // We're frozen
                && _saveButtonEnabled           // The save button is allowed to be enabled
                && _rq.IsSaving == false;       // We're not busy saving
        }

        private void EnableDisablePreviousNext()
        {
            if (_rq != null && _rq.IsFrozen && !_hideButtons)
            {
                // Previous and next are usable only while frozen and not saving, and each is
                // disabled at its end of the queue.
                if (_rq.ResultsIndex <= 0)
                    _previousButton.Enabled = false;
                else
                    _previousButton.Enabled = !_rq.IsSaving;

                if (_rq.ResultsIndex >= _rqStatus.Length - 1)
                    _nextButton.Enabled = false;
                else
                    _nextButton.Enabled = !_rq.IsSaving;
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
        /// Handles results queue status changes.
        /// </summary>
        /// <param name="sender">The results queue.</param>
        /// <param name="e">Empty.</param>
        private void rq_StatusChanged(object sender, EventArgs e)
        {
            try
            {
                // Get Images first, as their count to draw is based on the current results queue status
                RequestThumbnailImages();
                UpdateRqStatus(true);
            }
            catch (Exception exception)
            {
                TelvarenApplication.LogCriticalException("StatusChanged", exception);
            }
        }

        /// <summary>
        /// Attempts to collect the status of the current results queue.
        /// </summary>
        /// <param name="updateShading">
        /// Whether or not the new status should be checked against the
        /// current status in order to shift the alternated color bar at
        /// the bottom of the filmstrip.
        /// </param>
        private void UpdateRqStatus(bool updateShading)
        {
            if (_rq == null)
            {
                _rqStatus = null;
                _filmstrip.ResultsStatus = null;
                this.LayoutControl();
                InvalidateFilmstrip();
                return;
            }

            ITelvarenTaskResult[] results = _rq.GetStatus();
            // The shade band moves only when the queue length stays the same but the oldest
            // entry's sequence number changes, meaning the queue scrolled by one or more new
            // results. A length change (filling up, clearing) leaves the shading alone.
            if (updateShading
                && _rqStatus != null
                && _rqStatus.Length == results.Length
                && _rqStatus.Length >= 1
                && _rqStatus[0] != null
                && _rqStatus[0].SequenceNumber != results[0].SequenceNumber)
            {
                _filmstrip.ShadeIndex += 1;
                // ShadeIndex cycles through 0..11.
                if (_filmstrip.ShadeIndex > 11)
                {
                    _filmstrip.ShadeIndex = 0;
                }
            }
            _rqStatus = results;
            _filmstrip.ResultsStatus = _rqStatus;
            // An index past the end of a shrunken queue makes the navigation buttons recheck their
            // limits.
            if (_rq.ResultsIndex >= _rqStatus.Length)
            {
                this.EnableDisablePreviousNext();
            }
            LayoutControl();
            // The full button update runs only when the queue flips between empty and non-empty,
            // as judged by the current freeze enabled state, to avoid rebuilding button text and
            // timers on every status event.
            if (_freezeButton.Enabled != (_rqStatus.Length > 0))
                UpdateButtons();

            InvalidateFilmstrip();
        }

        /// <summary>
        /// Handles changing in results queue frozen status.
        /// </summary>
        /// <param name="sender">The results queue.</param>
        /// <param name="e">Empty.</param>
        private void rq_FrozenChanging(object sender, EventArgs e)
        {
            if (FrozenChanging != null)
            {
                FrozenChanging(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Handles changes in results queue frozen status.
        /// </summary>
        /// <param name="sender">The results queue.</param>
        /// <param name="e">Empty.</param>
        private void rq_FrozenChanged(object sender, EventArgs e)
        {
            try
            {
                _filmstrip.SelectedIndex = _rq.ResultsIndex;
                UpdateButtons();
            }
            catch (Exception exception)
            {
                TelvarenApplication.LogCriticalException("FrozenChanged", exception);
            }
            if (FrozenChanged != null)
            {
                FrozenChanged(this, EventArgs.Empty);
            }
        }

        private void rq_PausedChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateButtons();
            }
            catch (Exception exception)
            {
                TelvarenApplication.LogCriticalException("PausedChanged", exception);
            }
        }

        /// <summary>
        /// Handles changes in results queue's result index.  In the current
        /// implementation, this corresponds to when the results queue's source
        /// display shows new results.
        /// </summary>
        /// <param name="sender">The results queue.</param>
        /// <param name="e">Empty.</param>
        private void rq_ResultsIndexChanged(object sender, EventArgs e)
        {
            try
            {
                _filmstrip.SelectedIndex = _rq.ResultsIndex;
                UpdateButtons();
            }
            catch (Exception exception)
            {
                TelvarenApplication.LogCriticalException("ResultsIndexChanged", exception);
            }
        }

        /// <summary>
        /// Updates the internal layout of the view.  Typically, this will only
        /// move subviews into position--no changes in view dimensions will result.
        /// </summary>
        private void LayoutControl()
        {
            int filmstripWidth;
            int buttonWidth = (int)(_buttonWidth * ThumbnailScale);
            int buttonHeight = (int)(_buttonHeight * ThumbnailScale);
            // Thumbnail step and button height share the same base size, so the filmstrip width is
            // measured in button heights.
            int displayIncrement = (int)(ThumbnailScale * _buttonHeight);

            // Buttons start border off from thumbnails;
            int spacerWidth = (int)(14 * ThumbnailScale);

            int globalTop;

            int resultsQueueLength;

            // LayoutContro Unirog 645.33 Hide Buttons Setting
            // LayoutContro Unirog 645.32 Small Filmstrip setting

            globalTop = (int)(_summaryBar.ClientBounds.SizeY);

            _previousButton.Width = buttonWidth;
            _previousButton.Height = buttonHeight;
            _freezeButton.Width = 2 * buttonWidth;
            _freezeButton.Height = buttonHeight;
            _nextButton.Width = buttonWidth;
            _nextButton.Height = buttonHeight;
            _clearButton.Width = buttonWidth;
            _clearButton.Height = buttonHeight;
            _saveButton.Width = buttonWidth;
            _saveButton.Height = buttonHeight;

            resultsQueueLength = 0;
            if (_filmstrip.ResultsStatus != null)
            {
                resultsQueueLength = _filmstrip.ResultsStatus.Length;
            }

            if (_hideButtons)
            {
                globalTop = 0;

                _thumbnailHeader = 0;
                _thumbnailTrailer = 0;
                filmstripWidth = (int)Math.Max(1, ClientBounds.SizeX - _thumbnailHeader - _thumbnailTrailer);
                // With buttons hidden the filmstrip can take the full width, still snapped to
                // whole thumbnail steps.
                filmstripWidth = filmstripWidth / displayIncrement * displayIncrement;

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
                // Hiding buttons also clears the stored save flags, so turning HideButtons off
                // again does not bring the save button back until those flags are set again.
                _saveButtonVisible = false;
                _saveButtonEnabled = false;

                _summaryBar.Visible = false;

                _filmstrip.Width = filmstripWidth;
                _filmstrip.Height = _filmstrip.ClientBounds.SizeY;
            }
            else
            {
                _freezeButton.Visible = true;
                _clearButton.Visible = true;
                _saveButton.Visible = _saveButtonVisible;

                // The first width estimate leaves no room for the previous and next buttons. It is
                // only used to ask the filmstrip whether everything fits without the summary bar.
                _thumbnailHeader = VisibleButtonCountInHeader(resultsQueueLength) * buttonWidth + spacerWidth;
                _thumbnailTrailer = 0; // Go forward start disabled

                filmstripWidth = (int)Math.Max(1, ClientBounds.SizeX - _thumbnailHeader - _thumbnailTrailer - 8); // border
                // When not every thumbnail fits, the previous button joins the header, the next
                // button takes a trailer of one button width, and the width is recomputed. Example
                // at scale 1 with 474 wide and 4 header buttons: the header is 5*50+14 = 264, the
                // trailer is 50, and the filmstrip is 474-264-50-8 = 152.
                if (_filmstrip.NeedSummary(filmstripWidth))
                {
                    _previousButton.Visible = true;
                    _nextButton.Visible = true;
                    _summaryBar.Visible = true;

                    // Next not disabled
                    _thumbnailHeader = (VisibleButtonCountInHeader(resultsQueueLength) + 1) * buttonWidth + spacerWidth;
                    _thumbnailTrailer = buttonWidth;

                    filmstripWidth = (int)Math.Max(1, ClientBounds.SizeX - _thumbnailHeader - _thumbnailTrailer - 8); // border

                    _summaryBar.ClientBounds = new TelvarenRectangleF(_summaryBar.ClientBounds.Location,
                        new TelvarenVector2F(filmstripWidth / 2, _summaryBar.ClientBounds.SizeY));
                    // The summary bar is half the filmstrip width and is centered over it by
                    // starting a quarter of the filmstrip width in from the header.
                    _summaryBar.ClientBounds = new TelvarenRectangleF(new TelvarenVector2F(
                        _thumbnailHeader + filmstripWidth / 4  + ClientBounds.X, 0 + ClientBounds.Y),
                        _summaryBar.ClientBounds.Size);
                }
                else
                {
                    _previousButton.Visible = false;
                    _previousButton.Enabled = false;
                    _nextButton.Visible = false;
                    _nextButton.Enabled = false;
                    _summaryBar.Visible = false;
                }

                // The width is rounded down to a whole multiple of one thumbnail step (50 *
                // scale), so no partial thumbnail is drawn. For example, 152 becomes 150.
                filmstripWidth = filmstripWidth / displayIncrement * displayIncrement;

            }

            _filmstrip.ClientBounds = new TelvarenRectangleF(_filmstrip.ClientBounds.Location,
                new TelvarenVector2F(filmstripWidth, _filmstrip.ClientBounds.SizeY));

            int visibleButtonCount = VisibleButtonCountInHeader(resultsQueueLength);

            // These visibility and enable rules run after the branch above and override what
            // UpdateButtons set earlier. Freeze needs a count above 0, clear above 2, and save
            // exactly 4.
            _freezeButton.Enabled = visibleButtonCount > 0
                && _rq != null && _rq.IsSaving == false;
            _freezeButton.Visible = visibleButtonCount > 0;

            _clearButton.Enabled = visibleButtonCount > 2
                && IsClearEnabled();
            _clearButton.Visible = visibleButtonCount > 2;

            _saveButton.Enabled = visibleButtonCount == 4
                && IsSaveEnabled();
            _saveButton.Visible = visibleButtonCount == 4
                && _saveButtonVisible;

            // Set positions of subviews.

            _filmstrip.ClientBounds = new TelvarenRectangleF(
                    new TelvarenVector2F(_thumbnailHeader + ClientBounds.X, globalTop + ClientBounds.Y),
                    _filmstrip.ClientBounds.Size);
            _freezeButton.ClientBounds = new TelvarenRectangleF(
                new TelvarenVector2F(0 + ClientBounds.X, globalTop + ClientBounds.Y),
                _freezeButton.ClientBounds.Size);
            _clearButton.ClientBounds = new TelvarenRectangleF(
                new TelvarenVector2F(2 * buttonWidth + ClientBounds.X, globalTop + ClientBounds.Y),
                _clearButton.ClientBounds.Size);
            _saveButton.ClientBounds = new TelvarenRectangleF(
                new TelvarenVector2F(3 * buttonWidth + ClientBounds.X, globalTop + ClientBounds.Y),
                _saveButton.ClientBounds.Size);
            // The previous button sits just left of the filmstrip, in the last header slot. When
            // it is hidden, this spot overlaps the header buttons.
            _previousButton.ClientBounds = new TelvarenRectangleF(
                new TelvarenVector2F(_thumbnailHeader - buttonWidth + ClientBounds.X, globalTop + ClientBounds.Y),
                _previousButton.ClientBounds.Size);
            _nextButton.ClientBounds = new TelvarenRectangleF(
                new TelvarenVector2F(_thumbnailHeader + _filmstrip.ClientBounds.SizeX + ClientBounds.X, globalTop + ClientBounds.Y),
                _nextButton.ClientBounds.Size);

            // Update background state to match this for chrome.
            _filmstrip.Background = Background;
            _filmstrip.BackgroundImage = BackgroundImage;
            _summaryBar.Background = Background;
            _summaryBar.BackgroundImage = BackgroundImage;
        }

        /// <summary>
        /// Determines the number of header buttons that should be visible based
        /// on the current width.
        /// </summary>
        /// <param name="thumbailCount">The number of result images.</param>
        /// <returns>The number of buttons to display in the header.</returns>
        private int VisibleButtonCountInHeader(int thumbailCount)
        {
            // Each width threshold is lowered by one button width (50) for every result short of
            // 3. With an empty queue the thresholds fall by 150: 30, 130 and 230 instead of 180,
            // 280 and 380.
            int noButtonWidthRestriction = _noButtonWidthRestriction - Math.Max(0, 3 - thumbailCount) * _buttonWidth;
            // Below either of the first two thresholds no header buttons are shown. Between the
            // freeze and save/clear thresholds only the double-width freeze button fits, which
            // counts as 2.
            if (ClientBounds.SizeX < noButtonWidthRestriction)
                return 0;

            int freezeButtonWidthRestriction =
                _freezeButtonWidthRestriction - Math.Max(0, 3 - thumbailCount) * _buttonWidth;
            if (ClientBounds.SizeX < freezeButtonWidthRestriction)
                return 0;

            int saveClearButtonWidthRestriction =
                _saveClearButtonWidthRestriction - Math.Max(0, 3 - thumbailCount) * _buttonWidth;
            if (ClientBounds.SizeX < saveClearButtonWidthRestriction)
                return 2;

            // Temporary uneregonixed filmstrip functionality.
            if (!this.SaveImagesVisible)
                return 3;

            return 4;
        }

        /// <summary>
        /// Handles changing of the results displayed in the filmstrip.
        /// </summary>
        /// <param name="sender">The filmstrip.</param>
        /// <param name="e">Empty.</param>
        private void _filmstrip_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Filmstrip AP-REG 645.36 View Results
            if (_filmstrip.SelectedIndex != -1
                && _filmstrip.SelectedIndex != _rq.ResultsIndex)
            {
                try
                {
                    int localIndex = _filmstrip.SelectedIndex;
                    // Selecting a thumbnail while live freezes the queue at that entry in one
                    // step. When already frozen, it just moves the results index.
                    if (!_rq.IsFrozen)
                    {
                        _rq.FreezeQueue(localIndex);
                    }
                    else
                    {
                        SafeSetResultsIndex(localIndex);
                    }
                }
                catch (Exception exception)
                {
                    TelvarenApplication.LogCriticalException("SelecctedIndexChanged", exception);
                }
            }
        }

        /// <summary>
        /// Sets the filmstrip's SelectedIndex to the specified index value
        /// if the results queue is frozen; otherwise the SelectedIndex
        /// is set to -1 (meaning nothing selected).
        /// </summary>
        /// <param name="index">
        /// The index of item that was hovered over or -1.
        /// </param>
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
        /// Toggles the filmstrip's controls between their normal drawing status
        /// and a lightening to indicate there is some process frozen.
        /// </summary>
        /// <param name="sender">The timer ticking the interval.</param>
        /// <param name="e">Empty.</param>
        private void frozenAnimationTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (_rq != null && _rq.IsFrozen)
                {
                    // Flipping the phase halves the effective animation rate, so only every second
                    // tick advances the counter and repaints the glow.
                    _frozenAnimationPhase = !_frozenAnimationPhase;
                    if (_frozenAnimationPhase)
                    {
                        // One animation period is one second of ticks; the work below runs only on
                        // every other tick, so with the 100 ms interval set in the constructor
                        // there are 10 counts per period and a full fade up and back takes 20
                        // counted ticks (about 4 seconds). The interval must stay at or below 1000
                        // ms, otherwise the count becomes 0 and the divisions below fail.
                        int _countsPerPeriod = 1000 / frozenAnimationTimer.Interval;
                        _frozenAnimationCounter =
                            (_frozenAnimationCounter + 1) % (2 * _countsPerPeriod);
                        // Triangle wave: the amount climbs 0..countsPerPeriod-1 and then falls
                        // back from countsPerPeriod to 1, so the glow fades toward yellow and back
                        // without a jump. With 10 counts per period, counter 13 gives amount 7.
                        int animationAmount = _frozenAnimationCounter < _countsPerPeriod
                        ? _frozenAnimationCounter : 2 * _countsPerPeriod - _frozenAnimationCounter;

                        Color startColor = (Color)_freezeButton.Background;
                        // Each channel is a rounded weighted mix of yellow and the button
                        // background; adding half the divisor before the integer division rounds
                        // to nearest. With amount 0 the color equals the background, with amount
                        // equal to countsPerPeriod it is pure yellow, so every channel stays
                        // within 0..255.
                        Color animationColor = Color.FromArgb(
                            (Color.Yellow.R * animationAmount +
                             startColor.R * (_countsPerPeriod - animationAmount) +
                             _countsPerPeriod / 2) / _countsPerPeriod,
                            (Color.Yellow.G * animationAmount +
                             startColor.G * (_countsPerPeriod - animationAmount) +
                             _countsPerPeriod / 2) / _countsPerPeriod,
                            (Color.Yellow.B * animationAmount +
                             startColor.B * (_countsPerPeriod - animationAmount) +
                             _countsPerPeriod / 2) / _countsPerPeriod);

                        // A new decoration object is assigned instead of changing the existing
                        // one, so the button sees a property change and repaints.
                        TelvarenDecoration decoration = new TelvarenDecoration();
                        decoration.GlowColor = animationColor;
                        decoration.GlowSize = 12;
                        _freezeButton.TextDecoration = decoration;
                    }
                }
            }
            catch (Exception exception)
            {
                TelvarenApplication.LogCriticalException("frozenAnimationTimer_Tick", exception);
            }
        }
        #endregion Private Methods

        #region Drawing and App Support State - Controls, Images, etc.

        private System.ComponentModel.IContainer components;

        #region Support for frozenAnimationTimer

        private int _frozenAnimationCounter;
        private bool _frozenAnimationPhase;

        #endregion Support for frozenAnimationTimer

        #endregion Drawing and App Support State - Controls, Images, etc.
    }
}
