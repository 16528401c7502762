/*
 * Hosts an auto-tune session for one OCR cell: it shows the inspected image with an overlay, lets
 * the user enter a segment string, and passes segmenting, training and reinspection to two
 * controllers. The constructor gives both controllers the same system object plus the first
 * controller's AutoTune and Reinspect members, then subscribes to load, results and
 * live-acquisition events. Browsing stored images goes through acquisition plug-in actions looked
 * up by name, and the stored-images group is hidden when InitImageIterator is not found. Turning
 * live acquisition on swaps in a live view and stops reacting to results; turning it off rebuilds
 * the aggregate image view. OnClosed removes the subscriptions, ends an active session and
 * disposes the views.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.InSight.Controls.OCV;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.PlugIn;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;

namespace Cognex.Telvaren.InSight.Controls.OCRMax.AutoTune
{
	/// <summary>
	/// Both controllers are constructed with this instance as their IAutoTuneView.
	/// </summary>
	internal class TelvarenOcrAutoTuneScreen : TelvarenScreen, IAutoTuneView
	{
		private readonly ITelvarenServiceProvider _services;
		private readonly SolmetorInSight _solmetorInSight;
		private readonly SolmetorCell _ocrMaxCell;
		private AutoTuneController _autoTuneController;
		private AutoTuneTrainController _autoTuneTrainController;
		private ITelvarenPlugInAction _initImageBrowserAction;
		private ITelvarenPlugInAction _moveToNextImageAction;
		private ITelvarenPlugInAction _moveToPreviousImageAction;
		private ITelvarenPlugInAction _sendCurrentImageAction;
		private ITelvarenPlugInAction _browseImagesAction;
		/// <summary>
		/// Overlay shown above the image; it reaches the screen only through the Graphics setter.
		/// </summary>
		private ITelvarenGraphic[] _graphics;
		/// <summary>
		/// Both views are replaced on every CreateImageView call, so older references to them stop
		/// being the displayed ones.
		/// </summary>
		private TelvarenGraphicsView _graphicsView;
		private TelvarenImageView _imageView;
		/// <summary>
		/// Non-null only while live acquisition is on; it is disposed when live acquisition turns
		/// off.
		/// </summary>
		private TelvarenView _liveView;
		/// <summary>
		/// Last results image that triggered a reinspect, compared against each new result image.
		/// </summary>
		private SolmetorImage _currentImage;
		private IContainer components;
		private TelvarenLabel telvarenLabel8;
		private TelvarenButton btnEditString;
		private TelvarenButton btnAutoSegment;
		private TelvarenViewControl telvarenViewControl;
		private TelvarenButton btnManualSegmentation;
		private TelvarenButton btnTrain;
		private TelvarenButton btnDone;
		private TelvarenMultiplexingControlPanel mcp_Controls;
		private TelvarenLabel txtSegmentString;
		internal TelvarenLabel lblString;
		private TelvarenGroupBox grpStoredImages;
		protected TelvarenButton btnPrev;
		protected TelvarenButton btnNext;
		private TelvarenButton btnBrowser;
		private TelvarenButton btnLive;
		private TelvarenButton btnDeleteRecords;
		internal TelvarenLabel lblStoredImages;
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ITelvarenServiceProvider Services
		{
			get
			{
				return _services;
			}
		}
		public TelvarenImageView ImageView
		{
			get
			{
				return _imageView;
			}
		}
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ITelvarenGraphic[] Graphics
		{
			get
			{
				return _graphics;
			}
			// Replaces the overlay content and repaints; it needs the _graphicsView that
			// CreateImageView creates.
			set
			{
				_graphics = value;
				_graphicsView.Content = _graphics;
				telvarenViewControl.Refresh();
			}
		}
		/// <summary>
		/// Current width and height of the view control, converted to floats.
		/// </summary>
		public TelvarenVector2F ViewControlSize
		{
			get
			{
				return new TelvarenVector2F((float)telvarenViewControl.Width, (float)telvarenViewControl.Height);
			}
		}
		/// <summary>
		/// Connection view that supplies the image view for the aggregate view; this screen
		/// disposes it on rebuild and on close.
		/// </summary>
		private TelvarenView ImageOnlyConnectionView { get; set; }
		public TelvarenOcrAutoTuneScreen(TelvarenInSightSystem inSight, SolmetorCell ocrMaxCell)
		{
			// Starts as an empty image rather than null, so the Equals check in
			// SolmetorInSightOnResultsChanged can run on the very first result.
			_currentImage = new SolmetorImage();
			_services = inSight;
			_ocrMaxCell = ocrMaxCell;
			// Only inSight is checked; a null ocrMaxCell fails later, when its Location is read.
			if (_services == null)
			{
				throw new ArgumentNullException("inSight");
			}
			InitializeComponent();
			base.QuickTransition = true;
			_autoTuneController = new AutoTuneController(this);
			_autoTuneTrainController = new AutoTuneTrainController(this);
			// The as-cast yields null when the provider has no SolmetorInSight, and the event
			// subscriptions below would then throw.
			_solmetorInSight = (Services.GetService(typeof(SolmetorInSight)) as SolmetorInSight);
			_solmetorInSight.LoadCompleted += SolmetorInSightOnLoadCompleted;
			_solmetorInSight.ResultsChanged += SolmetorInSightOnResultsChanged;
			_autoTuneController.InSight = _solmetorInSight;
			// The train controller receives the same system object, AutoTune object and Reinspect
			// delegate, so both controllers act on one session.
			_autoTuneTrainController.InSight = _autoTuneController.InSight;
			_autoTuneTrainController.Services = Services;
			_autoTuneTrainController.AutoTune = _autoTuneController.AutoTune;
			_autoTuneTrainController.Reinspect = _autoTuneController.Reinspect;
			// Every close of the result screen triggers a fresh reinspect.
			_autoTuneTrainController.ResultScreenClosed += delegate(object sender, EventArgs args)
			{
				_autoTuneTrainController.Reinspect();
			};
			// EditingCellLocation carries the cell's real location, which EditSegmentString reads;
			// CellLocation is set to (-1, -1).
			_autoTuneController.EditingCellLocation = ocrMaxCell.Location;
			_autoTuneController.CellLocation = new SolmetorCellLocation(-1, -1);
			// Initialize runs before the argument-updates handler is attached, so updates raised
			// inside it do not reach ScreenControllerProcessArgumentUpdatesEvent.
			_autoTuneController.Initialize(_ocrMaxCell.Expression);
			_autoTuneController.ProcessArgumentUpdatesEvent += ScreenControllerProcessArgumentUpdatesEvent;
			mcp_Controls.LockControlOrder(mcp_Controls.CreateMoreButton(btnEditString));
			mcp_Controls.MoreButton.ForeColor = Color.Gold;
			AdjustControlPositions();
			// The segment, manual-segmentation and train buttons start enabled only if the label
			// already holds text.
			DisableAutoTuneButtons();
			CreateImageView();
			ITelvarenLiveAcquisitionService liveAcquisitionService = (ITelvarenLiveAcquisitionService)_services.GetService(typeof(ITelvarenLiveAcquisitionService));
			if (liveAcquisitionService != null)
			{
				liveAcquisitionService.LiveAcquisitionChanged += liveAcquisitionService_LiveAcquisitionChanged;
			}
			// The actions must be looked up before this point, because the group's visibility and
			// InitImageViewer both test _initImageBrowserAction.
			SetupImageBrowserActions();
			grpStoredImages.Visible = (_initImageBrowserAction != null);
			InitImageViewer();
		}
		/// <summary>
		/// Runs zoom to fit, reinspect, zoom to the region of interest, rebuilds the view, then
		/// reinspects again.
		/// </summary>
		public void ZoomToTheRegionOfInterest()
		{
			_autoTuneTrainController.ZoomToFit(true);
			_autoTuneController.Reinspect();
			_autoTuneTrainController.ZoomToTheRegionOfInterest(false);
			CreateImageView();
			_autoTuneController.Reinspect();
		}
		private void SetupImageBrowserActions()
		{
			_initImageBrowserAction = FindPluginAction("InitImageIterator");
			_browseImagesAction = FindPluginAction("ImageBrowser");
			if (_browseImagesAction != null)
			{
				_browseImagesAction.ActionCompleted += ImageBrowsingCompleted;
			}
			_moveToPreviousImageAction = FindPluginAction("MoveToPreviousImage");
			_moveToNextImageAction = FindPluginAction("MoveToNextImage");
			_sendCurrentImageAction = FindPluginAction("SendCurrentImage");
		}
		/// <summary>
		/// If ExitSession throws, the screen stays open and the exception is only logged.
		/// </summary>
		private void btnDone_Click(object sender, EventArgs e)
		{
			try
			{
				_autoTuneController.ExitSession(true, true);
				Close(TelvarenDialogResult.OK);
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("btnDone_Click", ex);
			}
		}
		private void btnEditString_Click(object sender, EventArgs e)
		{
			try
			{
				EditSegmentString();
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("btnEditString_Click", ex);
			}
		}
		private void btnAutoSegment_Click(object sender, EventArgs e)
		{
			try
			{
				// An empty segment string makes this a no-op; the same check appears in the
				// manual-segmentation and train handlers.
				if (!string.IsNullOrEmpty(txtSegmentString.Text))
				{
					_autoTuneTrainController.AutoSegment(txtSegmentString.Text);
				}
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("btnAutoSegment_Click", ex);
			}
		}
		private void btnManualSegmentation_Click(object sender, EventArgs e)
		{
			try
			{
				if (!string.IsNullOrEmpty(txtSegmentString.Text))
				{
					_autoTuneTrainController.ManualSegment(txtSegmentString.Text);
				}
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("btnManualSegmentation_Click", ex);
			}
		}
		private void btnTrain_Click(object sender, EventArgs e)
		{
			try
			{
				if (!string.IsNullOrEmpty(txtSegmentString.Text))
				{
					_autoTuneTrainController.TrainCharacters(txtSegmentString.Text);
				}
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("btnTrain_Click", ex);
			}
		}
		private void btnBrowser_Click(object sender, EventArgs e)
		{
			try
			{
				if (_browseImagesAction != null)
				{
					_browseImagesAction.PerformAction();
				}
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("btnBrowser_Click", ex);
			}
		}
		private void btnPrev_Click(object sender, EventArgs e)
		{
			try
			{
				if (_moveToPreviousImageAction != null)
				{
					_moveToPreviousImageAction.PerformAction();
				}
				// Sends the current image to the sensor even when no move action exists.
				SendCurrentImageToSensor();
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("btnPrev_Click", ex);
			}
		}
		private void btnNext_Click(object sender, EventArgs e)
		{
			try
			{
				if (_moveToNextImageAction != null)
				{
					_moveToNextImageAction.PerformAction();
				}
				SendCurrentImageToSensor();
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("btnPrev_Click", ex);
			}
		}
		/// <summary>
		/// Flips the live state; the view swap and button states are applied in
		/// liveAcquisitionService_LiveAcquisitionChanged.
		/// </summary>
		private void btnLive_Click(object sender, EventArgs e)
		{
			try
			{
				ITelvarenLiveAcquisitionService liveAcquisitionService = (ITelvarenLiveAcquisitionService)_services.GetService(typeof(ITelvarenLiveAcquisitionService));
				if (liveAcquisitionService != null)
				{
					TelvarenCondition condition = (liveAcquisitionService.LiveAcquisition == TelvarenCondition.True) ? TelvarenCondition.False : TelvarenCondition.True;
					if (condition == TelvarenCondition.True)
					{
						// Zooming to the OCR region happens only when going live, and before
						// acquisition starts.
						_autoTuneTrainController.ZoomToTheOcrRegion();
					}
					liveAcquisitionService.LiveAcquisition = condition;
				}
				InitImageViewer();
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("btnPrev_Click", ex);
			}
		}
		private void btnDeleteRecords_Click(object sender, EventArgs e)
		{
			try
			{
				// Records are deleted only when the asynchronous answer is Yes.
				TelvarenMessageBox.Show(this, Strings.DeleteAllRecords, Strings.AreYouSure, MessageBoxButtons.YesNo, delegate(TelvarenDialogResult result)
				{
					if (result != TelvarenDialogResult.Yes)
					{
						return;
					}
					_autoTuneController.DeleteRecords();
				});
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("btnDeleteRecords_Click", ex);
			}
		}
		/// <summary>
		/// Returns the first acquisition plug-in action whose Name matches exactly, or null when
		/// there is no plug-in manager, no match, or an exception, which is logged.
		/// </summary>
		private ITelvarenPlugInAction FindPluginAction(string pluginActionName)
		{
			try
			{
				ITelvarenPlugInManager plugInManager = TelvarenApplication.GetPlugInManager();
				if (plugInManager == null)
				{
					return null;
				}
				foreach (ITelvarenPlugInAction action in plugInManager.GetPlugInActions(TelvarenPlugInUsage.Acquisition))
				{
					if (action.Name == pluginActionName)
					{
						return action;
					}
				}
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException(string.Format("Plugin Action: {0}", "ImageBrowser"), ex);
			}
			return null;
		}
		private void AdjustControlPositions()
		{
			if (mcp_Controls != null)
			{
				mcp_Controls.Arrange();
			}
		}
		/// <summary>
		/// Enables the three buttons when the segment string is non-empty and disables them
		/// otherwise.
		/// </summary>
		private void DisableAutoTuneButtons()
		{
			bool enable = !string.IsNullOrEmpty(txtSegmentString.Text);
			btnAutoSegment.Enabled = enable;
			btnManualSegmentation.Enabled = enable;
			btnTrain.Enabled = enable;
		}
		/// <summary>
		/// Opens the string editor seeded with the current text and, when it can be built, an image
		/// of the unwrapped inspection region.
		/// </summary>
		private void EditSegmentString()
		{
			string editString = txtSegmentString.Text;
			ITelvarenEditService editService = (ITelvarenEditService)((ITelvarenServiceProvider)base.ScreenContainer).GetService(typeof(ITelvarenEditService));
			TelvarenEditableStringWithImage editText = new TelvarenEditableStringWithImage(new TelvarenNamedItem("EditText", "EditText", string.Empty), editString, editString, Strings.OcvEnterFontText, -1, '\0', TelvarenCharacterFilter.AlphaNumericSpecial);
			// A temporary font bound to the editing cell supplies that image; any failure leaves
			// the editor without an image, and finally always detaches the font's InSight.
			OcrMaxFont font = new OcrMaxFont();
			try
			{
				font.InSight = _autoTuneController.InSight;
				font.CellLocation = _autoTuneController.EditingCellLocation;
				font.QueryResults(false);
				ITelvarenImage image = Cognex.Telvaren.InSight.Controls.OCV.TelvarenOcrMaxFontTrainController.CreateImageForUnwrappedInspectionRegion(font);
				if (image != null)
				{
					editText.Image = image;
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				font.InSight = null;
			}
			// The callback replaces the text only on OK, but rechecks the button states for every
			// result.
			editService.BeginEdit(editText, TelvarenDialogResult.OK, Strings.OcvEnterFontText, delegate(TelvarenDialogResult rslt)
			{
				try
				{
					if (rslt == TelvarenDialogResult.OK)
					{
						txtSegmentString.Text = editText.Value;
					}
					DisableAutoTuneButtons();
				}
				catch (Exception ex)
				{
					TelvarenApplication.LogCriticalException("EditSegmentString", ex);
				}
			});
		}
		/// <summary>
		/// After argument updates the overlay is redrawn read-only and the view zooms to the region
		/// of interest.
		/// </summary>
		private void ScreenControllerProcessArgumentUpdatesEvent(object sender, EventArgs e)
		{
			_autoTuneTrainController.UpdateGraphics(TelvarenOcvUpdateSegmentMode.ReadOnly);
			_autoTuneTrainController.ZoomToTheRegionOfInterest(false);
		}
		private void InitImageViewer()
		{
			if (_initImageBrowserAction != null)
			{
				_initImageBrowserAction.PerformAction();
			}
			RefreshImageViewerControls();
		}
		private void ImageBrowsingCompleted(object sender, EventArgs args)
		{
			SendCurrentImageToSensor();
			RefreshImageViewerControls();
		}
		private void liveAcquisitionService_LiveAcquisitionChanged(object sender, EventArgs e)
		{
			ITelvarenLiveAcquisitionService liveAcquisitionService = (ITelvarenLiveAcquisitionService)_services.GetService(typeof(ITelvarenLiveAcquisitionService));
			if (liveAcquisitionService == null)
			{
				return;
			}
			bool live = liveAcquisitionService.LiveAcquisition == TelvarenCondition.True;
			if (live)
			{
				// Live view: an ImageOnly view with update interval 0; if CreateView returns no
				// TelvarenView, the control is left with no view.
				TelvarenView liveView = Cognex.Telvaren.InSight.Controls.OCV.TelvarenOcvUtilities.CreateView(_services, "ImageOnly") as TelvarenView;
				if (liveView != null)
				{
					liveView.UpdateControl = (ITelvarenUpdateControl)_services.GetService(typeof(ITelvarenUpdateControl));
					liveView.UpdateControl.UpdateInterval = 0;
				}
				telvarenViewControl.View = liveView;
				_liveView = liveView;
				// Results are ignored while live, so the live picture does not trigger reinspects.
				_solmetorInSight.ResultsChanged -= SolmetorInSightOnResultsChanged;
			}
			else
			{
				// Resubscribes before rebuilding, then disposes the live view once the control no
				// longer shows it.
				_solmetorInSight.ResultsChanged += SolmetorInSightOnResultsChanged;
				CreateImageView();
				if (_liveView != null)
				{
					_liveView.Dispose();
					_liveView = null;
				}
			}
			// The latch mirrors the live state, and RefreshImageViewerControls reads it to keep
			// Prev and Next disabled while live.
			btnLive.Latched = live;
			EnableImageViewerControls(!live);
			btnEditString.Enabled = !live;
			btnDone.Enabled = !live;
			btnDeleteRecords.Enabled = !live;
		}
		private void RefreshImageViewerControls()
		{
			if (_initImageBrowserAction == null)
			{
				return;
			}
			// Shows position as current/total, e.g. image 3 of 12 in the folder gives "3/12"
			// inside Strings.StoredImages.
			string num = string.Format("{0}/{1}", TelvarenImageViewer.CurrentImageNumber, TelvarenImageViewer.ImageNumberInCurrentFolder);
			lblStoredImages.Text = string.Format(Strings.StoredImages, num);
			// The non-short-circuit & evaluates both operands; the button is enabled only when the
			// action is enabled and live is off.
			btnNext.Enabled = _moveToNextImageAction.Enabled & !btnLive.Latched;
			btnPrev.Enabled = _moveToPreviousImageAction.Enabled & !btnLive.Latched;
		}
		/// <summary>
		/// Passing false disables all three buttons; passing true still leaves Prev and Next off
		/// when their actions are disabled.
		/// </summary>
		private void EnableImageViewerControls(bool enable)
		{
			if (_initImageBrowserAction == null)
			{
				return;
			}
			btnNext.Enabled = (_moveToNextImageAction.Enabled & enable);
			btnPrev.Enabled = (_moveToPreviousImageAction.Enabled & enable);
			btnBrowser.Enabled = enable;
		}
		private void SendCurrentImageToSensor()
		{
			if (_sendCurrentImageAction != null)
			{
				_sendCurrentImageAction.PerformAction();
			}
		}
		public void ShowMessageBox(string message, string query, MessageBoxButtons buttons, TelvarenScreenClosedHandler onMessageBoxComplete)
		{
			TelvarenMessageBox.Show(this, message, query, buttons, onMessageBoxComplete);
		}
		public void ShowScreen(ITelvarenScreen screen, TelvarenScreenClosedHandler onClosed)
		{
			base.ScreenContainer.ShowScreen(screen, onClosed);
		}
		/// <summary>
		/// Detaches the control's view before disposing the old connection view, then builds an
		/// aggregate of the image view with a non-editable graphics view layered on it.
		/// </summary>
		public void CreateImageView()
		{
			telvarenViewControl.View = null;
			if (ImageOnlyConnectionView != null)
			{
				ImageOnlyConnectionView.Dispose();
				ImageOnlyConnectionView = null;
			}
			ImageOnlyConnectionView = (Cognex.Telvaren.InSight.Controls.OCV.TelvarenOcvUtilities.CreateView(Services, "ImageOnly") as TelvarenView);
			TelvarenAggregateView aggregateView = new TelvarenAggregateView(null);
			_imageView = Cognex.Telvaren.InSight.Controls.OCV.TelvarenOcvUtilities.FindImageView(ImageOnlyConnectionView);
			aggregateView.UpdateControl = (ITelvarenUpdateControl)Services.GetService(typeof(ITelvarenUpdateControl));
			aggregateView.UpdateControl.UpdateInterval = 0;
			// The new graphics view gets no content here, so the overlay stays empty until
			// Graphics is set again.
			_graphicsView = new TelvarenGraphicsView(null);
			_graphicsView.AllowEditing = false;
			_graphicsView.BaseView = _imageView;
			aggregateView.AddView(_imageView);
			aggregateView.AddView(_graphicsView);
			telvarenViewControl.View = aggregateView;
		}
		/// <summary>
		/// Tears down in order: zoom and pan restore, live-acquisition handler, system events,
		/// session, references, views, browse handler.
		/// </summary>
		protected override void OnClosed()
		{
			_autoTuneTrainController.RestoreZoomPanSettings();
			ITelvarenLiveAcquisitionService liveAcquisitionService = (ITelvarenLiveAcquisitionService)_services.GetService(typeof(ITelvarenLiveAcquisitionService));
			if (liveAcquisitionService != null)
			{
				// The handler is removed before live acquisition is forced off, so closing does
				// not rebuild views through it.
				liveAcquisitionService.LiveAcquisitionChanged -= liveAcquisitionService_LiveAcquisitionChanged;
				liveAcquisitionService.LiveAcquisition = TelvarenCondition.False;
			}
			if (_solmetorInSight != null)
			{
				_solmetorInSight.LoadCompleted -= SolmetorInSightOnLoadCompleted;
				_solmetorInSight.ResultsChanged -= SolmetorInSightOnResultsChanged;
			}
			if (_autoTuneController != null)
			{
				// An active session is ended with both ExitSession flags false.
				if (_autoTuneController.AutoTune.SessionActive)
				{
					_autoTuneController.ExitSession(false, false);
				}
				_autoTuneController.InSight = null;
				_autoTuneController.AutoTune.InSight = null;
				_autoTuneTrainController.InSight = null;
				_autoTuneController = null;
				_autoTuneTrainController = null;
			}
			if (ImageOnlyConnectionView != null)
			{
				ImageOnlyConnectionView.Dispose();
				ImageOnlyConnectionView = null;
			}
			if (telvarenViewControl.View != null)
			{
				((IDisposable)telvarenViewControl.View).Dispose();
				telvarenViewControl.View = null;
			}
			if (_browseImagesAction != null)
			{
				_browseImagesAction.ActionCompleted -= ImageBrowsingCompleted;
			}
			base.OnClosed();
		}
		/// <summary>
		/// Ignored when a job was loaded; otherwise refreshes the image counter, rebuilds the view
		/// when loading failed, and reinspects.
		/// </summary>
		public void SolmetorInSightOnLoadCompleted(object sender, SolmetorLoadCompletedEventArgs args)
		{
			if (args.JobLoaded)
			{
				return;
			}
			RefreshImageViewerControls();
			if (!args.Succeeded)
			{
				CreateImageView();
			}
			// _autoTuneController is null after OnClosed, hence the check.
			if (_autoTuneController != null)
			{
				_autoTuneController.Reinspect();
			}
		}
		/// <summary>
		/// Reinspects only for a new, non-null result image while live acquisition is off; repeated
		/// results for the same image do nothing.
		/// </summary>
		private void SolmetorInSightOnResultsChanged(object sender, EventArgs eventArgs)
		{
			if (_solmetorInSight == null || _solmetorInSight.Results == null)
			{
				return;
			}
			if (_solmetorInSight.LiveAcquisition)
			{
				return;
			}
			SolmetorImage solmetorImageToBeShown = _solmetorInSight.Results.Image;
			if (solmetorImageToBeShown == null)
			{
				return;
			}
			if (!_currentImage.Equals(solmetorImageToBeShown))
			{
				_currentImage = solmetorImageToBeShown;
				_autoTuneController.Reinspect();
			}
		}
		/// <summary>
		/// Disposes the designer component container only when disposing is true.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Designer layout: resources are applied to each control, btnLive through btnDeleteRecords
		/// sit in the multiplexing panel, and Prev, Next and Browse sit in the stored-images group.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(Cognex.Telvaren.InSight.Controls.OCRMax.AutoTune.TelvarenOcrAutoTuneScreen));
			this.telvarenLabel8 = new Cognex.Telvaren.Controls.TelvarenLabel();
			this.btnEditString = new Cognex.Telvaren.Controls.TelvarenButton();
			this.btnAutoSegment = new Cognex.Telvaren.Controls.TelvarenButton();
			this.telvarenViewControl = new Cognex.Telvaren.Controls.TelvarenViewControl();
			this.btnManualSegmentation = new Cognex.Telvaren.Controls.TelvarenButton();
			this.btnTrain = new Cognex.Telvaren.Controls.TelvarenButton();
			this.btnDone = new Cognex.Telvaren.Controls.TelvarenButton();
			this.mcp_Controls = new Cognex.Telvaren.Controls.TelvarenMultiplexingControlPanel();
			this.btnLive = new Cognex.Telvaren.Controls.TelvarenButton();
			this.btnDeleteRecords = new Cognex.Telvaren.Controls.TelvarenButton();
			this.txtSegmentString = new Cognex.Telvaren.Controls.TelvarenLabel();
			this.lblString = new Cognex.Telvaren.Controls.TelvarenLabel();
			this.grpStoredImages = new Cognex.Telvaren.Controls.TelvarenGroupBox();
			this.lblStoredImages = new Cognex.Telvaren.Controls.TelvarenLabel();
			this.btnPrev = new Cognex.Telvaren.Controls.TelvarenButton();
			this.btnNext = new Cognex.Telvaren.Controls.TelvarenButton();
			this.btnBrowser = new Cognex.Telvaren.Controls.TelvarenButton();
			this.mcp_Controls.SuspendLayout();
			this.grpStoredImages.SuspendLayout();
			base.SuspendLayout();
			componentResourceManager.ApplyResources(this.telvarenLabel8, "telvarenLabel8");
			this.telvarenLabel8.BackColor = System.Drawing.Color.Transparent;
			this.telvarenLabel8.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
			this.telvarenLabel8.Border.IndentSize = 0;
			this.telvarenLabel8.Border.Margin = 0;
			this.telvarenLabel8.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
			this.telvarenLabel8.Border.Size = 0;
			this.telvarenLabel8.TelvarenImage = null;
			this.telvarenLabel8.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.telvarenLabel8.Image = null;
			this.telvarenLabel8.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
			this.telvarenLabel8.Name = "telvarenLabel8";
			this.telvarenLabel8.TabStop = false;
			this.telvarenLabel8.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
			this.telvarenLabel8.TextDecoration.DropShadow = true;
			componentResourceManager.ApplyResources(this.btnEditString, "btnEditString");
			this.btnEditString.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
			this.btnEditString.TelvarenDisabledImage = null;
			this.btnEditString.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnEditString.DisabledImage = null;
			this.btnEditString.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.btnEditString.Image = Resources.OcvEditString;
			this.btnEditString.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
			this.btnEditString.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
			this.btnEditString.Latched = false;
			this.btnEditString.Name = "btnEditString";
			this.btnEditString.Pushed = false;
			this.btnEditString.PushedBackgroundImage = null;
			this.btnEditString.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
			this.btnEditString.TextDecoration.DropShadow = true;
			this.btnEditString.Click += new System.EventHandler(this.btnEditString_Click);
			componentResourceManager.ApplyResources(this.btnAutoSegment, "btnAutoSegment");
			this.btnAutoSegment.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
			this.btnAutoSegment.TelvarenDisabledImage = null;
			this.btnAutoSegment.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnAutoSegment.DisabledImage = null;
			this.btnAutoSegment.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.btnAutoSegment.Image = Resources.SegmentOcvFont;
			this.btnAutoSegment.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
			this.btnAutoSegment.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
			this.btnAutoSegment.Latched = false;
			this.btnAutoSegment.Name = "btnAutoSegment";
			this.btnAutoSegment.Pushed = false;
			this.btnAutoSegment.PushedBackgroundImage = null;
			this.btnAutoSegment.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
			this.btnAutoSegment.TextDecoration.DropShadow = true;
			this.btnAutoSegment.Click += new System.EventHandler(this.btnAutoSegment_Click);
			componentResourceManager.ApplyResources(this.telvarenViewControl, "telvarenViewControl");
			this.telvarenViewControl.BackColor = System.Drawing.Color.Gray;
			this.telvarenViewControl.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Classic;
			this.telvarenViewControl.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
			this.telvarenViewControl.Name = "telvarenViewControl";
			this.telvarenViewControl.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
			componentResourceManager.ApplyResources(this.btnManualSegmentation, "btnManualSegmentation");
			this.btnManualSegmentation.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
			this.btnManualSegmentation.TelvarenDisabledImage = null;
			this.btnManualSegmentation.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnManualSegmentation.DisabledImage = null;
			this.btnManualSegmentation.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.btnManualSegmentation.Image = Resources.EditRegion;
			this.btnManualSegmentation.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
			this.btnManualSegmentation.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
			this.btnManualSegmentation.Latched = false;
			this.btnManualSegmentation.Name = "btnManualSegmentation";
			this.btnManualSegmentation.Pushed = false;
			this.btnManualSegmentation.PushedBackgroundImage = null;
			this.btnManualSegmentation.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
			this.btnManualSegmentation.TextDecoration.DropShadow = true;
			this.btnManualSegmentation.Click += new System.EventHandler(this.btnManualSegmentation_Click);
			componentResourceManager.ApplyResources(this.btnTrain, "btnTrain");
			this.btnTrain.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
			this.btnTrain.TelvarenDisabledImage = null;
			this.btnTrain.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnTrain.DisabledImage = null;
			this.btnTrain.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.btnTrain.Image = Resources.TrainAllOcvCharacters;
			this.btnTrain.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
			this.btnTrain.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
			this.btnTrain.Latched = false;
			this.btnTrain.Name = "btnTrain";
			this.btnTrain.Pushed = false;
			this.btnTrain.PushedBackgroundImage = null;
			this.btnTrain.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
			this.btnTrain.TextDecoration.DropShadow = true;
			this.btnTrain.Click += new System.EventHandler(this.btnTrain_Click);
			componentResourceManager.ApplyResources(this.btnDone, "btnDone");
			this.btnDone.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
			this.btnDone.TelvarenDisabledImage = null;
			this.btnDone.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnDone.DisabledImage = null;
			this.btnDone.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.btnDone.Image = Resources.CheckMark;
			this.btnDone.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
			this.btnDone.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
			this.btnDone.Latched = false;
			this.btnDone.Name = "btnDone";
			this.btnDone.Pushed = false;
			this.btnDone.PushedBackgroundImage = null;
			this.btnDone.Secured = true;
			this.btnDone.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
			this.btnDone.TextDecoration.DropShadow = true;
			this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
			componentResourceManager.ApplyResources(this.mcp_Controls, "mcp_Controls");
			this.mcp_Controls.BackColor = System.Drawing.Color.Transparent;
			this.mcp_Controls.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
			this.mcp_Controls.Border.IndentSize = 0;
			this.mcp_Controls.Border.Margin = 0;
			this.mcp_Controls.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Classic;
			this.mcp_Controls.Border.Size = 0;
			this.mcp_Controls.Controls.Add(this.btnLive);
			this.mcp_Controls.Controls.Add(this.btnEditString);
			this.mcp_Controls.Controls.Add(this.btnAutoSegment);
			this.mcp_Controls.Controls.Add(this.btnManualSegmentation);
			this.mcp_Controls.Controls.Add(this.btnTrain);
			this.mcp_Controls.Controls.Add(this.btnDeleteRecords);
			this.mcp_Controls.HorizontalGap = 2;
			this.mcp_Controls.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
			this.mcp_Controls.Name = "mcp_Controls";
			this.mcp_Controls.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
			this.mcp_Controls.VerticalGap = 2;
			componentResourceManager.ApplyResources(this.btnLive, "btnLive");
			this.btnLive.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
			this.btnLive.TelvarenDisabledImage = null;
			this.btnLive.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnLive.DisabledImage = null;
			this.btnLive.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.btnLive.Image = Resources.LiveOn;
			this.btnLive.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
			this.btnLive.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
			this.btnLive.Latched = false;
			this.btnLive.Name = "btnLive";
			this.btnLive.Pushed = false;
			this.btnLive.PushedBackgroundImage = null;
			this.btnLive.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
			this.btnLive.TextDecoration.DropShadow = true;
			this.btnLive.Click += new System.EventHandler(this.btnLive_Click);
			componentResourceManager.ApplyResources(this.btnDeleteRecords, "btnDeleteRecords");
			this.btnDeleteRecords.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
			this.btnDeleteRecords.TelvarenDisabledImage = null;
			this.btnDeleteRecords.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnDeleteRecords.DisabledImage = null;
			this.btnDeleteRecords.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.btnDeleteRecords.Image = Resources.DeleteOcvFont;
			this.btnDeleteRecords.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
			this.btnDeleteRecords.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
			this.btnDeleteRecords.Latched = false;
			this.btnDeleteRecords.Name = "btnDeleteRecords";
			this.btnDeleteRecords.Pushed = false;
			this.btnDeleteRecords.PushedBackgroundImage = null;
			this.btnDeleteRecords.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
			this.btnDeleteRecords.TextDecoration.DropShadow = true;
			this.btnDeleteRecords.Click += new System.EventHandler(this.btnDeleteRecords_Click);
			componentResourceManager.ApplyResources(this.txtSegmentString, "txtSegmentString");
			this.txtSegmentString.BackColor = System.Drawing.Color.Gainsboro;
			this.txtSegmentString.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
			this.txtSegmentString.Border.IndentSize = 1;
			this.txtSegmentString.Border.Margin = 1;
			this.txtSegmentString.TelvarenImage = null;
			this.txtSegmentString.DoubleClickEnabled = true;
			this.txtSegmentString.ForeColor = System.Drawing.Color.Black;
			this.txtSegmentString.Image = null;
			this.txtSegmentString.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
			this.txtSegmentString.Name = "txtSegmentString";
			this.txtSegmentString.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
			this.txtSegmentString.Click += new System.EventHandler(this.btnEditString_Click);
			this.lblString.BackColor = System.Drawing.Color.Transparent;
			this.lblString.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
			this.lblString.Border.IndentSize = 0;
			this.lblString.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
			this.lblString.TelvarenImage = null;
			componentResourceManager.ApplyResources(this.lblString, "lblString");
			this.lblString.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.lblString.Image = null;
			this.lblString.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
			this.lblString.Name = "lblString";
			this.lblString.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
			componentResourceManager.ApplyResources(this.grpStoredImages, "grpStoredImages");
			this.grpStoredImages.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.grpStoredImages.Border.Margin = 0;
			this.grpStoredImages.Controls.Add(this.lblStoredImages);
			this.grpStoredImages.Controls.Add(this.btnPrev);
			this.grpStoredImages.Controls.Add(this.btnNext);
			this.grpStoredImages.Controls.Add(this.btnBrowser);
			this.grpStoredImages.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.grpStoredImages.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
			this.grpStoredImages.Name = "grpStoredImages";
			this.grpStoredImages.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopRight;
			this.lblStoredImages.BackColor = System.Drawing.Color.Transparent;
			this.lblStoredImages.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
			this.lblStoredImages.Border.IndentSize = 0;
			this.lblStoredImages.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
			this.lblStoredImages.TelvarenImage = null;
			componentResourceManager.ApplyResources(this.lblStoredImages, "lblStoredImages");
			this.lblStoredImages.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.lblStoredImages.Image = null;
			this.lblStoredImages.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
			this.lblStoredImages.Name = "lblStoredImages";
			this.lblStoredImages.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
			componentResourceManager.ApplyResources(this.btnPrev, "btnPrev");
			this.btnPrev.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
			this.btnPrev.Border.IndentSize = 2;
			this.btnPrev.Border.Margin = 0;
			this.btnPrev.TelvarenDisabledImage = null;
			this.btnPrev.DisabledImage = null;
			this.btnPrev.Image = Resources.arrowPrevious;
			this.btnPrev.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
			this.btnPrev.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
			this.btnPrev.Latched = false;
			this.btnPrev.Name = "btnPrev";
			this.btnPrev.Pushed = false;
			this.btnPrev.PushedBackgroundImage = null;
			this.btnPrev.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
			this.btnPrev.TextDecoration.DropShadow = true;
			this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
			componentResourceManager.ApplyResources(this.btnNext, "btnNext");
			this.btnNext.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
			this.btnNext.Border.IndentSize = 2;
			this.btnNext.Border.Margin = 0;
			this.btnNext.TelvarenDisabledImage = null;
			this.btnNext.DisabledImage = null;
			this.btnNext.Image = Resources.arrowNext;
			this.btnNext.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
			this.btnNext.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
			this.btnNext.Latched = false;
			this.btnNext.Name = "btnNext";
			this.btnNext.Pushed = false;
			this.btnNext.PushedBackgroundImage = null;
			this.btnNext.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
			this.btnNext.TextDecoration.DropShadow = true;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			componentResourceManager.ApplyResources(this.btnBrowser, "btnBrowser");
			this.btnBrowser.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
			this.btnBrowser.TelvarenDisabledImage = null;
			this.btnBrowser.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnBrowser.DisabledImage = null;
			this.btnBrowser.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.btnBrowser.Image = Resources.brwsdir;
			this.btnBrowser.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
			this.btnBrowser.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
			this.btnBrowser.Latched = false;
			this.btnBrowser.Name = "btnBrowser";
			this.btnBrowser.Pushed = false;
			this.btnBrowser.PushedBackgroundImage = null;
			this.btnBrowser.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
			this.btnBrowser.TextDecoration.DropShadow = true;
			this.btnBrowser.Click += new System.EventHandler(this.btnBrowser_Click);
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.grpStoredImages);
			this.Controls.Add(this.telvarenViewControl);
			this.Controls.Add(this.mcp_Controls);
			this.Controls.Add(this.txtSegmentString);
			this.Controls.Add(this.lblString);
			this.Controls.Add(this.btnDone);
			this.Controls.Add(this.telvarenLabel8);
			base.Name = "TelvarenOcrAutoTuneScreen";
			componentResourceManager.ApplyResources(this, "$this");
			this.mcp_Controls.ResumeLayout(false);
			this.grpStoredImages.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
