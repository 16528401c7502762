using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Diagnostics;

namespace Cognex.Telvaren.Controls {
	/// <summary>
	/// Filmstrip allows the user to navigate through stored results
	/// and select a frozen filmstrip item to present on an associated
	/// display.  A filmstrip is associated with a TelvarenResultsQueueService.
	/// </summary>
	/// <remarks>
	/// The layout of the Filmstrip is:[Freeze][Clear][Save][Previous][Filmstrip][Next], with the Summary bar above the Filmstrip.
	/// FreezeButton shows Freeze when the results queue is unfrozen and Continue when frozen. 
	/// Controls stay in a fixed position. When a large filmstrip is displayed the 
	/// Previous and Next buttons display on either side, and the summary bar
	/// is shown above the filmstrip.
	/// </remarks>
	public partial class TelvarenFilmstrip: TelvarenControl, Cognex.Telvaren.UserInterface.ITelvarenFilmstripGuiService {

		public TelvarenFilmstrip() {
			InitializeComponent();
			_filmstrip.RequestThumbnailImages = new TelvarenFilmstripControl.RequestThumbnailImagesDelegate(RequestThumbnailImages);
			LayoutControl();

			// These fixed 50-pixel sizes overwrite the scaled sizes that LayoutControl just set.
			// They stay in effect until the next LayoutControl call, such as on resize or when
			// HideButtons changes.
			_freezeButton.Width = _buttonWidth * 2;
			_freezeButton.Height = _buttonHeight;

			_clearButton.Width = _buttonWidth;
			_clearButton.Height = _buttonHeight;

			_saveButton.Width = _buttonWidth;
			_saveButton.Height = _buttonHeight;

			_previousButton.Width = _buttonWidth;
			_previousButton.Height = _buttonHeight;

			_nextButton.Width = _buttonWidth;
			_nextButton.Height = _buttonHeight;

			// Filmstrip Button Images
			System.Reflection.Assembly thisAssembly = System.Reflection.Assembly.GetExecutingAssembly();
			// The button bitmaps are static and loaded once from embedded resources. Every
			// filmstrip instance then shares the same Bitmap objects.
			if (__buttonBmps == null) {
				__buttonBmps = new Bitmap[4];
                __buttonBmps[0] = new Bitmap(thisAssembly.GetManifestResourceStream("Cognex.Telvaren.Controls.RQReverse.bmp"));
                __buttonBmps[1] = new Bitmap(thisAssembly.GetManifestResourceStream("Cognex.Telvaren.Controls.RQForward.bmp"));
                __buttonBmps[2] = new Bitmap(thisAssembly.GetManifestResourceStream("Cognex.Telvaren.Controls.RQDelete.bmp"));
                __buttonBmps[3] = new Bitmap(thisAssembly.GetManifestResourceStream("Cognex.Telvaren.Controls.RQSave.bmp"));
			}
			_previousButton.ImageAlign = TelvarenAlignment.TopLeft;
			_previousButton.Image = __buttonBmps[0];
			_nextButton.ImageAlign = TelvarenAlignment.TopLeft;
			_nextButton.Image = __buttonBmps[1];
			_clearButton.ImageAlign = TelvarenAlignment.TopLeft;
			_clearButton.Image = __buttonBmps[2];
			_saveButton.ImageAlign = TelvarenAlignment.TopLeft;
			_saveButton.Image = __buttonBmps[3];
			// This 50 ms interval replaces the designer's 500 ms. frozenAnimationTimer_Tick
			// derives its step count from it: 1000 / 50 = 20 steps.
			frozenAnimationTimer.Interval = 50;
		}

		public int ThumbnailsDisplayed {
			get { return _filmstrip.ThumbnailsDisplayed; }
		}
		public int MaxThumbnailsDisplayed {
			get { return _filmstrip.MaxThumbnailsDisplayed; }
		}
		public int FirstThumbnailIndex {
			get { return _filmstrip.FirstThumbnailIndex; }
		}

		/// <summary>
		/// With no results queue attached, the control reports itself as not frozen.
		/// </summary>
		public bool IsFrozen {
			get {
				if (_rq == null) {
					return false;
				}
				return _rq.IsFrozen;
			}
		}

		/// <summary>
		/// CameraIndex item in results queue that this filmstrip is for.
		/// </summary>
		public int CameraIndex {
			get { return _cameraIndex; }
			set {
				// Setting the same camera index again does nothing. A real change re-requests the
				// thumbnails and repaints.
				if (_cameraIndex != value) {
					_cameraIndex = value;
					RequestThumbnailImages();
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Hide the buttons, "Freeze", "Clear", "Save", "Previous" and "Next".
		/// </summary>
		public bool HideButtons {
			get { return _hideButtons; }
			// LayoutControl runs before UpdateButtons. Hiding clears visibility in layout, and
			// UpdateButtons then forces freeze, clear and save disabled and stops the Continue
			// animation.
			set {
				if (_hideButtons != value) {
					_hideButtons = value;
					LayoutControl();
					UpdateButtons();
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Show empty placeholders before the first image arrives on the queue.
		/// </summary>
		public bool ShowEmptyFilmstrip {
			get { return _filmstrip.ShowEmptyFilmstrip; }
			set { _filmstrip.ShowEmptyFilmstrip = value; }
		}

		public bool ShowThumbnailImages {
			get {
				if (_filmstrip == null) {
					return false;
				}
				return _filmstrip.ShowThumbnailImages;
			}
			set {
				if (_filmstrip != null) {
					_filmstrip.ShowThumbnailImages = value;
				}
			}
		}

		public float ThumbnailScale {
			get { return _filmstrip.ThumbnailScale; }
			set { _filmstrip.ThumbnailScale = value; }
		}

		[Category("Appearance"), Description("The style used to render the status of each item in the queue.")]
		public TelvarenStatusLevelStyle StatusLevelStyle {
			get { return _filmstrip.StatusLevelStyle; }
			set { _filmstrip.StatusLevelStyle = value; }
		}

		/// <summary>
		/// The results queue associated with this filmstrip.
		/// </summary>
		[Browsable(false)]
		public ITelvarenResultsQueueService ResultsQueue {
			get { return _rq; }
			set {
				// The shading and scroll position are reset before the old queue is unhooked. A
				// new queue therefore always starts at its first thumbnail.
				if (_rq != value) {
					_rqStatus = null;
					_filmstrip.ShadeIndex = 0;
					_filmstrip.FirstThumbnailIndex = 0;
					if (_rq != null) {
						_rq.SavingChanged -= new EventHandler(rq_SavingChanged);
						_rq.StatusChanged -= new EventHandler(rq_StatusChanged);
						_rq.FrozenChanging -= new EventHandler(rq_FrozenChanging);
						_rq.FrozenChanged -= new EventHandler(rq_FrozenChanged);
						_rq.PausedChanged -= new EventHandler(rq_PausedChanged);
						_rq.ResultsIndexChanged -= new EventHandler(rq_ResultsIndexChanged);
					}
					if (value != null) {
						_rq = value;
						// Clear is offered only when the queue also implements the edit service.
						// IsClearEnabled checks this flag.
						_supportsEdit = (_rq as ITelvarenResultsQueueEditService) != null;
						_rq.SavingChanged += new EventHandler(rq_SavingChanged);
						_rq.StatusChanged += new EventHandler(rq_StatusChanged);
						_rq.FrozenChanging += new EventHandler(rq_FrozenChanging);
						_rq.FrozenChanged += new EventHandler(rq_FrozenChanged);
						_rq.PausedChanged += new EventHandler(rq_PausedChanged);
						_rq.ResultsIndexChanged += new EventHandler(rq_ResultsIndexChanged);
						// _rqStatus is filled here, before UpdateButtons reads _rqStatus.Length.
						// While a queue is attached, the button checks rely on _rqStatus being
						// non-null.
						UpdateRqStatus(false);
						UpdateButtons();
						UpdateSaving();
					}
					else {
						_rq = null;
						_rqStatus = null;
						_supportsEdit = false;
						UpdateRqStatus(false);
						DisableButtons();
					}
				}
			}
		}

		private void rq_SavingChanged(object sender, EventArgs e) {
			try {
				UpdateSaving();
			}
			catch (Exception ex) {
				TelvarenApplication.LogCriticalException("SavingChanged", ex);
			}
		}

		private void UpdateSaving() {
			if (_rq != null) {
				EnableDisablePreviousNext();
				_clearButton.Enabled = IsClearEnabled();
				_saveButton.Enabled = IsSaveEnabled();
				Invalidate();
			}
		}

		/// <summary>
		/// Color associated with PASS entries in summary bar.
		/// </summary>
		[Category("Appearance"), Description("The color associated with PASS entries in the summary bar.")]
		public Color PassColor {
			get { return _filmstrip.PassColor; }
			set { _filmstrip.PassColor = value; }
		}

		/// <summary>
		/// Color associated with REJECT entries in summary bar.
		/// </summary>
		[Category("Appearance"), Description("The color associated with REJECT entries in the summary bar.")]
		public Color RejectColor {
			get { return _filmstrip.RejectColor; }
			set { _filmstrip.RejectColor = value; }
		}

		/// <summary>
		/// Color associated with WARNING entries in summary bar.
		/// </summary>
		[Category("Appearance"), Description("The color associated with WARN entries in the summary bar.")]
		public Color WarnColor {
			get { return _filmstrip.WarnColor; }
			set { _filmstrip.WarnColor = value; }
		}

		/// <summary>
		/// Color associated with no status in summary bar.
		/// </summary>
		[Category("Appearance"), Description("The color associated with TelvarenStatusLevel.None entries in the summary bar.")]
		public Color NoStatusColor {
			get { return _filmstrip.NoStatusColor; }
			set { _filmstrip.NoStatusColor = value; }
		}

		/// <summary>
		/// Image painted in the background of the buttons.
		/// </summary>
		[Category("Appearance"), Description("The background image associated with each button on the control.")]
		public System.Drawing.Image ButtonBackgroundImage {
			// The getter reports only the previous button's image, and the setter applies the
			// image to every button.
			get { return _previousButton.BackgroundImage; }
			set {
				_freezeButton.BackgroundImage = value;
				_previousButton.BackgroundImage = value;
				_nextButton.BackgroundImage = value;
				_clearButton.BackgroundImage = value;
				_saveButton.BackgroundImage = value;
			}
		}

		/// <summary>
		/// Whether the button to save images is visible.
		/// </summary>
		public bool SaveImagesVisible {
			get { return _saveButtonVisible; }
			set {
				// While buttons are hidden, the save button cannot be made visible.
				if (_hideButtons) {
					value = false;
				}
				if (value != _saveButtonVisible) {
					_saveButtonVisible = value;
					_saveButton.Visible = value;
					_saveButton.Enabled = IsSaveEnabled();
					LayoutControl();
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Whether the save button is enabled.  Not meant to be used for show/hide save button.
		/// </summary>
		public bool SaveImagesEnabled {
			get { return _saveButtonEnabled; }
			set {
				// This only changes whether save is enabled. IsSaveEnabled still also requires an
				// attached queue, at least one result, a frozen queue and no save running.
				if (_saveButtonEnabled != value) {
					_saveButtonEnabled = value;
					_saveButton.Enabled = IsSaveEnabled();
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Get the brush that is associated with the nth slot where 0 is the leftmost slot.
		/// Used to colocate the foreground graphics on the display with the slots.
		/// </summary>
		/// <param name="slotIndex">Index from 0 to MaxThumbnailsDisplayed - 1.</param>
		/// <returns>The brush that should be used when drawing graphics for the nth slot.</returns>
		public ITelvarenBrush GetBrushAtSlot(int slotIndex) {
			return _filmstrip.GetBrushAtSlot(slotIndex);
		}

		/// <summary>
		/// Set the current results to the given index.
		/// </summary>
		public void DoShowSelectedResultsAction(int resultsIndex) {
			// Negative indices are ignored rather than passed to the queue.
			if (_rq != null && resultsIndex >= 0) {
				SafeSetResultsIndex(resultsIndex);
			}
		}

		/// <summary>
		/// Set the current results to the previous entry.
		/// </summary>
		public void DoShowPreviousResultsAction() {
			try {
				if (_rq != null) {
					// At index 0 or below there is nothing earlier to show.
					if (_rq.ResultsIndex > 0) {
						// Slide the filmstrip to include the current entry
						// and all the previous entries as long as we do not
						// scroll below zero.
						int entriesToSlide = Math.Max(1, _filmstrip.MaxThumbnailsDisplayed - 1);
						int newIndex = Math.Max(0, _rq.ResultsIndex - entriesToSlide);
						_filmstrip.FirstThumbnailIndex = Math.Max(0, _filmstrip.FirstThumbnailIndex - entriesToSlide);
						SafeSetResultsIndex(newIndex);
					}
				}
			}
			catch (Exception ex) {
				TelvarenApplication.LogCriticalException("DoShowPreviousResultsAction", ex);
			}
		}

		/// <summary>
		/// Set the current results to the next entry.
		/// </summary>
		public void DoShowNextResultsAction() {
			try {
				if (_rq != null) {
					// An index of -1 means no current entry. The method returns before _rqStatus
					// is read.
					if (_rq.ResultsIndex == -1) {
						return;
					}
					if (_rq.ResultsIndex < _rqStatus.Length - 1) {
						// Slide the filmstrip to include the current entry
						// and all the next entries as long as we do not
						// slide past the end.
						int entriesToSlide = Math.Max(1, _filmstrip.ThumbnailsDisplayed - 1);
						int newIndex = Math.Min(_rqStatus.Length - 1, _rq.ResultsIndex + entriesToSlide);
						_filmstrip.FirstThumbnailIndex = Math.Min(_rqStatus.Length - _filmstrip.ThumbnailsDisplayed, _filmstrip.FirstThumbnailIndex + entriesToSlide);
						SafeSetResultsIndex(newIndex);
					}
				}
			}
			catch (Exception ex) {
				TelvarenApplication.LogCriticalException("DoShowNextResultsAction", ex);
			}
		}

		/// <summary>
		/// Toggle between the frozen and unfrozen states of the results queue.
		/// </summary>
		public void DoToggleFreezeAction() {
			try {
				if (_rq != null) {
					try {
						// A failure to freeze or unfreeze is traced rather than logged as
						// critical. The button state then follows the queue's FrozenChanged event.
						if (_rq.IsFrozen) {
							_rq.UnfreezeQueue();
						}
						else {
							_rq.FreezeQueue();
						}
					}
					catch (Exception se) {
						TelvarenTrace.TraceError("Exception setting Frozen: " + se.Message);
					}
				}
			}
			catch (Exception ex) {
				TelvarenApplication.LogCriticalException("DoToggleFreezeAction", ex);
			}
		}

		/// <summary>
		/// Clear the filmstrip, clears the results queue.
		/// </summary>
		public void DoClearFilmstripAction() {
			try {
				ITelvarenResultsQueueEditService rqEdit = _rq as ITelvarenResultsQueueEditService;

				if (rqEdit != null) {

					// The confirmation is asynchronous, and the queue is cleared only inside the
					// callback on Yes. Unfreezing afterwards returns the emptied queue to live
					// mode.
					TelvarenMessageBox.Show(Parent, Strings.ClearTheFilmstrip, Strings.AreYouSure, MessageBoxButtons.YesNo, delegate(TelvarenDialogResult result) {

						if (result == TelvarenDialogResult.Yes) {
							try {
								rqEdit.ClearQueue();
								_rq.UnfreezeQueue();
							}
							catch (Exception ex) {
								TelvarenTrace.TraceError("Exception in clearButton_Click: " + ex.Message);
							}
						}
					});
				}
			}
			catch (Exception ex) {
				TelvarenApplication.LogCriticalException("DoClearFilmstripAction", ex);
			}
		}

		/// <summary>
		/// Saves the current filmstrip action, attempts to freeze if capturing, and fires an event.
		/// </summary>
		public void DoSaveAction() {
			try {
				if (_rq != null) {
					// Attempt to freeze if capturing
					if (_rq.IsPaused) {
						try {
							_rq.FreezeQueue();
						}
						catch (Exception) {
						}
					}
					if (SaveImagesClicked != null) {
						SaveImagesClicked(this, EventArgs.Empty);
					}
				}
			}
			catch (Exception ex) {
				TelvarenApplication.LogCriticalException("DoSaveAction", ex);
			}
		}

		#region Event Handlers
		// This event is raised when the user clicks on the save button.
		public event EventHandler SaveImagesClicked;
		public event EventHandler FrozenChanged;
		public event EventHandler FrozenChanging;
		#endregion Event Handlers

		#region Draw
		protected override void OnPaint(ITelvarenSurface surface) {
			PaintControlBackground(_filmstripTelvarenRectangle, new TelvarenVector2F(0, 0), surface);
			base.OnPaint(surface);
		}

		protected override void OnPaintBackground(ITelvarenSurface surface) {
			// Only the strips around the filmstrip are painted here: the button area on the left,
			// the next-button area on the right and the summary bar row.
			if (_thumbnailHeader > 0) {
				base.PaintControlBackground(new TelvarenRectangleF(0, 0, _thumbnailHeader, Height), new TelvarenVector2F(0, 0), surface);
			}
			if (_thumbnailTrailer > 0) {
				base.PaintControlBackground(new TelvarenRectangleF(Width - _thumbnailTrailer, 0, _thumbnailTrailer, Height), new TelvarenVector2F(0, 0), surface);
			}
			if (_summaryBar.Visible) {
				base.PaintControlBackground(new TelvarenRectangleF(0, 0, Width, _summaryBar.Height), new TelvarenVector2F(0, 0), surface);
			}
		}
		#endregion Draw

		#region Build thumbnails
		protected override void InternalMouseDown(MouseEventArgs e) {
			_lastMouseButton = e.Button;
			_lastMouseDownLocation = new Point(e.X, e.Y);

			base.InternalMouseDown(e);
		}

		protected override void OnResize(EventArgs e) {
			base.OnResize(e);
			LayoutControl();
			UpdateButtons();
			RequestThumbnailImages();
		}

		private void RequestThumbnailImages() {
			_thumbnailImages = null;

			if (ShowThumbnailImages && _rq != null) {
				try {
					ITelvarenMultiResultsQueueService mmrq = _rq as ITelvarenMultiResultsQueueService;
					if( mmrq != null ) {
						// The multi-results queue is asked for the camera given by CameraIndex.
						// Both branches request 48 x 36 thumbnails for exactly the visible range.
						_thumbnailImages = mmrq.GetThumbnailImages( _filmstrip.FirstThumbnailIndex, 
							_filmstrip.ThumbnailsDisplayed, _cameraIndex, 
							new TelvarenVector2F( 48f, 36f ) );
					}
					else {
						_thumbnailImages = _rq.GetThumbnailImages( _filmstrip.FirstThumbnailIndex, 
							_filmstrip.ThumbnailsDisplayed, 
							new TelvarenVector2F( 48f, 36f ) );
					}
				}
				catch (Exception ex) {
					// A failed fetch leaves the filmstrip with no images rather than stale ones.
					_thumbnailImages = null;
					TelvarenTrace.TraceError("GetThumbnailImages: " + ex.Message);
				}
			}
			// This always runs, so a null result also clears the filmstrip's previous images.
			if (_filmstrip != null) {
				_filmstrip.ThumbnailImages = _thumbnailImages;
			}
		}
		#endregion Build thumbnails

		#region Button events

		private void previousButton_Click( Object sender, EventArgs e ) {
			DoShowPreviousResultsAction();
		}

		private void nextButton_Click( Object sender, EventArgs e ) {
			DoShowNextResultsAction();
		}

		/// <summary>
		/// Don't throw an exception when the ResultQueue isn't frozen.
		/// </summary>
		private void SafeSetResultsIndex(int value) {
			try {
				_rq.ResultsIndex = value;
			}
			catch (Exception ex) {
				TelvarenTrace.TraceError("Exception setting ResultsIndex: " + ex.Message);
			}
			finally {
				_filmstrip.SelectedIndex = _rq.ResultsIndex;
			}
		}

		private void freezeButton_Click( Object sender, EventArgs e ) {
			DoToggleFreezeAction();
		}

		private void clearButton_Click( Object sender, EventArgs e ) {
			DoClearFilmstripAction();
		}

		private void saveButton_Click( Object sender, EventArgs e ) {
			DoSaveAction();
		}
		#endregion Button events

		#region State mutators
		private void InvalidateFilmstrip() {
			_filmstrip.Invalidate();
			_summaryBar.Invalidate();
		}

		private void UpdateButtons() {
			EnableDisablePreviousNext();
			if (_hideButtons) {
				_freezeButton.Enabled = false;
				_clearButton.Enabled = false;
				_saveButton.Enabled = false;

				frozenAnimationTimer.Enabled = false;
			} else {
				// Freeze needs at least one result and no save running. SaveStarting and SaveEnded
				// also set this button directly.
				_freezeButton.Enabled = (_rq != null && _rqStatus.Length > 0 && !_saveInProgress);
				_clearButton.Enabled = IsClearEnabled();
				_saveButton.Enabled = IsSaveEnabled();
				// The counter restarts so each freeze starts the Continue glow from the button
				// colour.
				if (_rq != null && _rq.IsFrozen) {
					_frozenAnimationCounter = 0;
					frozenAnimationTimer.Enabled = true;
					_freezeButton.TextDecoration.GlowColor = BackColor;
					_freezeButton.Text = Strings.Continue;
				} else {
					frozenAnimationTimer.Enabled = false;
					_freezeButton.TextDecoration.GlowColor = Color.FromArgb(144, 169, 238);
					_freezeButton.Text = Strings.Freeze;
				}
			}
		}

		private bool IsClearEnabled() {
			return _supportsEdit &&
				_rq != null &&
				_rqStatus.Length > 0 &&
				!_rq.IsSaving;
		}

		private bool IsSaveEnabled() {
			return _rq != null &&
				_rqStatus.Length > 0 &&
				_rq.IsFrozen &&
				_saveButtonEnabled &&
				!_rq.IsSaving;
		}

		private void EnableDisablePreviousNext() {
			if (_rq != null && _rq.IsFrozen && !_hideButtons) {
				if (_rq.ResultsIndex <= 0) {
					_previousButton.Enabled = false;
				} else {
					_previousButton.Enabled = !_rq.IsSaving;
				}
				if (_rq.ResultsIndex >= _rqStatus.Length - 1) {
					_nextButton.Enabled = false;
				} else {
					_nextButton.Enabled = !_rq.IsSaving;
				}
			} else {
				_previousButton.Enabled = false;
				_nextButton.Enabled = false;
			}
		}

		private void DisableButtons() {
			_previousButton.Enabled = false;
			_freezeButton.Enabled = false;
			_nextButton.Enabled = false;
			_clearButton.Enabled = false;
			_saveButton.Enabled = false;
		}

		private void rq_StatusChanged(object sender, EventArgs e) {
			try {
				// Should have called Invalidate
				// but InvalidateFilmstrip is called when
				// the status is updated.
				RequestThumbnailImages();
				UpdateRqStatus(true);
			}
			catch (Exception ex) {
				TelvarenApplication.LogCriticalException("StatusChanged", ex);
			}
		}

		private void UpdateRqStatus(bool updateShading) {
			if (_rq == null) {
				_rqStatus = null;
				_filmstrip.ResultsStatus = null;
				LayoutControl();
			} else {
				ITelvarenTaskResult[] newStatus = _rq.GetStatus();
				// When the queue length is unchanged but the oldest sequence number differs, the
				// queue has rolled by one or more entries. The shade index then advances, cycling
				// through 0 to 11.
				if (updateShading && _rqStatus != null && _rqStatus.Length == newStatus.Length && _rqStatus.Length >= 1) {
					if (_rqStatus[0].SequenceNumber != newStatus[0].SequenceNumber) {
						_filmstrip.ShadeIndex = (_filmstrip.ShadeIndex + 1);
						if (_filmstrip.ShadeIndex > 11) {
							_filmstrip.ShadeIndex = 0;
						}
					}
				}
				_rqStatus = newStatus;

				_filmstrip.ResultsStatus = _rqStatus;
				// When the current index lies beyond the new status length, previous and next are
				// re-evaluated.
				if (_rq.ResultsIndex >= _rqStatus.Length) {
					EnableDisablePreviousNext();
				}
				LayoutControl();
				// This is true when the freeze button's enabled state disagrees with whether any
				// results exist, for example on the first result or after a clear. Only then are
				// the buttons refreshed.
				if (_freezeButton.Enabled ^ _rqStatus.Length > 0) {
					UpdateButtons();
				}
			}
			InvalidateFilmstrip();
		}

		private void rq_FrozenChanging(object sender, EventArgs e) {
			if (FrozenChanging != null) {
				FrozenChanging(this, EventArgs.Empty);
			}
		}

		private void rq_FrozenChanged(object sender, EventArgs e) {
			try {
				_filmstrip.SelectedIndex = _rq.ResultsIndex;
				UpdateButtons();
			}
			catch (Exception ex) {
				TelvarenApplication.LogCriticalException("FrozenChanged", ex);
			}
			// Listeners are notified even if refreshing the buttons failed.
			if (FrozenChanged != null) {
				FrozenChanged(this, EventArgs.Empty);
			}
		}

		private void rq_PausedChanged(object sender, EventArgs e) {
			try {
				UpdateButtons();
			}
			catch (Exception ex) {
				TelvarenApplication.LogCriticalException("PausedChanged", ex);
			}
		}

		private void rq_ResultsIndexChanged(object sender, EventArgs e) {
			try {
				_filmstrip.SelectedIndex = _rq.ResultsIndex;
				UpdateButtons();
			}
			catch (Exception ex) {
				TelvarenApplication.LogCriticalException("ResultsIndexChanged", ex);
			}
		}
		#endregion State mutators

		#region Layout control
		// Layout the control from left to right: the Freeze button,
		// the Clear button, the Save button, a spacer and then the
		// Filmstrip. If we have a large filmstrip with summary view
		// then the Previous/Next buttons are shown immediately to the
		// left and to the right of the Filmstrip.
		// When the summary bar is shown the thumbnails filmstrip control
		// uses less real estate to display the thumbnails.
		private void LayoutControl() {
			int filmstripWidth;         // width of the filmstrip control, aka thumbnailWindow
			int buttonHeight;
			int buttonWidth;            // width of a button
			int filmstripGapWidth;      // gap between the buttons and the filmstrip
			int summaryBarHeight;       // height of summary bar above filmstrip

			// All sizes scale with ThumbnailScale. At scale 1 a thumbnail slot is 50 pixels and
			// the gap before the strip is 14.
			buttonWidth = (int)(_buttonWidth * ThumbnailScale);
			buttonHeight = (int)(_buttonHeight * ThumbnailScale);
			int thumbnailWidth = (int)(ThumbnailScale * 50);
			filmstripGapWidth = (int)(14 * ThumbnailScale);
			summaryBarHeight = _summaryBar.Height;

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

			if (_hideButtons) {
				summaryBarHeight = 0;
				_thumbnailHeader = 0;
				_thumbnailTrailer = 0;
				// With buttons hidden the whole width goes to thumbnails, at least 1 pixel before
				// rounding. It is rounded down to whole 50-pixel slots at scale 1, which can round
				// it to 0.
				filmstripWidth = Math.Max(1, this.Width - _thumbnailHeader - _thumbnailTrailer);
				filmstripWidth = filmstripWidth / thumbnailWidth * thumbnailWidth;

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
				_summaryBar.Visible = false;

				_filmstrip.Width = filmstripWidth;

			} else {
				// Size the buttons and filmstrip appropriately.
				_freezeButton.Visible = true;
				_clearButton.Visible = true;
				_saveButton.Visible = _saveButtonVisible;

				// The header holds freeze (two widths) plus clear and optionally save. Example at
				// scale 1 with save shown: 4 * 50 + 14 = 214, so a 474-wide control leaves 260,
				// rounded to 250, which is 5 thumbnails.
				_thumbnailHeader = (SaveImagesVisible ? 4 : 3) * buttonWidth + filmstripGapWidth;
				_thumbnailTrailer = 0;
				filmstripWidth = Math.Max(1, this.Width - _thumbnailHeader - _thumbnailTrailer);

				// Now see if the summary bar is needed
				if (_filmstrip.NeedSummary(filmstripWidth)) {
					_previousButton.Visible = true;
					_nextButton.Visible = true;
					_summaryBar.Visible = true;

					_thumbnailHeader = (SaveImagesVisible ? 5 : 4) * buttonWidth + filmstripGapWidth;
					_thumbnailTrailer = buttonWidth;
					filmstripWidth = Math.Max(1, this.Width - _thumbnailHeader - _thumbnailTrailer);

					// Place the summary bar centered over the filmstrip
					_summaryBar.Width = filmstripWidth / 2;
					_summaryBar.Location = new Point(_thumbnailHeader + filmstripWidth / 4, 0);
				}
				else {
					_previousButton.Visible = false;
					_previousButton.Enabled = false;
					_nextButton.Visible = false;
					_nextButton.Enabled = false;
					_summaryBar.Visible = false;
				}
				// The width is rounded down to a whole number of thumbnail slots. Next is placed
				// right after this rounded width.
				filmstripWidth = filmstripWidth / thumbnailWidth * thumbnailWidth;

				// Adjust the filmstrip width so that we have a whole number of thumbnails
				_filmstrip.Width = filmstripWidth;
			}

			// Align everything to the thumbnail bar
			_filmstrip.Location = new Point(_thumbnailHeader, summaryBarHeight);
			_freezeButton.Location = new Point(0, summaryBarHeight);
			_clearButton.Location = new Point(1 * 2 * buttonWidth, summaryBarHeight);
			_saveButton.Location = new Point(1 * 3 * buttonWidth, summaryBarHeight);

			_previousButton.Location = new Point(_thumbnailHeader - buttonWidth, summaryBarHeight);
			_nextButton.Location = new Point(_thumbnailHeader + _filmstrip.Width, summaryBarHeight);

			// This is the area that OnPaint fills with the control background: from the strip's
			// left edge, one thumbnail plus the summary bar tall.
			_filmstripTelvarenRectangle = new TelvarenRectangleF(_thumbnailHeader, 0, Width, thumbnailWidth + _summaryBar.Height);

			_filmstrip.BackColor = this.BackColor;
			_filmstrip.BackgroundImage = this.BackgroundImage;
			_filmstrip.ForeColor = this.ForeColor;
			_summaryBar.BackColor = this.BackColor;
			_summaryBar.BackgroundImage = this.BackgroundImage;
		}
		#endregion Layout control

		private void _filmstrip_SelectedIndexChanged( object sender, EventArgs e ) {
			// -1 means no selection, and re-selecting the current index does nothing. Picking a
			// thumbnail while live freezes the queue at that entry. When already frozen, it only
			// moves the index.
			if ( _filmstrip.SelectedIndex != -1 && _filmstrip.SelectedIndex != _rq.ResultsIndex ) {
				try {
					int newIndex = _filmstrip.SelectedIndex;
					if ( !_rq.IsFrozen ) {
						_rq.FreezeQueue( newIndex );
					} else {
						SafeSetResultsIndex( newIndex );
					}
				}
				catch ( Exception ex ) {
					TelvarenApplication.LogCriticalException( "SelecctedIndexChanged", ex );
				}
			}
		}

		private void SetFilmstripIndex( int index ) {
			if ( _rq != null && _rq.IsFrozen ) {
				_filmstrip.SelectedIndex = index;
			} else {
				_filmstrip.SelectedIndex = -1;
			}
		}

		private void frozenAnimationTimer_Tick( object sender, EventArgs e ) {
			try {
				if ( _rq != null && _rq.IsFrozen && AcceptUserInput ) {
					_frozenAnimationPhase = !_frozenAnimationPhase;
					if ( _frozenAnimationPhase ) {
						// Animate the Continue text
						int steps = 1000 / frozenAnimationTimer.Interval;
						_frozenAnimationCounter = ( _frozenAnimationCounter + 1 ) % ( 2 * steps );
						int stepsTaken = _frozenAnimationCounter < steps ? 
							_frozenAnimationCounter : ( 2 * steps - _frozenAnimationCounter );
						Color continueTextColor;
						Color continueTextShadowColor = Color.Yellow;
						Color buttonColor = _freezeButton.BackColor;
						// This is a linear blend from the button colour to yellow, where adding
						// steps / 2 rounds to the nearest value. Example: at step 10 of 20, 255
						// and 140 give (2550 + 1400 + 10) / 20 = 198.
						continueTextColor = Color.FromArgb( 
							( ( continueTextShadowColor.R * stepsTaken ) + ( buttonColor.R * ( steps - stepsTaken ) ) + ( steps / 2 ) ) / steps,
							( ( continueTextShadowColor.G * stepsTaken ) + ( buttonColor.G * ( steps - stepsTaken ) ) + ( steps / 2 ) ) / steps,
							( ( continueTextShadowColor.B * stepsTaken ) + ( buttonColor.B * ( steps - stepsTaken ) ) + ( steps / 2 ) ) / steps ); 
						_freezeButton.TextDecoration.GlowColor = continueTextColor;
						_freezeButton.Invalidate();
					}
				}
			}
			catch ( Exception ex ) {
				TelvarenApplication.LogCriticalException( "frozenAnimationTimer_Tick", ex );
			}
		}

		/// <summary>
		/// The filmstrip and freeze button stay disabled until SaveEnded so the selected result
		/// cannot change mid-save.
		/// </summary>
		public void SaveStarting() {
			// Prevent any user interaction that could disrupt the save
			_saveInProgress = true;
			_filmstrip.Enabled = false;
			_freezeButton.Enabled = false;
		}

		public void SaveEnded() {
			_saveInProgress = false;
			_filmstrip.Enabled = true;
			// Freeze is re-enabled only when a queue with results is attached.
			_freezeButton.Enabled = ( _rq != null && _rqStatus.Length > 0 );
		}
	}
}
