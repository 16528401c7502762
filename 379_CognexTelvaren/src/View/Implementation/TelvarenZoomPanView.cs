/*
 * Keeps a zoomed, panned and optionally flipped or rotated frame laid out in the client area, and
 * turns mouse gestures and view-controller requests into zoom, pan and orientation changes. Every
 * change funnels into DoZoom, which keeps the offset inside ValidBounds, derives Scale from the
 * zoom mode and ROI size, rebuilds FrameToClientTransform, and then raises ZoomPanChanged. While
 * the view is in Standby, DoZoom only sets a pending flag, and the next InternalDraw replays it.
 * Zoom/pan and flip/rotate state can be mirrored to settings services: changes are written back on
 * every notification, and settings events pushed from outside are applied through the same
 * setters. Fast drags can be throttled by a thread-pool timer that marks a pan as pending and runs
 * DoZoom on the UI thread.
 */
using System;
using System.Threading;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Geometry.Implementation;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Platform;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.Imaging.Implementation;

namespace Cognex.Telvaren.View.Implementation
{
    /// <summary>
    /// A view that provides services for Pan/Zoom/FlipRotate events and processing.
    /// </summary>
    public class TelvarenZoomPanView : TelvarenAggregateView
    {
        #region Members

        /// <summary>
        /// Icon drawn at the client center while a zoom/pan mode is active; it is cached once in
        /// the constructor.
        /// </summary>
        private readonly ITelvarenImage _panImage;
        /// <summary>
        /// Index used to pick this view's entry when a multi-subsystem settings service is assigned
        /// to ZoomPanSettings or FlipRotateSettings.
        /// </summary>
        protected int SubSystem { get; set; }

        // zoom factors
        private float _zoomMin = .2f;
        /// <summary>
        /// Only the current scale is compared against ZoomMin and ZoomMax before a step; the
        /// stepped value is passed on as computed.
        /// </summary>
        private float _zoomMax = 8f;

        // zoom and pan variables
        private TelvarenVector2F _offset;
        /// <summary>
        /// Starts in Fit, so a new view shows the whole frame until a controller or settings
        /// service changes the mode.
        /// </summary>
        private TelvarenZoomMode _zoomMode = TelvarenZoomMode.Fit;
        /// <summary>
        /// An empty ROI means "use the default" in the ROISize getter: a 1:1 ratio in Manual mode,
        /// the whole ValidBounds otherwise.
        /// </summary>
        private TelvarenVector2F _roiSize;

        // The flip and rotate settings
        private readonly TelvarenOrthogonalOperation _flipRotateOp = new TelvarenOrthogonalOperation();
        /// <summary>
        /// Orientation supplied by a derived class; it is combined with the user orientation in the
        /// transform but is never written to the settings service.
        /// </summary>
        private TelvarenOrthogonalOperation _intrinsicFlipRotateOp = new TelvarenOrthogonalOperation();

        // event for mouse zooming/panning
        private TelvarenVector2F _mouseDownLocation;
        /// <summary>
        /// Offset captured at mouse-down; every pan is computed from it plus the total drag, not
        /// from the previous move.
        /// </summary>
        private TelvarenVector2F _mouseDownOffset;
        /// <summary>
        /// Tick count in milliseconds at mouse-down, compared in IsReallyClick to tell a click from
        /// a drag.
        /// </summary>
        private long _mouseDownTime;

        // variables to manage really fast pans
        private Timer _panTimer;
        private long _minPanInterval = 100;      // minimum ms between pan operations
        private bool _panPending;           // For slow pan refreshes

        /// <summary>
        /// Source of zoom/pan/flip requests and of the ZoomPanState flags that decide what mouse
        /// gestures do.
        /// </summary>
        private ITelvarenZoomPanViewControllerService _viewController;
        private ITelvarenZoomPanSettingsService _zoomPanSettings;
        private ITelvarenFlipRotateSettingsService _flipRotateSettings;

        /// <summary>
        /// Raised when the pan offset or zoom changes.
        /// </summary>
        public event EventHandler ZoomPanChanged;

        /// <summary>
        /// Raised when the orientation changes.
        /// </summary>
        public event EventHandler FlipRotateChanged;

        /// <summary>
        /// Half-pixel shift subtracted both when mapping a click into the frame and when placing
        /// the frame at the client center, so the two mappings agree.
        /// </summary>
        private static readonly TelvarenVector2F __halfPixel = new TelvarenVector2F(.5f, .5f);
        
        /// <summary>
        /// True while FrameToClientTransform holds the default transform instead of one computed
        /// from real client bounds.
        /// </summary>
        private bool _usingAssumedTransform = true;
        /// <summary>
        /// Set when DoZoom runs in Standby or when a computed transform equals the default one;
        /// cleared by the next DoZoom, which then calls OnFrameToClientTransformChanged.
        /// </summary>
        private bool _doZoomPending;
        /// <summary>
        /// Set by SetPanZoomViewController so that OnContainerChanged stops replacing the
        /// explicitly supplied controller.
        /// </summary>
        private bool _forcedPanZoomViewController;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">The name of the TelvarenViewContainer.</param>
        public TelvarenZoomPanView(ITelvarenNamedItem name) : this(name, 0) {}
        public TelvarenZoomPanView(ITelvarenNamedItem name, int subSystem) : base(name)
        {
            // Cached once here and drawn by DrawPanIcon on each frame while pan graphics are
            // shown.
            _panImage = TelvarenImage.CacheBitmap(Properties.Resources.Pan);
            SubSystem = subSystem;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the service that stores the zoom/pan settings.
        /// </summary>
        public ITelvarenZoomPanSettingsService ZoomPanSettings
        {
            get { return _zoomPanSettings; }
            set
            {
                if (_zoomPanSettings != value)
                {
                    if (_zoomPanSettings != null)
                        _zoomPanSettings.ApplyZoomPanSettings -= ApplyZoomPanSettings;
                    // A multi-subsystem service is replaced by its entry at SubSystem, so the
                    // handler is attached to that entry and not to the outer service.
                    _zoomPanSettings = value is ITelvarenMultiZoomPanSettingsService ? (value as ITelvarenMultiZoomPanSettingsService)[SubSystem] : value;
                    if (_zoomPanSettings != null)
                        _zoomPanSettings.ApplyZoomPanSettings += ApplyZoomPanSettings;
                    // Applies the newly assigned settings right away instead of waiting for the
                    // service to raise its event.
                    ApplyInitialZoomPanSettings();
                }
            }
        }

        public ITelvarenFlipRotateSettingsService FlipRotateSettings
        {
            get { return _flipRotateSettings; }
            set
            {
                if (_flipRotateSettings != value)
                {
                    if (_flipRotateSettings != null)
                        _flipRotateSettings.ApplyFlipRotateSettings -= ApplyFlipRotateSettings;
                    // Same subsystem selection as ZoomPanSettings: the indexed entry is stored and
                    // subscribed to.
                    _flipRotateSettings = value is ITelvarenMultiFlipRotateSettingsService ? (value as ITelvarenMultiFlipRotateSettingsService)[SubSystem] : value;
                    if (_flipRotateSettings != null)
                        _flipRotateSettings.ApplyFlipRotateSettings += ApplyFlipRotateSettings;
                    // Pushes the stored orientation into the view immediately.
                    ApplyInitialFlipRotateSettings();
                }
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                if (_panTimer != null)
                {
                    // The timer is stopped before disposal so no further ticks are scheduled.
                    _panTimer.Change(Timeout.Infinite, Timeout.Infinite);
                    _panTimer.Dispose();
                    _panTimer = null;
                }

                if (_zoomPanSettings != null)
                {
                    _zoomPanSettings.ApplyZoomPanSettings -= ApplyZoomPanSettings;
                    _zoomPanSettings = null;
                }
                if (_flipRotateSettings != null)
                {
                    _flipRotateSettings.ApplyFlipRotateSettings -= ApplyFlipRotateSettings;
                    _flipRotateSettings = null;
                }
                // Passing null detaches all ten request handlers from the current controller.
                if (_viewController != null)
                    SetViewController(null);

            }
        }

        private void ApplyZoomPanSettings(object sender, EventArgs e)
        {
            ApplyInitialZoomPanSettings();
        }

        private void ApplyInitialZoomPanSettings()
        {
            if (_zoomPanSettings != null)
            {
                // Goes through SetViewZoomPanSettings, which ignores values identical to the
                // current ones, so echoing a save back to this view does not loop.
                this.SetViewZoomPanSettings(_zoomPanSettings.ZoomMode, _zoomPanSettings.ROISize, _zoomPanSettings.Offset);
            }
        }

        private void SaveCurrentZoomPanSettings()
        {
            if (_zoomPanSettings != null)
            {
                // Nothing is written while the client area has zero size.
                if (!ClientBounds.IsZeroSize)
                {
                    _zoomPanSettings.SetZoomPanSettings(ROISize, Offset, ZoomMode);
                }
            }
        }

        private void ApplyFlipRotateSettings(object sender, EventArgs e)
        {
            ApplyInitialFlipRotateSettings();
        }

        private void ApplyInitialFlipRotateSettings()
        {
            if (_flipRotateSettings != null)
            {
                // Converts degrees into quarter turns, e.g. 270 gives 3; SetFlipRotate then masks
                // to 0..3, so 450 gives 5 and becomes 1.
                SetFlipRotate(_flipRotateSettings.Flip, _flipRotateSettings.RotateAngle / 90);
            }
        }

        private void SaveCurrentFlipRotateSettings()
        {
            if (_flipRotateSettings != null)
            {
                if (!ClientBounds.IsZeroSize)
                {
                    // Saves the user orientation only; the intrinsic orientation is not part of
                    // the stored settings.
                    _flipRotateSettings.SetFlipAndRotate(Flip, Rotates);
                }
            }
        }

        public override void OnContainerChanged()
        {
            base.OnContainerChanged();

            // Get the view controller from the current container.
            if (Container != null && !_forcedPanZoomViewController)
                SetViewController((ITelvarenZoomPanViewControllerService)GetContainerService(typeof(ITelvarenZoomPanViewControllerService)));
        }

        #region View Controller Handling

        /// <summary>
        /// Unsubscribes every request handler from the old controller before subscribing the same
        /// set on the new one, so a controller is never left wired twice.
        /// </summary>
        private void SetViewController(ITelvarenZoomPanViewControllerService value)
        {
            if (_viewController != null)
            {
                _viewController.ZoomToFitRequest -= viewController_ZoomToFitRequest;
                _viewController.ZoomToFillRequest -= viewController_ZoomToFillRequest;
                _viewController.ZoomManualRequest -= viewController_ZoomManualRequest;
                _viewController.ZoomResetRequest -= viewController_ZoomResetRequest;
                _viewController.ZoomInRequest -= viewController_ZoomInRequest;
                _viewController.ZoomOutRequest -= viewController_ZoomOutRequest;
                _viewController.RotateClockwiseRequest -= viewController_RotateClockwiseRequest;
                _viewController.RotateCounterClockwiseRequest -= viewController_RotateCounterClockwiseRequest;
                _viewController.FlipHorizontalRequest -= viewController_FlipHorizontalRequest;
                _viewController.FlipVerticalRequest -= viewController_FlipVerticalRequest;
            }

            _viewController = value;

            if (_viewController != null)
            {
                _viewController.ZoomToFitRequest += viewController_ZoomToFitRequest;
                _viewController.ZoomToFillRequest += viewController_ZoomToFillRequest;
                _viewController.ZoomManualRequest += viewController_ZoomManualRequest;
                _viewController.ZoomResetRequest += viewController_ZoomResetRequest;
                _viewController.ZoomInRequest += viewController_ZoomInRequest;
                _viewController.ZoomOutRequest += viewController_ZoomOutRequest;
                _viewController.RotateClockwiseRequest += viewController_RotateClockwiseRequest;
                _viewController.RotateCounterClockwiseRequest += viewController_RotateCounterClockwiseRequest;
                _viewController.FlipHorizontalRequest += viewController_FlipHorizontalRequest;
                _viewController.FlipVerticalRequest += viewController_FlipVerticalRequest;
            }
        }

        private void viewController_ZoomToFillRequest(object sender, EventArgs e)
        {
            ZoomMode = TelvarenZoomMode.Fill;
        }

        private void viewController_ZoomToFitRequest(object sender, EventArgs e)
        {
            ZoomMode = TelvarenZoomMode.Fit;
        }

        private void viewController_ZoomManualRequest(object sender, EventArgs e)
        {
            ZoomMode = TelvarenZoomMode.Manual;
        }

        private void viewController_ZoomResetRequest(object sender, EventArgs e)
        {
            try
            {
                // Clearing both lets ROISize fall back to its default, so in Fit mode the whole
                // frame is shown again; nothing runs when both are already empty.
                if (!_offset.IsEmpty || !_roiSize.IsEmpty)
                {
                    _offset = TelvarenVector2F.Empty;
                    _roiSize = TelvarenVector2F.Empty;
                    DoZoom();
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
                // PanAndScale anchors the zoom at _mouseDownLocation, so it is pointed at the
                // client center for a toolbar zoom and cleared afterwards, leaving no stale mouse
                // position behind.
                _mouseDownLocation = ClientBounds.Center;
                ZoomIn();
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
                _mouseDownLocation = ClientBounds.Center;
                ZoomOut();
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
                // Rotates wraps through its mask, so a clockwise step from 3 gives 0.
                ++Rotates;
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
                // Decrementing from 0 gives -1, which the Rotates mask turns into 3.
                --Rotates;
            }
            catch (Exception ex)
            {
                TelvarenTrace.TraceError("viewController_RotateCounterClockwiseRequest Error:" + ex.Message);
            }
        }

        private void viewController_FlipHorizontalRequest(object sender, EventArgs e)
        {
            // Flip and Rotates each run DoZoom and raise FlipRotateChanged, so the two changes
            // here are grouped between BeginUpdate and EndUpdate.
            BeginUpdate();
            try
            {
                Flip = !Flip;

                // If we're sideways, we should NOT add 2 rotations. Really, we want to do this: flip vertical then rotate 180
                if (!_flipRotateOp.IsSideways)
                    Rotates += 2;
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
                // Toggling Flip alone mirrors about one axis; the extra half turn in the sideways
                // case mirrors about the other, so the visible result stays a vertical flip.
                Flip = !Flip;

                // If we're sideways, we should ALSO add 2 rotations. Really, we want to do this: flip horizontal then rotate 180
                if (_flipRotateOp.IsSideways)
                    Rotates += 2;
            }
            catch (Exception ex)
            {
                TelvarenTrace.TraceError("viewController_FlipVerticalRequest Error:" + ex.Message);
            }
        }

        public void SetPanZoomViewController(ITelvarenZoomPanViewControllerService viewController)
        {
            SetViewController(viewController);
            // Set after the controller is attached, so later container changes leave this
            // controller in place.
            _forcedPanZoomViewController = true;
        }

        #endregion

        #region Drawing

        protected override void InternalDraw(ITelvarenSurface surface)
        {
            // Replays a DoZoom that was deferred while the view was in Standby, so the transform
            // is current before the child views draw.
            if (!this.Standby && _doZoomPending)
                DoZoom();

            DrawViews(surface);

            var stringFormat = new TelvarenStringFormat(TelvarenHorizontalAlignment.Center, TelvarenVerticalAlignment.Near, TelvarenStringFormatFlags.None);

            if (_viewController != null && _viewController.ZoomPanState != ZoomPanFlags.None
                && _viewController.ZoomPanGraphicsEnabled)
            {
                DrawPanIcon(surface);

                // ContentScale is forced to 1 so the percentage text draws at a fixed size, then
                // restored; the saved value is also the text shown, e.g. 1.5 shows "150%".
                float _oldScale = surface.ContentScale;
                surface.ContentScale = 1.0f;

                var frameRegion = new TelvarenRectangleF(ClientBounds.X + 1, ClientBounds.LastY - 26, ClientBounds.SizeX - 1, 20.0f);

                // Need 2 strings for legibility.

                surface.DrawString(_oldScale.ToString("0%"), TelvarenFonts.MonospaceName2, TelvarenBrushes.DarkGray, frameRegion, stringFormat);
                // The second copy is drawn one pixel up and left over the dark gray one, leaving a
                // shadow so the amber text stays readable on any image.
                frameRegion.Location += new TelvarenVector2F(-1, -1);
                surface.DrawString(_oldScale.ToString("0%"), TelvarenFonts.MonospaceName2, TelvarenBrushes.Amber, frameRegion, stringFormat);

                surface.ContentScale = _oldScale;
            }
        }

        private void DrawPanIcon(ITelvarenSurface surface)
        {
            // Moves from the client center back by half the icon size so the icon is centered.
            var panIconLocation = ClientBounds.Center;
            panIconLocation.X -= _panImage.Bounds.SizeX / 2.0f;
            panIconLocation.Y -= _panImage.Bounds.SizeY / 2.0f;
            surface.DrawImageTransparent(_panImage,
                new TelvarenRectangleF(panIconLocation, _panImage.Bounds.Size),
                _panImage.Bounds, TelvarenColors.Empty);
        }

        #endregion

        #region Events

        /// <summary>
        /// Returning empty makes ZoomIn and ZoomOut return without stepping; a derived class must
        /// override this for click and toolbar zoom to act.
        /// </summary>
        protected virtual TelvarenRectangleF GetContentBounds()
        {
            return TelvarenRectangleF.Empty;
        }

        public override bool OnMouseDown(TelvarenVector2F location, TelvarenMouseButtons buttons, int clicks, TelvarenModifierKeys modifiers)
        {
            // Capture on left or right button down
            if ((((int)buttons) & ((int)(TelvarenMouseButtons.Button1 | TelvarenMouseButtons.Button2))) != 0)
            {
                // Only the first two buttons start a gesture; the location, offset and time saved
                // here are what OnMouseUp and OnMouseMove measure against.
                MouseCaptured = true;
                _mouseDownLocation = location;
                _mouseDownOffset = Offset;
                _mouseDownTime = Environment.TickCount;

                // A timer left from an earlier gesture is discarded so only one periodic refresh
                // runs per drag.
                _panPending = false;
                if (_panTimer != null)
                {
                    _panTimer.Dispose();
                    _panTimer = null;
                }

                // Create a timer for faster screen refreshes for really fast pans
                if (_minPanInterval > 0)
                    _panTimer = new Timer(PanTimer_Tick, null, _minPanInterval, _minPanInterval);
            }

            return base.OnMouseDown(location, buttons, clicks, modifiers);
        }

        /// <summary>
        /// This is the event handler for when the _panTimer times out. It causes regular screen refreshes while panning.
        /// </summary>
        /// <param name="state"></param>
        private void PanTimer_Tick(object state)
        {
            try
            {
                // Get the _panPending while locking the panner to avoid deadlocks.
                if (_panTimer != null)
                {
                    bool pending;
                    lock (_panTimer)
                    {
                        pending = _panPending;
                        _panPending = false;
                    }

                    if (pending)
                    {
                        // Process in the UI thread.
                        IMainUIThread xs = TelvarenPlatformServices.GetService<IMainUIThread>();
                        if (xs != null)
                        {
                            // Send blocks this tick until DoZoom has finished on the UI thread;
                            // without the UI thread service, DoZoom runs on the timer thread.
                            xs.SyncContext.Send(delegate { DoZoom(); }, null);
                        }
                        else
                        {
                            DoZoom();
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
            if (MouseCaptured)
            {
                // Then release the mouse
                MouseCaptured = false;
            }

            if (_panTimer != null)
            {
                // The timer is stopped under the same lock the tick uses, so no tick is caught
                // halfway through reading the pending flag.
                lock (_panTimer)
                    _panTimer.Change(Timeout.Infinite, Timeout.Infinite);
                _panTimer.Dispose();
                _panTimer = null;
            }
            // A pan still pending is dropped here; the final offset is recomputed from the release
            // point below.
            _panPending = false;

            // Canceled?
            if (_mouseDownLocation == TelvarenVector2F.Empty)
                return base.OnMouseUp(location, buttons, modifiers);

            if (_viewController != null && _viewController.ZoomPanState != ZoomPanFlags.None)
            {
                if ((_viewController.ZoomPanState & ZoomPanFlags.ClickToZoom) != 0
                    && IsReallyClick(location))
                {
                    if (_viewController != null)
                    {
                        // With ClickToZoomIn set, a plain click zooms in and a click with
                        // Modifier1 zooms out; with it cleared, the two are swapped.
                        if (_viewController.ClickToZoomIn == (((int)buttons & ((int)TelvarenMouseButtons.Modifier1)) == 0))
                            ZoomIn();
                        else
                            ZoomOut();
                    }
                }
                else if ((_viewController.ZoomPanState & ZoomPanFlags.ClickToPan) != 0)
                {
                    // Figure it out in image space
                    var del1 = ClientToFrameTransform.MapPoint(_mouseDownLocation);
                    // Both points go through the same transform, so its translation cancels in the
                    // difference and only scale and orientation shape the pan. At scale 2 with no
                    // rotation, a 10 pixel drag to the right gives a frame delta of -5 in X, so
                    // the offset drops by 5 and the image follows the pointer.
                    var del2 = ClientToFrameTransform.MapPoint(location);

                    // Accuratly compute pan
                    _offset = _mouseDownOffset + (del1 - del2);
                    DoZoom();
                }

                // Cleared so that a later release without a new mouse-down takes the early return
                // above.
                _mouseDownLocation = TelvarenVector2F.Empty;
            }

            return base.OnMouseUp(location, buttons, modifiers);
        }

        public override bool OnMouseMove(TelvarenVector2F location, TelvarenMouseButtons buttons, TelvarenModifierKeys modifiers)
        {
            // Without Modifier1 in buttons, moving outside the client area cancels the gesture;
            // panning below needs Modifier1, capture, ClickToPan, and movement past the click
            // threshold.
            if ((((int)buttons) & ((int)TelvarenMouseButtons.Modifier1)) == 0)
            {
                // If the mouse moves outside the bounds of the image, invalidate
                // Let OnMouseUp handle if the button is still down
                if (!ClientBounds.Contains(location))
                    _mouseDownLocation = TelvarenVector2F.Empty;
            }
            else if (_viewController != null && MouseCaptured && (_viewController.ZoomPanState & ZoomPanFlags.ClickToPan) != 0 && !IsReallyClick(location))
            {
                var del1 = ClientToFrameTransform.MapPoint(_mouseDownLocation);
                var del2 = ClientToFrameTransform.MapPoint(location);
                // Always measured from the mouse-down point and offset, so the result does not
                // depend on how many moves came in between or how the transform changed meanwhile.
                _offset = _mouseDownOffset + (del1 - del2);
                // Without a timer (MinPanInterval of 0) every move redraws at once; otherwise the
                // move only marks a pan as pending for the next tick.
                if (_panTimer == null)
                {
                    DoZoom();
                }
                else
                {
                    lock (_panTimer)
                        _panPending = true;
                }
            }

            return base.OnMouseMove(location, buttons, modifiers);
        }

        protected virtual void OnZoomPanChanged()
        {
            // Every zoom or pan change is written to the settings service before listeners are
            // told.
            SaveCurrentZoomPanSettings();

            RaiseEvent(ZoomPanChanged);
        }

        public void SetViewZoomPanSettings(TelvarenZoomMode newZoomMode, TelvarenVector2F newROISize, TelvarenVector2F newOffset)
        {
            // Values equal to the current ones are ignored, so no DoZoom or event runs and saved
            // settings echoed back by the service stop here.
            if (_zoomMode != newZoomMode || _roiSize != newROISize || _offset != newOffset)
            {
                _zoomMode = newZoomMode;
                _roiSize = newROISize;
                _offset = newOffset;
                // Apply the new zoom/pan before raising the notification event.
                DoZoom();
            }
        }

        #endregion

        #region Orientation Handling
        protected virtual void OnFlipRotateChanged()
        {
            SaveCurrentFlipRotateSettings();

            RaiseEvent(FlipRotateChanged);
        }

        public void SetFlipRotate(bool newFlip, int newRotates)
        {
            // Keeps only quarter turns 0..3 before comparing, e.g. 5 is treated as 1, so values
            // that differ by whole turns cause no change.
            newRotates &= 3;
            if ((Flip != newFlip) || (Rotates != newRotates))
            {
                // Fields are set directly rather than through Flip and Rotates, so a change to
                // both gives one DoZoom and one FlipRotateChanged.
                _flipRotateOp.Flip = newFlip;
                _flipRotateOp.Rotates = newRotates;
                DoZoom();
                OnFlipRotateChanged();
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the minumim permitted zoom factor.
        /// </summary>
        public float ZoomMin
        {
            get
            {
                return _zoomMin;
            }
            set
            {
                _zoomMin = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum permitted zoom factor.
        /// </summary>
        public float ZoomMax
        {
            get
            {
                return _zoomMax;
            }
            set
            {
                _zoomMax = value;
            }
        }

        public long MinPanInterval
        {
            get { return _minPanInterval; }
            // Negative values are stored as 0, which makes OnMouseDown skip the throttle timer.
            set { _minPanInterval = Math.Max(0, value); }
        }

        /// <summary>
        /// Gets roi region.
        /// </summary>
        public TelvarenVector2F ROISize
        {
            get
            {
                // Example: an empty ROI in Fit mode on a 640x480 frame returns 640x480; in Manual
                // mode it returns (1,1), which DoZoom reads as a scale of 1.
                return (_roiSize.IsEmpty)
                    ? ((ZoomMode == TelvarenZoomMode.Manual)
                        ? new TelvarenVector2F(1, 1)
                        : (TelvarenVector2F)ValidBounds.Size)
                    : _roiSize;
            }
            set
            {
                // The setter stores the value and notifies but does not call DoZoom, so Scale and
                // the transform stay as they were until the next DoZoom.
                if (_roiSize != value)
                {
                    _roiSize = value;
                    OnZoomPanChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the pan offset.
        /// </summary>
        public TelvarenVector2F Offset
        {
            get
            {
                return _offset;
            }
            set
            {
                // Like ROISize, this stores and notifies without confining the offset or
                // rebuilding the transform; DoZoom does both.
                if (_offset != value)
                {
                    _offset = value;
                    OnZoomPanChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the zoom mode.
        /// </summary>
        public TelvarenZoomMode ZoomMode
        {
            get
            {
                return _zoomMode;
            }
            set
            {
                if (_zoomMode != value)
                {
                    // Throws ArgumentException for a mode outside ZoomModesSupported; switching
                    // modes clears ROI and offset so the new mode starts from its default view.
                    if ((value & ZoomModesSupported) == 0)
                        throw new ArgumentException("Invalid zoom mode");
                    _zoomMode = value;
                    _roiSize = TelvarenVector2F.Empty;
                    _offset = TelvarenVector2F.Empty;
                    DoZoom();
                }
            }
        }

        /// <summary>
        /// Gets the orientation of the image.
        /// </summary>
        public ITelvarenOrthogonalOperation FlipRotateOp
        {
            get { return _flipRotateOp; }
        }

        protected TelvarenOrthogonalOperation IntrinsicFlipRotateOp
        {
            get
            {
                return _intrinsicFlipRotateOp;
            }
            set
            {
                if (_intrinsicFlipRotateOp != value)
                {
                    // A copy is stored, so later changes to the caller's object do not reach the
                    // view; FlipRotateChanged is raised without saving, because the intrinsic
                    // orientation is not persisted.
                    _intrinsicFlipRotateOp = new TelvarenOrthogonalOperation(value);
                    DoZoom();
                    RaiseEvent(FlipRotateChanged);
                }
            }
        }

        public bool Flip
        {
            get
            {
                return _flipRotateOp.Flip;
            }
            set
            {
                if (_flipRotateOp.Flip != value)
                {
                    _flipRotateOp.Flip = value;
                    DoZoom();
                    OnFlipRotateChanged();
                }
            }
        }

        public int Rotates
        {
            get
            {
                return _flipRotateOp.Rotates;
            }
            set
            {
                // Masks to 0..3, so -1 becomes 3 and 4 becomes 0; the comparison runs after
                // masking.
                int newValue = value & 0x03;
                if (_flipRotateOp.Rotates != newValue)
                {
                    _flipRotateOp.Rotates = newValue;
                    DoZoom();
                    OnFlipRotateChanged();
                }
            }
        }

        /// <summary>
        /// Gets the set of allowed zoom modes.
        /// </summary>
        public virtual TelvarenZoomMode ZoomModesSupported
        {
            get { return TelvarenZoomMode.Manual | TelvarenZoomMode.Fill | TelvarenZoomMode.Fit; }
        }

        protected override void OnFrameBoundsChanged()
        {
            // An empty frame is skipped here, while DoZoom itself also returns early in Fit and
            // Fill modes when ValidBounds has no size.
            if (!FrameBounds.IsEmpty)
                DoZoom();

            base.OnFrameBoundsChanged();
        }


        protected override void OnClientBoundsChanged()
        {
            DoZoom();
            base.OnClientBoundsChanged();
        }

        /// <summary>
        /// Returns the pixel size the content occupies in the client area. Example: client 800x600
        /// with 400x400 content gives xscale 2 and yscale 1.5; Fit takes the smaller and returns
        /// 600x600, while Fill takes the larger and returns 800x800.
        /// </summary>
        protected TelvarenVector2 GetDrawnContentSize(TelvarenVector2F contentSize)
        {
            TelvarenVector2F sisize;
            float xscale, yscale;
            bool scaleToFill;

            // With no usable content size, the whole client area is returned.
            if (contentSize.X <= 0 || contentSize.Y <= 0)
                return ((TelvarenVector2F)ClientBounds.Size).Floor();

            // A quarter-turned view shows the content's width vertically, so the axes are swapped
            // before they are compared with the client size.
            sisize = IsSideways
                ? new TelvarenVector2F(contentSize.Y, contentSize.X)
                : contentSize;

            if (ZoomMode == TelvarenZoomMode.Manual)
            {
                return (sisize * Scale).Round();
            }

            xscale = ClientBounds.SizeX / sisize.X;
            yscale = ClientBounds.SizeY / sisize.Y;

            // True means the height scale wins: Fit picks it when it is the smaller scale, Fill
            // when it is the larger.
            scaleToFill = (ZoomMode == TelvarenZoomMode.Fit) ? (yscale < xscale) : (xscale < yscale);

            if (scaleToFill)
            {
                // The 0.01 nudges values that come out a hair under a whole pixel, so truncation
                // does not lose that pixel.
                return new TelvarenVector2((int)(sisize.X * yscale + .01f), (int)ClientBounds.SizeY);
            }

            return new TelvarenVector2((int)ClientBounds.SizeX, (int)(sisize.Y * xscale + .01f));
        }

        private bool IsReallyClick(TelvarenVector2F location)
        {
            // A release counts as a click only within 400 ms and less than 25 client pixels of the
            // mouse-down point.
            if (Environment.TickCount < _mouseDownTime + 400 && (location - _mouseDownLocation).Length < 25.0f)
                return true;
            return false;
        }

        private void ZoomOut()
        {
            // Rounded to two decimals so a scale such as 0.9999 is treated as 1 when the step size
            // is chosen.
            float oldScale = (float)Math.Round(Scale, 2);

            if (oldScale > ZoomMin)
            {
                if (GetContentBounds() == TelvarenRectangleF.Empty)
                    return;

                float zoomStep;

                // Unlike ZoomIn, the limits here are inclusive, so from exactly 2.0 the step out
                // is 0.25 while the step in is 0.5.
                if (oldScale <= 1)
                    zoomStep = 0.1f;
                else if (oldScale <= 2)
                    zoomStep = 0.25f;
                else if (oldScale <= 4)
                    zoomStep = 0.5f;
                else
                    zoomStep = 1f;

                // Goes to the next lower multiple of the step. From 1.5 with step 0.25: ceil(6 -
                // 0.0001) = 6, minus 1, times 0.25 gives 1.25. From 1.0 with step 0.1 it gives
                // 0.9. The small epsilon keeps an exact multiple from being skipped.
                float newScale = (float)((Math.Ceiling((oldScale / zoomStep) - 0.0001f) - 1) * zoomStep);

                PanAndScale(_mouseDownLocation, newScale);
            }
        }

        private void ZoomIn()
        {
            float oldScale = (float)Math.Round(Scale, 2);

            if (oldScale < ZoomMax)
            {
                if (GetContentBounds() == TelvarenRectangleF.Empty)
                    return;

                float zoomStep;
                if (oldScale < 1.0f)
                    zoomStep = 0.1f;
                else if (oldScale < 2.0f)
                    zoomStep = 0.25f;
                else if (oldScale < 4.0f)
                    zoomStep = 0.5f;
                else
                    zoomStep = 1.0f;

                // Goes to the next higher multiple of the step. From 1.3 with step 0.25: floor(5.2
                // + 0.0001) = 5, plus 1, times 0.25 gives 1.5. From 0.95 with step 0.1 it gives
                // 1.0, landing back on the coarser grid.
                float newScale = (float)((Math.Floor((oldScale / zoomStep) + 0.0001f) + 1) * zoomStep);

                PanAndScale(_mouseDownLocation, newScale);
            }
        }

        /// <summary>
        /// Zooms about the given client point so the frame point under it stays under it. Example
        /// on one axis: source point 100, current view center 200, scale going from 1 to 2; the new
        /// center is 100 + 100 * 0.5 = 150, leaving the source point at the same screen spot.
        /// </summary>
        private void PanAndScale(TelvarenVector2F location, float newScale)
        {
            // Which point of the image?
            TelvarenVector2F src = ClientToFrameTransform.MapPoint(location - __halfPixel);
            // Where is the image now?
            TelvarenVector2F center = ValidBounds.Center + _offset;
            // Where should it be?
            TelvarenVector2F dest = src + ((center - src) * (Scale / newScale));

            // Compute the new offset
            _offset = dest - ValidBounds.Center;

            if (this.ZoomMode == TelvarenZoomMode.Manual)
            {
                // In Manual mode the ROI holds the scale as an X:Y ratio, which DoZoom reads back
                // as X/Y, e.g. (2,1) gives a scale of 2.
                this._roiSize = new TelvarenVector2F(newScale, 1);
            }
            else
            {
                // In Fit and Fill modes the ROI is the frame area that fills the client at the new
                // scale, e.g. an 800x600 client at scale 2 gives 400x300, which
                // GetDrawnContentSize scales back to 800x600.
                var size = ClientBounds.Size / newScale;
                size = IsSideways
                    ? new TelvarenVector2F(size.Y, size.X)
                    : size;
                this._roiSize = size;
            }

            DoZoom();

            // We've just changed the offset so tell everyone to redraw
            OnInvalidated();
        }

        private void DoZoom()
        {
            // While in Standby only the flag is set; InternalDraw runs DoZoom once the view is
            // active again.
            if (this.Standby)
            {
                _doZoomPending = true;
                return;
            }

            // Ensure the offset is valid
            TelvarenVector2F center = ValidBounds.Center;
            // Pulls the view center back inside ValidBounds, so a pan cannot move the center of
            // view off the frame.
            _offset = ValidBounds.Confine(center + _offset) - center;

            if (ZoomMode == TelvarenZoomMode.Manual)
            {
                // The guard on Y keeps a zero denominator from producing an infinite or undefined
                // scale.
                Scale = (ROISize.Y > 0) ? ROISize.X / ROISize.Y : 1;
            }
            else
            {
                if (ValidBounds.SizeX <= 0 || ValidBounds.SizeY <= 0)
                    return;


                // Scale is drawn pixels per ROI unit along the ROI's X axis; when sideways that
                // axis is shown vertically, so sz.Y is used. Example: 600 drawn pixels for a
                // 400-wide ROI gives 1.5.
                TelvarenVector2F sz = (TelvarenVector2F)GetDrawnContentSize(ROISize);
                this.Scale = IsSideways
                    ? sz.Y / ROISize.X
                    : sz.X / ROISize.X;
            }

            SetFrameToClientTransform();

            // Raises the transform-changed notification for a DoZoom deferred in Standby, and for
            // a transform that equals the previous default one.
            if (_doZoomPending)
            {
                _doZoomPending = false;
                OnFrameToClientTransformChanged();
            }

            OnZoomPanChanged();
        }

        protected virtual TelvarenRectangleF ValidBounds { get { return FrameBounds; } }

        private void SetFrameToClientTransform()
        {
            // With no client area, a default transform is installed and marked as assumed, so the
            // next real transform is recognized as the first one.
            if (ClientBounds.IsZeroSize)
            {
                FrameToClientTransform = new TelvarenTransform2DLinear();
                _usingAssumedTransform = true;
                return;
            }

            try
            {
                ITelvarenTransform2DLinear xf =
                    new TelvarenTransform2DLinear(TelvarenVector2F.Empty - (ValidBounds.Center + _offset), 1, 1);
                if (!_intrinsicFlipRotateOp.IsEmpty)
                    xf = _intrinsicFlipRotateOp.GetTransform().Combine(xf) as ITelvarenTransform2DLinear;
                if (!_flipRotateOp.IsEmpty)
                    xf = _flipRotateOp.GetTransform().Combine(xf) as ITelvarenTransform2DLinear;
                // Last piece: scales by Scale and moves the origin to the client center less half
                // a pixel, so the viewed frame point lands in the middle of the client area.
                xf = (new TelvarenTransform2DLinear(ClientBounds.Center - __halfPixel, Scale, Scale)).Combine(xf) as ITelvarenTransform2DLinear;

                // _doZoomPending is intended to protect against bad allocation errors when the ZoomPanView layout changes internally
                // without the TelvarenViewAllocator's knowledge. We still need to raise the FrameToClientTransformChanged event in this case.
                _doZoomPending |= (_usingAssumedTransform && xf == FrameToClientTransform);
                // From here on the transform is computed and no longer assumed, until the client
                // area collapses or building one fails.
                _usingAssumedTransform = false;
                FrameToClientTransform = xf;
            }
            catch (Exception ex)
            {
                TelvarenTrace.TraceError("SetFrameToClientTransform Error:" + ex.Message);
                // On failure the default transform is used, so the view keeps drawing instead of
                // leaving a partly built transform in place.
                FrameToClientTransform = new TelvarenTransform2DLinear();
                _usingAssumedTransform = true;
            }
        }

        /// <summary>
        /// XOR, because two sideways orientations (intrinsic and user) add up to a half turn, which
        /// leaves the axes unswapped.
        /// </summary>
        protected bool IsSideways { get { return _flipRotateOp.IsSideways ^ _intrinsicFlipRotateOp.IsSideways; } }

        #endregion
    }
}
