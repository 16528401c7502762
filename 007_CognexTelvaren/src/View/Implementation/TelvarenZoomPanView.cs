/*
 * Maps a frame into the view's client area through a zoom scale, a pan offset and two flip/rotate
 * operations, and rebuilds that mapping in DoZoom after each change. Zoom mode, ROI size and
 * offset arrive from a zoom/pan settings service, from a view-controller service's request events,
 * or from mouse clicks and drags. DoZoom keeps the view center inside the frame, derives Scale,
 * builds FrameToClientTransform, then writes the values back to the settings service and raises
 * ZoomPanChanged. Flip and rotate setters also go through DoZoom and then raise FlipRotateChanged.
 * Drag pans are throttled by a thread-pool timer that applies a pending pan on the UI thread, and
 * zooms requested during Standby are replayed on the next draw.
 */
using System;
using System.Threading;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Geometry.Implementation;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Resources;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.Platform;
using Cognex.Telvaren.Properties;
using Cognex.Telvaren.Diagnostics;

namespace Cognex.Telvaren.View.Implementation
{
	#region class TelvarenZoomPanView

	/// <summary>
	/// Summary description for TelvarenZoomPanView.
	/// </summary>
	public class TelvarenZoomPanView : TelvarenAggregateView
	{
	    /// <summary>
	    /// Raised from OnZoomPanChanged at the end of every completed DoZoom, after the current
	    /// values have been pushed to the zoom/pan settings service.
	    /// </summary>
	    public event EventHandler					ZoomPanChanged;
	    /// <summary>
	    /// Raised after user flip or rotate changes and also after the intrinsic operation changes.
	    /// </summary>
	    public event EventHandler					FlipRotateChanged;

		//----------------------------------------------------------------------
		#region class _ZoomPanIcon

		private readonly ITelvarenImage					_panImage;

		#endregion class _ZoomPanIcon

		//----------------------------------------------------------------------
		#region Fields

		private static readonly TelvarenVector2F			__halfPixel = new TelvarenVector2F(0.5f, 0.5f);

		/// <summary>
		/// Pan in frame units, relative to the center of ValidBounds; DoZoom confines center plus
		/// offset to ValidBounds before using it.
		/// </summary>
		private TelvarenVector2F							_offset;
		/// <summary>
		/// Empty means "use the mode's default" (see ROISize). In Manual mode X and Y form a ratio:
		/// DoZoom sets Scale = X / Y, and PanAndScale stores (newScale, 1).
		/// </summary>
		private TelvarenVector2F							_roiSize;
		/// <summary>
		/// Only ZoomIn and ZoomOut consult these limits, and they compare them against the current
		/// scale rounded to two decimals.
		/// </summary>
		private float								_zoomMin = 0.2f;
		private float								_zoomMax = 8f;
		private TelvarenZoomMode							_zoomMode = TelvarenZoomMode.Fit;

		/// <summary>
		/// User orientation; readonly so FlipRotateOp always exposes the same instance that the
		/// Flip and Rotates setters modify.
		/// </summary>
		private readonly TelvarenOrthogonalOperation		_flipRotateOp = new TelvarenOrthogonalOperation();
		/// <summary>
		/// Orientation supplied by derived classes; it is added to the transform before the user
		/// operation, and IsSideways combines both.
		/// </summary>
		private TelvarenOrthogonalOperation				_intrinsicFlipRotateOp = new TelvarenOrthogonalOperation();

		/// <summary>
		/// Client point of the current press; the zoom-in/out requests set it to the client center
		/// because ZoomIn and ZoomOut scale around it. Empty means no press is tracked, and
		/// OnMouseUp then skips click and pan handling.
		/// </summary>
		private TelvarenVector2F							_mouseDownLocation;
		/// <summary>
		/// Offset at the press, so each drag move computes the pan from the press point instead of
		/// accumulating small steps.
		/// </summary>
		private TelvarenVector2F							_mouseDownOffset;
		/// <summary>
		/// Environment.TickCount at the press, used by IsReallyClick's 400 ms window.
		/// </summary>
		private long                                _mouseDownTime;

		// State:
		private Timer                               _panTimer;                  // when implementing Pan via mouse drag
		/// <summary>
		/// Zero means no timer is created on press, so each drag move pans immediately.
		/// </summary>
		private long                                _minPanInterval   = 100;    //  (milliseconds)
		/// <summary>
		/// Written by OnMouseMove and read-and-cleared by PanTimer_Tick, both under a lock on the
		/// timer object.
		/// </summary>
		private bool								_panPending;
		
		private ITelvarenZoomPanViewControllerService		_viewController;			// this is an external view controller, not the inherited Controller
		private ITelvarenZoomPanSettingsService			_zoomPanSettings;
		private ITelvarenFlipRotateSettingsService		_flipRotateSettings;

		private bool								_usingAssumedTransform = true; // must force zoomPan if transform was not set based on settings.
		/// <summary>
		/// Set when DoZoom is skipped during Standby, or when a freshly built transform equals the
		/// previous assumed one; InternalDraw replays the zoom, and DoZoom clears the flag and
		/// raises OnFrameToClientTransformChanged.
		/// </summary>
		private bool								_doZoomPending;

		#endregion Fields

		public TelvarenZoomPanView(ITelvarenNamedItem name) : base(name)
		{
			// The pan bitmap is cached once per view and drawn centered while a zoom/pan state is
			// active.
			_panImage = TelvarenImage.CacheBitmap(Properties.Resources.Pan);
		}

		public ITelvarenZoomPanSettingsService ZoomPanSettings
		{
			get
			{
				return _zoomPanSettings;
			}
			set
			{
				// Unsubscribes from the old service, subscribes to the new one and applies its
				// values at once; assigning null only detaches and leaves the view as it is.
				if (_zoomPanSettings != value)
				{
					if (_zoomPanSettings != null)
					{
						_zoomPanSettings.ApplyZoomPanSettings -= this.ApplyZoomPanSettings;
					}

					_zoomPanSettings = value;

					if (_zoomPanSettings != null)
					{
						_zoomPanSettings.ApplyZoomPanSettings += this.ApplyZoomPanSettings;
					}
					// settings have changed -- update view now
					this.ApplyInitialZoomPanSettings();
				}
			}
		}
		public ITelvarenFlipRotateSettingsService FlipRotateSettings
		{
			get
			{
				return _flipRotateSettings;
			}
			set
			{
				// Same pattern as ZoomPanSettings; the service's rotation is in degrees and is
				// divided by 90 into quarter turns, e.g. 270 becomes 3.
				if (_flipRotateSettings != value)
				{
					if (_flipRotateSettings != null)
					{
						_flipRotateSettings.ApplyFlipRotateSettings -= this.ApplyFlipRotateSettings;
					}

					_flipRotateSettings = value;

					if (_flipRotateSettings != null)
					{
						_flipRotateSettings.ApplyFlipRotateSettings += this.ApplyFlipRotateSettings;
					}
					// settings have changed -- update view now
					this.ApplyInitialFlipRotateSettings();
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Dispose pan timer:
				if (_panTimer != null)
				{
					// The timer is stopped before disposal so no further tick starts; the handlers
					// are then detached so the services and the controller keep no references to
					// this view.
					_panTimer.Change(Timeout.Infinite, Timeout.Infinite);
					_panTimer.Dispose();
					_panTimer = null;
				}
				// disconnect from ZoomPanSettings
				if (this._zoomPanSettings != null)
				{
					this._zoomPanSettings.ApplyZoomPanSettings -= this.ApplyZoomPanSettings;
					this._zoomPanSettings = null;
				}
				// Disconnect from FlipRotateSettings
				if (this._flipRotateSettings != null)
				{
					this._flipRotateSettings.ApplyFlipRotateSettings -= this.ApplyFlipRotateSettings;
					this._flipRotateSettings = null;
				}
				// Detach and release view controller:
				if (this._viewController != null)
					this.SetViewController(null);
			}
			base.Dispose(disposing);
		}

		private void ApplyZoomPanSettings(object sender, EventArgs e)
		{
			this.ApplyInitialZoomPanSettings();
		}

		private void ApplyInitialZoomPanSettings()
		{
			if (_zoomPanSettings != null)
				this.SetViewZoomPanSettings(_zoomPanSettings.ZoomMode,
                                            _zoomPanSettings.ROISize,
                                            _zoomPanSettings.Offset);
		}

		private void SaveCurrentZoomPanSettings()
		{
			// Writes the ROISize property rather than the field, so an empty ROI is saved as the
			// resolved default size.
			if (_zoomPanSettings != null)
				_zoomPanSettings.SetZoomPanSettings(this.ROISize, 
													this.Offset, 
													this.ZoomMode);
		}

		private void ApplyFlipRotateSettings(object sender, EventArgs e)
		{
			this.ApplyInitialFlipRotateSettings();
		}

		private void ApplyInitialFlipRotateSettings()
		{
			if (_flipRotateSettings != null)
				this.SetFlipRotate(_flipRotateSettings.Flip, 
								   _flipRotateSettings.RotateAngle / 90);
		}

		private void SaveCurrentFlipRotateSettings()
		{
			if (_flipRotateSettings != null)
				_flipRotateSettings.SetFlipAndRotate(this.Flip,
													 this.Rotates);
		}

		/// <summary>
		/// Set by SetPanZoomViewController so later container changes do not replace an explicitly
		/// supplied controller.
		/// </summary>
		private bool _forcedPanZoomViewController = false;
		public override void OnContainerChanged()
		{
			base.OnContainerChanged();

			if (Container != null && !_forcedPanZoomViewController)
			{
				// The container lookup may yield null, which detaches the current controller.
				this.SetViewController((ITelvarenZoomPanViewControllerService)GetContainerService(typeof(ITelvarenZoomPanViewControllerService)));
			}
		}

		private void SetViewController(ITelvarenZoomPanViewControllerService value)
		{
			// Detaches from all ten request events of the previous controller before attaching the
			// new one, so requests are never handled twice and the old controller keeps no
			// reference.
			if (_viewController != null)
			{
				_viewController.ZoomToFitRequest			-= this.viewController_ZoomToFitRequest;
				_viewController.ZoomToFillRequest			-= this.viewController_ZoomToFillRequest;
				_viewController.ZoomManualRequest			-= this.viewController_ZoomManualRequest;
				_viewController.ZoomResetRequest			-= this.viewController_ZoomResetRequest;
				_viewController.ZoomInRequest				-= this.viewController_ZoomInRequest;
				_viewController.ZoomOutRequest				-= this.viewController_ZoomOutRequest;
				_viewController.RotateClockwiseRequest		-= this.viewController_RotateClockwiseRequest;
				_viewController.RotateCounterClockwiseRequest -= this.viewController_RotateCounterClockwiseRequest;
				_viewController.FlipHorizontalRequest		-= this.viewController_FlipHorizontalRequest;
				_viewController.FlipVerticalRequest			-= this.viewController_FlipVerticalRequest;
			}
			_viewController = value;
			if (_viewController != null)
			{
				_viewController.ZoomToFitRequest			+= this.viewController_ZoomToFitRequest;
				_viewController.ZoomToFillRequest			+= this.viewController_ZoomToFillRequest;
				_viewController.ZoomManualRequest			+= this.viewController_ZoomManualRequest;
				_viewController.ZoomResetRequest			+= this.viewController_ZoomResetRequest;
				_viewController.ZoomInRequest				+= this.viewController_ZoomInRequest;
				_viewController.ZoomOutRequest				+= this.viewController_ZoomOutRequest;
				_viewController.RotateClockwiseRequest		+= this.viewController_RotateClockwiseRequest;
				_viewController.RotateCounterClockwiseRequest += this.viewController_RotateCounterClockwiseRequest;
				_viewController.FlipHorizontalRequest		+= this.viewController_FlipHorizontalRequest;
				_viewController.FlipVerticalRequest			+= this.viewController_FlipVerticalRequest;
			}
		}

		private void viewController_ZoomToFillRequest(object sender, EventArgs e)
		{
			// The ZoomMode setter resets ROI and offset and re-zooms only on an actual change; it
			// throws for unsupported modes, and these three handlers do not catch that.
			this.ZoomMode = TelvarenZoomMode.Fill;
		}

		private void viewController_ZoomToFitRequest(object sender, EventArgs e)
		{
			this.ZoomMode = TelvarenZoomMode.Fit;
		}

		private void viewController_ZoomManualRequest(object sender, EventArgs e)
		{
			this.ZoomMode = TelvarenZoomMode.Manual;
		}

		private void viewController_ZoomResetRequest(object sender, EventArgs e)
		{
			try
			{
				// Returns to the current mode's defaults; when both values are already empty
				// nothing happens, so no redundant ZoomPanChanged is raised.
				if (!_offset.IsEmpty || !_roiSize.IsEmpty)
				{
					_offset = TelvarenVector2F.Empty;
					_roiSize = TelvarenVector2F.Empty;

					this.DoZoom();
				}
			}
			catch (Exception ex)
			{
				TelvarenTrace.TraceError("viewController_ZoomResetRequest Error:" + ex.Message);
			}
		}

		private void viewController_ZoomInRequest(object sender, EventArgs e)
		{
			try
			{
				// zoom in / out on center of active pane
				_mouseDownLocation = this.ClientBounds.Center;

				// ZoomIn scales around _mouseDownLocation; resetting it to Empty afterwards stops
				// a later mouse up from being treated as a tracked press.
				this.ZoomIn();

				_mouseDownLocation = TelvarenVector2F.Empty;
			}
			catch (Exception ex)
			{
				TelvarenTrace.TraceError("viewController_ZoomInRequest Error:" + ex.Message);
			}
		}

		private void viewController_ZoomOutRequest(object sender, EventArgs e)
		{
			try
			{
				// zoom in / out on center of active pane
				_mouseDownLocation = this.ClientBounds.Center;

				this.ZoomOut();

				_mouseDownLocation = TelvarenVector2F.Empty;
			}
			catch (Exception ex)
			{
				TelvarenTrace.TraceError("viewController_ZoomOutRequest Error:" + ex.Message);
			}
		}

		private void viewController_RotateClockwiseRequest(object sender, EventArgs e)
		{
			try
			{
				// The Rotates setter masks with & 3, so clockwise from 3 wraps to 0 and
				// counter-clockwise from 0 gives -1, which masks to 3.
				this.Rotates = this.Rotates + 1;
			}
			catch (Exception ex)
			{
				TelvarenTrace.TraceError("viewController_RotateClockwiseRequest Error:" + ex.Message);
			}
		}

		private void viewController_RotateCounterClockwiseRequest(object sender, EventArgs e)
		{
			try
			{
				this.Rotates = this.Rotates - 1;
			}
			catch (Exception ex)
			{
				TelvarenTrace.TraceError("viewController_RotateCounterClockwiseRequest Error:" + ex.Message);
			}
		}

		private void viewController_FlipHorizontalRequest(object sender, EventArgs e)
		{
			// BeginUpdate/EndUpdate group the flip and the possible half turn, each of which runs
			// its own DoZoom.
			BeginUpdate();
			try
			{
				// A flip alone mirrors about one fixed axis of the operation, and adding a half
				// turn mirrors about the perpendicular one; which pairing reads as horizontal
				// depends on whether the current orientation is sideways, and the vertical handler
				// uses the opposite case.
				this.Flip = !this.Flip;

				if (!_flipRotateOp.IsSideways)
					this.Rotates = this.Rotates + 2;
			}
			catch (Exception ex)
			{
				TelvarenTrace.TraceError("viewController_FlipHorizontalRequest Error:" + ex.Message);
			}
			finally
			{
				EndUpdate();
			}
		}

		private void viewController_FlipVerticalRequest(object sender, EventArgs e)
		{
			try
			{
				this.Flip = !this.Flip;

				// Half turn added only in the sideways case, the reverse of the horizontal
				// handler.
				if (_flipRotateOp.IsSideways)
					this.Rotates = this.Rotates + 2;
			}
			catch (Exception ex)
			{
				TelvarenTrace.TraceError("viewController_FlipVerticalRequest Error:" + ex.Message);
			}
		}
		public void SetPanZoomViewController(ITelvarenZoomPanViewControllerService viewController)
		{
			this.SetViewController(viewController);
			// The controller is attached first; the flag then keeps OnContainerChanged from
			// overriding it.
			_forcedPanZoomViewController = true;
		}
		#region TelvarenView Protected Methods

		protected override void InternalDraw(ITelvarenSurface surface)
		{
			// A zoom deferred during Standby is applied before the child views draw, so they use
			// the current transform.
			if (!Standby && _doZoomPending)
				this.DoZoom();

			this.DrawViews(surface);

			TelvarenStringFormat fmt = new TelvarenStringFormat(TelvarenHorizontalAlignment.Right, TelvarenVerticalAlignment.Top);

			// The overlay appears only while the controller reports an active zoom/pan state and
			// has overlay graphics enabled.
			if (this._viewController != null && this._viewController.ZoomPanState != ZoomPanFlags.None && this._viewController.ZoomPanGraphicsEnabled)
			{
				DrawPanIcon(surface);

				// The surface's content scale is printed as a percentage (1.5 gives "150%"); it is
				// set to 1 while drawing so the label has a fixed size, then restored.
				float scale = surface.ContentScale;
				surface.ContentScale = 1.0f;

				// A 20-pixel-high band 26 pixels above the client's last row, right-aligned by
				// fmt.
				TelvarenRectangleF textBounds = new TelvarenRectangleF(ClientBounds.X + 1, ClientBounds.LastY - 26, ClientBounds.SizeX - 1, 20);

				surface.DrawString(scale.ToString("0%"), TelvarenFonts.MonospaceName2, TelvarenBrushes.DarkGray, textBounds, fmt);
				// The text is drawn a second time, one pixel up and left, so the dark gray copy
				// shows as a shadow under the amber one.
				textBounds.Location += new TelvarenVector2F(-1, -1);
				surface.DrawString(scale.ToString("0%"), TelvarenFonts.MonospaceName2, TelvarenBrushes.Amber, textBounds, fmt);

				surface.ContentScale = scale;
			}
		}

		private void DrawPanIcon(ITelvarenSurface surface)
		{
		    TelvarenVector2F PanPos;

			// Centers the icon by moving its top-left corner back by half the image size.
			PanPos = ClientBounds.Center;
			PanPos.X -= _panImage.Bounds.SizeX / 2;
			PanPos.Y -= _panImage.Bounds.SizeY / 2;

			surface.DrawImageTransparent(_panImage, new TelvarenRectangleF(PanPos, _panImage.Bounds.Size), _panImage.Bounds, TelvarenColors.Empty);
		}

		// derived class must override behavior for this to be meaningful
		protected virtual TelvarenRectangleF GetContentBounds()
		{
			// An empty result makes ZoomIn and ZoomOut return without changing anything.
			return TelvarenRectangleF.Empty;
		}


		#endregion TelvarenView Protected Methods

        public override bool OnMouseDown(TelvarenVector2F location, TelvarenMouseButtons buttons, int clicks, TelvarenModifierKeys modifiers)
		{
			// Either button starts press tracking; the button choice matters later because
			// click-to-zoom reverses direction for non-left clicks.
			if ((buttons & (TelvarenMouseButtons.Left | TelvarenMouseButtons.Right)) != 0)
			{
				// Record information about the mouse down event to handle
				// dragging (ZoomPan) & timer behavior.

				this.MouseCaptured = true;
				_mouseDownLocation = location;
				_mouseDownOffset = _offset;
				_mouseDownTime = Environment.TickCount;
				_panPending = false;

				// start or restart pan timer:
				if (_panTimer != null)
				{
					// Any earlier timer is disposed so at most one pan timer is held by the view.
					_panTimer.Dispose();
					_panTimer = null;
				}
				// The first tick comes after one interval and then repeats at that interval, on a
				// thread-pool thread.
				if (_minPanInterval > 0)
					_panTimer = new Timer(PanTimer_Tick, null, _minPanInterval, _minPanInterval);
			}

			return base.OnMouseDown(location, buttons, clicks, modifiers);
		}
		/// <summary>
		/// Reads and clears the pending flag, then runs DoZoom on the UI thread through
		/// SynchronizationContext.Send, which waits for it to finish; without a UI thread service
		/// DoZoom runs on the timer thread.
		/// </summary>
		private void PanTimer_Tick(Object state)
		{	// Timer callback -- Intentionally not FxCop compliant (to avoid surfacing exceptions)
			try
			{
				// _panTimer must remain valid until (and after) exit always
				if (_panTimer != null)
				{
					// Get latest copy of _panPending, and clear _panPending
					// (do this under lock because OnMouseMove may be changing _panPending)
					bool panPending;

					lock (_panTimer)
					{
						panPending = _panPending;
						_panPending = false;
					}

					if (panPending)
					{
						IMainUIThread mainUIThreadSvc = TelvarenPlatformServices.GetService<IMainUIThread>();
						if (mainUIThreadSvc != null)
						{
							// control must be accessed on UI thread -- 
							// do so using the SynchronizationContext.Send method.
							mainUIThreadSvc.SyncContext.Send(o => DoZoom(), null);
						}
						else
						{
							DoZoom();	// presumably called in UI thread
						}
					}
				}
			}
			catch (Exception ex)
			{
				TelvarenTrace.TraceError("PanTimer_Elapsed Error:" + ex.Message);
			}
		}

		public override bool OnMouseUp(TelvarenVector2F location, TelvarenMouseButtons buttons, TelvarenModifierKeys modifiers)
		{
			if (this.MouseCaptured)
			{
				this.MouseCaptured = false;
			}

			// Stop pan timer:
			if (_panTimer != null)
			{
				// Takes the same lock that PanTimer_Tick and OnMouseMove use while stopping the
				// timer.
				lock (_panTimer)
				{
					_panTimer.Change(Timeout.Infinite, Timeout.Infinite);
				}
				_panTimer.Dispose();
				_panTimer = null;
			}
			// An unapplied timer pan is dropped here; the pan branch below recomputes the offset
			// from the release point and calls DoZoom, so the final drag position still takes
			// effect.
			_panPending = false;    // Force pending update

			// Empty means no press is tracked, e.g. the pointer left the client area without the
			// left button down, so only base handling runs.
			if (_mouseDownLocation == TelvarenVector2F.Empty)
				return base.OnMouseUp(location, buttons, modifiers);

			if (this._viewController != null && this._viewController.ZoomPanState != ZoomPanFlags.None)
			{
                // A click is a release within 400 ms and 25 pixels of the press. With
                // ClickToZoomIn true, a left click gives true ^ false, so ZoomIn; a right click
                // gives true ^ true, so ZoomOut. ClickToZoomIn false reverses both.
                if ((this._viewController.ZoomPanState & ZoomPanFlags.ZoomInOnClick) != 0 && IsReallyClick(location))
				{
					if (this._viewController != null)
					{
                        if (this._viewController.ClickToZoomIn ^ ((buttons & TelvarenMouseButtons.Left) == 0))
							this.ZoomIn();
						else
							this.ZoomOut();
					}
				}
                else if ((this._viewController.ZoomPanState & ZoomPanFlags.Pan) != 0)
				{
					// Both points are mapped into frame coordinates; if the press maps to (100,
					// 50) and the release to (110, 50), the offset moves by (-10, 0), so the view
					// center shifts left and the content follows the pointer.
					TelvarenVector2F mouseDownPoint = this.ClientToFrameTransform.MapPoint(_mouseDownLocation);
					TelvarenVector2F mouseUpPoint = this.ClientToFrameTransform.MapPoint(location);
					_offset = _mouseDownOffset + (mouseDownPoint - mouseUpPoint);
					DoZoom();
				}
				// Cleared only when a zoom/pan state is active; otherwise the press point stays
				// recorded.
				_mouseDownLocation = TelvarenVector2F.Empty;
			}
			return base.OnMouseUp(location, buttons, modifiers);
		}

		public override bool OnMouseMove(TelvarenVector2F location, TelvarenMouseButtons buttons, TelvarenModifierKeys modifiers)
		{
			// only a drag with the left button adjusts zoomPan
			if ((buttons & TelvarenMouseButtons.Left) == 0)
			{
				// out of scope if not in display area
				if (!ClientBounds.Contains(location))
					_mouseDownLocation = TelvarenVector2F.Empty;

				// resume default mouse move behavior (pointer info update)
				return base.OnMouseMove(location, buttons, modifiers);
			}

			// Only a captured left drag that has left the click threshold pans, so a short, quick
			// movement remains a click candidate for OnMouseUp.
			if (this._viewController != null && this.MouseCaptured && (this._viewController.ZoomPanState & ZoomPanFlags.Pan) != 0 && !IsReallyClick(location))
			{
				TelvarenVector2F mouseDownPoint = this.ClientToFrameTransform.MapPoint(_mouseDownLocation);
				TelvarenVector2F mouseUpPoint = this.ClientToFrameTransform.MapPoint(location);

				// Calculate pan:
				_offset = _mouseDownOffset + (mouseDownPoint - mouseUpPoint);

				// Handle pending pans:
				if (_panTimer == null)
				{
					// No timer, just do the pan immediately:
					DoZoom();
				}
				else
				{
					// Mark that a pan is pending (actual update done when timer fires)
					lock (_panTimer)
					{
						// The offset is already updated above; the timer tick only decides when
						// DoZoom applies it.
						_panPending = true;
					}
				}
			}

			return base.OnMouseMove(location, buttons, modifiers);
		}

		protected virtual void OnZoomPanChanged()
		{
			// this is called from inside the control whenever zoom, pan, zoomMode etc. have been updated.
			this.SaveCurrentZoomPanSettings();
            // Runs at the end of every completed DoZoom and from the ROISize and Offset setters.
            RaiseEvent(ZoomPanChanged);
		}

        public void SetViewZoomPanSettings(TelvarenZoomMode newZoomMode, TelvarenVector2F newROISize, TelvarenVector2F newOffset)
        {
            // set values and execute 
            if (_zoomMode != newZoomMode
                || _roiSize != newROISize
                || _offset != newOffset)
            {
                // All three values are set before a single DoZoom; if none differ nothing runs and
                // no event fires. Unlike the ZoomMode setter this path neither checks
                // ZoomModesSupported nor resets ROI and offset.
                _zoomMode = newZoomMode;
                _roiSize = newROISize;
                _offset = newOffset;

                DoZoom(); // factors in all offset, roiSize, zoom mode etc
            }
        }
		protected virtual void OnFlipRotateChanged()
		{
			// this is called from inside the control whenever flip or rotate have been updated.
			this.SaveCurrentFlipRotateSettings();
            RaiseEvent(FlipRotateChanged);
		}
		public void SetFlipRotate(bool newFlip, int newRotates)
		{
            // constrain rotates to [0..3], where increments are 90 degrees
			newRotates = newRotates & 3;

			if (this.Flip != newFlip
				|| this.Rotates != newRotates)
			{
				// Both fields are set before one DoZoom rather than one per property setter.
				_flipRotateOp.Flip = newFlip;
				_flipRotateOp.Rotates = newRotates;

				DoZoom();
				this.OnFlipRotateChanged();
			}
		}
		#region Properties

		public float ZoomMin
		{
			get { return _zoomMin; }
			// Stored as given; no relation between ZoomMin and ZoomMax is enforced.
			set { _zoomMin = value; }
		}
		public float ZoomMax
		{
			get { return _zoomMax; }
			set { _zoomMax = value; }
		}
		public long MinPanInterval
		{
			get { return _minPanInterval; }
			// Negative values become 0, which disables the pan timer at the next press.
			set { _minPanInterval = Math.Max(0, value); }
		}

		public TelvarenVector2F ROISize
		{
			get
			{
				// Resolves the empty field: in Manual mode (1, 1), so Scale 1; otherwise the whole
				// ValidBounds, e.g. 640x480 for a 640x480 frame.
				if (_roiSize.IsEmpty)
				{
                    if (this.ZoomMode == TelvarenZoomMode.Manual)
						return new TelvarenVector2F(1.0f, 1.0f);
					return this.ValidBounds.Size;
				}
				return _roiSize;
			}
			set
			{
				if (_roiSize != value)
				{
					// Raises ZoomPanChanged without calling DoZoom, so the transform is rebuilt
					// only at the next DoZoom.
					_roiSize = value;
					this.OnZoomPanChanged();
				}
			}
		}
		public TelvarenVector2F Offset
		{
			get { return _offset; }
			set
			{
				if (_offset != value)
				{
					// As with ROISize, no confinement or transform rebuild happens until the next
					// DoZoom.
					_offset = value;
					this.OnZoomPanChanged();
				}
			}
		}
		public TelvarenZoomMode ZoomMode
		{
			get { return _zoomMode; }
			set
			{
				if (_zoomMode != value)
				{
					// Modes are tested as flags: the new mode must share a bit with
					// ZoomModesSupported.
					if ((value & this.ZoomModesSupported) == 0)
					{
						throw new ArgumentException("Invalid zoom mode");
					}

					_zoomMode = value;
					// A new mode starts from its defaults instead of the previous mode's ROI and
					// pan.
					_roiSize = TelvarenVector2F.Empty;
					_offset = TelvarenVector2F.Empty;

					this.DoZoom();
				}
			}
		}

		public ITelvarenOrthogonalOperation FlipRotateOp
		{
			get { return _flipRotateOp; }
		}
		protected TelvarenOrthogonalOperation IntrinsicFlipRotateOp	// generally only derived classes should set this member
		{
			get { return _intrinsicFlipRotateOp; }
			set
			{
				if (_intrinsicFlipRotateOp != value)
				{
					// Builds a new instance from value rather than keeping the caller's reference,
					// re-zooms, and raises FlipRotateChanged without saving to the flip/rotate
					// settings service.
					_intrinsicFlipRotateOp = new TelvarenOrthogonalOperation(value);

					this.DoZoom();
					this.RaiseEvent(FlipRotateChanged);

				}
			}
		}
		public bool Flip
		{
			get { return _flipRotateOp.Flip; }
			set
			{
				if (_flipRotateOp.Flip != value)
				{
					// Re-zooms first, then saves to the settings service and raises
					// FlipRotateChanged.
					_flipRotateOp.Flip = value;
					this.DoZoom();
					this.OnFlipRotateChanged();
				}
			}
		}
		public int Rotates
		{
			get { return _flipRotateOp.Rotates; }
			set
			{
                // constrain rotates to [0..3], where increments are 90 degrees
				value = value & 3;
                
                if (_flipRotateOp.Rotates != value)
				{
					_flipRotateOp.Rotates = value;
					this.DoZoom();
					this.OnFlipRotateChanged();
				}
			}
		}

		public virtual TelvarenZoomMode ZoomModesSupported
		{
			// Derived classes may override this to narrow the set; the ZoomMode setter rejects
			// modes outside it.
			get { return TelvarenZoomMode.Manual | TelvarenZoomMode.Fit | TelvarenZoomMode.Fill; }
		}

		#endregion Properties

		#region Event Handlers

		protected override void OnFrameBoundsChanged()
		{
			// In the ZoomToFit case where the ROI Size is empty, changing the image size requires
			// re-doing the zoom (to increase or decrease zoom depending upon whether the image size went up or down)
			// so we always DoZoom() when the FrameBounds has changed.
			if (!this.FrameBounds.IsEmpty)
			{
				// An empty frame skips the re-zoom, leaving the current transform in place.
				this.DoZoom();
			}
			
			base.OnFrameBoundsChanged();
		}

		protected override void OnClientBoundsChanged()
		{
			// Fit and Fill scales depend on the client size, and the transform centers on the
			// client center, so every resize re-zooms.
			this.DoZoom();
			base.OnClientBoundsChanged();
		}

		#endregion Event Handlers

		protected TelvarenVector2 GetDrawnContentSize(TelvarenVector2F contentSize)
		{
			// Returns the client pixel size the content will occupy; non-positive content sizes
			// yield the whole client area.
			if (contentSize.X <= 0 || contentSize.Y <= 0)
				return this.ClientBounds.Size.Floor();

			// Swapped when the combined orientation is sideways, because content width then runs
			// along client height.
			TelvarenVector2F contentSizeOriented = IsSideways ? new TelvarenVector2F(contentSize.Y, contentSize.X) : contentSize;

			if (this.ZoomMode == TelvarenZoomMode.Manual)
				return (contentSizeOriented * this.Scale).Round();

			float xZoom = this.ClientBounds.SizeX / contentSizeOriented.X;
			float yZoom = this.ClientBounds.SizeY / contentSizeOriented.Y;
			// Fit uses the smaller ratio and Fill the larger. For an 800x600 client and 400x400
			// content, xZoom 2 and yZoom 1.5: Fit gives (600, 600), Fill gives (800, 800). The
			// 0.01 keeps float error from truncating a pixel.
			if ((this.ZoomMode == TelvarenZoomMode.Fit && yZoom < xZoom) || (this.ZoomMode != TelvarenZoomMode.Fit && xZoom < yZoom))
			{
				return new TelvarenVector2((int)(contentSizeOriented.X * yZoom + 0.01f), (int)this.ClientBounds.SizeY);
			}
			else
			{
				return new TelvarenVector2((int)this.ClientBounds.SizeX, (int)(contentSizeOriented.Y * xZoom + 0.01f));
			}
		}


		//------------------------------------------------------------------

		private bool IsReallyClick(TelvarenVector2F location)
		{
			// Within 400 ms and less than 25 client pixels from the press point.
			return Environment.TickCount < _mouseDownTime + 400
					&& (location - _mouseDownLocation).Length < 25;
		}

		//------------------------------------------------------------------

		private void ZoomOut()
		{
			// Rounded to two decimals so float noise does not skip a step. Steps are 0.1 up to 1,
			// 0.25 up to 2, 0.5 up to 4, then 1; an off-grid scale snaps to the next lower grid
			// value, e.g. 1.5 gives 1.25 and 0.35 gives 0.3.
			float currScale = (float)Math.Round(this.Scale, 2);
			if (currScale > this.ZoomMin)
			{
				if (this.GetContentBounds() == TelvarenRectangleF.Empty)
					return;

				float zoomStep;
				if (currScale <= 1)
					zoomStep = 0.1f;
				else if (currScale <= 2)
					zoomStep = 0.25f;
				else if (currScale <= 4)
					zoomStep = 0.5f;
				else
					zoomStep = 1;

				float NewScale = (float)((Math.Ceiling(currScale / zoomStep - 0.0001f) - 1) * zoomStep);
				this.PanAndScale(_mouseDownLocation, NewScale);
			}
		}

		//------------------------------------------------------------------

		private void ZoomIn()
		{
			// Steps change at 1, 2 and 4, so 1.0 zooms in by 0.25 to 1.25, while 0.95 snaps up to
			// 1.0.
			float currScale = (float)Math.Round(this.Scale, 2);
			if (currScale < this.ZoomMax)
			{
				if (this.GetContentBounds() == TelvarenRectangleF.Empty)
					return;

				float zoomStep;
				if (currScale < 1)
					zoomStep = 0.1f;
				else if (currScale < 2)
					zoomStep = 0.25f;
				else if (currScale < 4)
					zoomStep = 0.5f;
				else
					zoomStep = 1;

				float NewScale = (float)((Math.Floor(currScale / zoomStep + 0.0001f) + 1) * zoomStep);
				this.PanAndScale(_mouseDownLocation, NewScale);
			}
		}

		//------------------------------------------------------------------
		// location should be client area coordinates

		private void PanAndScale(TelvarenVector2F location, float newScale)
		{
			// Keeps the frame point under location fixed on screen: the center moves toward it by
			// old/new scale, so doubling the scale halves the center's distance to that point. The
			// half pixel matches the one in SetFrameToClientTransform.
			TelvarenVector2F clientPoint = this.ClientToFrameTransform.MapPoint(location - __halfPixel);
			TelvarenVector2F center = this.ValidBounds.Center + _offset;
			TelvarenVector2F newCenter = clientPoint + (center - clientPoint) * (this.Scale / newScale);

			_offset = newCenter - this.ValidBounds.Center;
			// Manual stores the scale as a ratio; other modes store the visible frame area so
			// DoZoom's Fit/Fill math reproduces newScale, e.g. an 800x600 client at scale 2 gives
			// ROI 400x300, drawn 800 wide, Scale 800 / 400 = 2.
			if (ZoomMode == TelvarenZoomMode.Manual)
			{
				_roiSize = new TelvarenVector2F(newScale, 1);
			}
			else
			{
				TelvarenVector2F size = this.ClientBounds.Size / newScale;
				_roiSize = IsSideways ? new TelvarenVector2F(size.Y, size.X) : size;
			}

			this.DoZoom();
			// Requests a redraw with the new transform.
			this.OnInvalidated();
		}

		//------------------------------------------------------------------
		// Performs a zoom:

		private void DoZoom()
		{
			// While Standby only the pending flag is set; InternalDraw replays the zoom once
			// Standby ends.
			if (this.Standby)
			{
				_doZoomPending = true;
				return;
			}

			// Fix up the offset so that it is within the bounds of the image:
			TelvarenVector2F center = this.ValidBounds.Center;
			_offset = this.ValidBounds.Confine(center + _offset) - center;

			if (ZoomMode == TelvarenZoomMode.Manual)
				this.Scale = ROISize.Y > 0 ? ROISize.X / ROISize.Y : 1;
			else
			{
				// A zero-size frame returns before the transform and events are updated.
				if (this.ValidBounds.SizeX <= 0 || this.ValidBounds.SizeY <= 0)
					return;
				TelvarenVector2F drawnContentSize = (TelvarenVector2F)this.GetDrawnContentSize(this.ROISize);
				// Scale is drawn width over ROI width; when sideways the ROI width is drawn along
				// client height, so the drawn Y is used.
				this.Scale = (IsSideways ? drawnContentSize.Y : drawnContentSize.X) / this.ROISize.X;
			}
			this.SetFrameToClientTransform();

			if (_doZoomPending)
			{
				_doZoomPending = false;
				// Makes sure listeners hear of the transform even when it was replayed from
				// Standby or compared equal to the assumed one.
				OnFrameToClientTransformChanged(); // this triggers a graph ready, which will feed NAvigator image size
			}
			this.OnZoomPanChanged();
		}
		protected virtual TelvarenRectangleF ValidBounds
		{
			// Derived classes can override this to restrict the region used for centering, offset
			// confinement and the default ROI.
			get { return this.FrameBounds; }
		}

		private void SetFrameToClientTransform()
		{
			// A zero-size client gets a trivial transform and is marked assumed, so the first real
			// transform goes through the pending-notification path.
			if (this.ClientBounds.IsZeroSize)
			{
				this.FrameToClientTransform = new TelvarenTransform2DLinear();
				_usingAssumedTransform = true;
				return;
			}
			try
			{
				// NOTE - original behavior essentially assumed that ValidBounds.TopLeft was (0,0).
				TelvarenVector2F originPan = TelvarenVector2F.Empty - (this.ValidBounds.Center + _offset);
				// The chain starts with a translation that moves the view center (ValidBounds
				// center plus offset) to the origin, then adds the intrinsic and the user
				// orientation, then the scale and the move to the client center.
				ITelvarenTransform2DLinear frameToOriginTransform = new TelvarenTransform2DLinear(originPan, 1, 1);

				if (!_intrinsicFlipRotateOp.IsEmpty)
					frameToOriginTransform = _intrinsicFlipRotateOp.GetTransform().Combine(frameToOriginTransform) as ITelvarenTransform2DLinear;

				if (!_flipRotateOp.IsEmpty)
					frameToOriginTransform = _flipRotateOp.GetTransform().Combine(frameToOriginTransform) as ITelvarenTransform2DLinear;

				//scale:
				ITelvarenTransform2DLinear frameToClient =
					new TelvarenTransform2DLinear(this.ClientBounds.Center - __halfPixel, this.Scale, this.Scale).Combine(frameToOriginTransform) as ITelvarenTransform2DLinear;

				// determines whether we need to pre-empt the queued zoomPan with 
				// another DoZoom()
				_doZoomPending |= _usingAssumedTransform && frameToClient == this.FrameToClientTransform;
				// The flag set above covers a new transform that compares equal to the previous
				// assumed one, so DoZoom raises OnFrameToClientTransformChanged itself.
				_usingAssumedTransform = false;

				this.FrameToClientTransform = frameToClient;
			}
			catch (Exception ex)
			{
				TelvarenTrace.TraceError("SetFrameToClientTransform Error:" + ex.Message);
				// After a failure the trivial transform is marked assumed, so the next successful
				// build is handled like the first one.
				this.FrameToClientTransform = new TelvarenTransform2DLinear();		// trivial transform
				_usingAssumedTransform = true;
			}
		}

        /// <summary>
        /// XOR lets two sideways orientations cancel: an intrinsic quarter turn plus a user quarter
        /// turn is not sideways.
        /// </summary>
        protected bool IsSideways { get { return _flipRotateOp.IsSideways ^ _intrinsicFlipRotateOp.IsSideways; } }
    }

	#endregion class TelvarenZoomPanView
}
