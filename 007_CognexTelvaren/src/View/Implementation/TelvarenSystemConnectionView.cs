/*
 * Shows one system connection as a child view taken from the connected system's view service, and
 * paints status overlays on top of it. The connection's events, the view service's
 * AvailableViewsChanged and the child view's Disposed event all lead to UpdateView. UpdateView
 * clears the old child, picks a view name (current, then the connection's DetailViewName, then a
 * default), creates the view, and falls back to a TelvarenErrorView that shows a status text.
 * InternalDraw paints the name or view-only label, a focus bar, status and state icons, an event
 * icon, a status-coloured border and a message banner. The mouse handlers copy zoom and pan
 * settings from whichever zoom-pan view captured the mouse to all the others found in the child
 * view tree.
 */
namespace Cognex.Telvaren.View.Implementation
{
    using System;
    using System.Collections.Generic;
    using Cognex.Telvaren.Core;
    using Cognex.Telvaren.ComponentModel;
    using Cognex.Telvaren.ComponentModel.Implementation;
    using Cognex.Telvaren.Diagnostics;
    using Cognex.Telvaren.Drawing;
    using Cognex.Telvaren.Geometry;
    using Cognex.Telvaren.Imaging;
    using Cognex.Telvaren.Platform;
    using Cognex.Telvaren.Services;
    using Cognex.Telvaren.UserInterface;

    /// <summary>
    /// Represents the <see cref="TelvarenView"/> that contains the TELVAREN framework's
    /// default view of any <see cref="TelvarenSystem"/>.
    /// </summary>
    public class TelvarenSystemConnectionView : TelvarenZoomPanControlView
    {
        /// <summary>
        /// Pixel sizes requested from the icon helpers; the status icon size also caps the height
        /// of the focus bar in ShowFocusMetric.
        /// </summary>
        private const int __statusIconSize = 32;
        private const int __eventIconSize = 32;
        private const int __stateIconSize = 40;
        /// <summary>
        /// The connection whose events are currently subscribed, kept apart from Content so
        /// OnContentChanged can still unsubscribe from the previous connection after Content has
        /// changed.
        /// </summary>
        private TelvarenSystemConnection _connection = null;
        /// <summary>
        /// The child view currently added by UpdateView, with MainView_Disposed attached to its
        /// Disposed event; it is replaced on every rebuild.
        /// </summary>
        private ITelvarenView _view = null;
        /// <summary>
        /// First annotating image view in the child tree, or null; InternalDraw anchors its
        /// overlays to its bounds, otherwise to this view's own bounds.
        /// </summary>
        private ITelvarenView _annotationFrameView;
        /// <summary>
        /// Browse name of the selected view; null until ShowView or UpdateView picks one, and after
        /// a successful creation it holds the created view's own BrowseName.
        /// </summary>
        private string _viewName = null;
        /// <summary>
        /// When true, UpdateView defaults to "DefaultSingleSystem" instead of "DefaultMultiSystem",
        /// and view changes are written back to the connection's DetailViewName.
        /// </summary>
        private readonly bool _showDetailView;
        private readonly bool _showName;
        private readonly bool _showAnnotation;
        private readonly bool _showStatusEvents;
        /// <summary>
        /// Static, so all instances share it; it counts verbose draw traces, and timestamps are
        /// written once it passes 20, that is on every 21st traced draw.
        /// </summary>
        private static int __timestampCount = 0;
        /// <summary>
        /// Style handed to TelvarenDrawing.GetStatusImage when the status icon is drawn.
        /// </summary>
        private readonly TelvarenStatusLevelStyle _statusLevelStyle;

        /// <summary>
        /// Specifies whether or not the reset of the power progress state should
        /// occur when a new image is received. This is an operator interface decision.
        /// By default, this property is false.
        /// </summary>
        public static bool ResetResetPowerStateOnNewImage;

        /// <summary>
        /// Initializes a new instance with the connection specified.
        /// </summary>
        public TelvarenSystemConnectionView(TelvarenSystemConnection connection,
                                       bool showDetailView,
                                       bool showAnnotation,
                                       bool showStatusEvents,
                                       TelvarenStatusLevelStyle statusLevelStyle)
            : this(connection, showDetailView, showAnnotation, showAnnotation, showStatusEvents, statusLevelStyle)
        {
        }

        /// <summary>
        /// Initializes a new instance with the connection specified.
        /// </summary>
        public TelvarenSystemConnectionView(TelvarenSystemConnection connection,
                                       bool showDetailView,
                                       bool showName,
                                       bool showAnnotation,
                                       bool showStatusEvents,
                                       TelvarenStatusLevelStyle statusLevelStyle)
            : base(connection)
        {
            // The flags are stored before Connection is assigned, because assigning it sets
            // Content, and OnContentChanged then rebuilds the view, which reads these flags.
            _showDetailView = showDetailView;
            _showName = showName;
            _showAnnotation = showAnnotation;
            _showStatusEvents = showStatusEvents;
            _statusLevelStyle = statusLevelStyle;
            Connection = connection;
        }

        /// <summary>
        /// Called when <see cref="TelvarenView.Content"/> changes.
        /// </summary>
        protected override void OnContentChanged()
        {
            // Detaches from the previous connection and drops the services cached from its system,
            // so old events no longer reach this view.
            if (_connection != null)
            {
                _connection.StatusMessageChanged -=
                    Connection_StatusMessageChanged;

                _connection.ConnectedSystemChanged -=
                    Connection_ConnectedSystemChanged;

                _connection.ConnectedSystemStateChanged -=
                    Connection_ConnectedSystemStateChanged;

                _connection.StatusIconChanged -=
                    Connection_ConnectedSystemStatusChanged;

                DisposeCachedServices();
            }

            // The new connection is read back through Content, so it is null when the content is
            // null.
            _connection = this.Connection;
            if (_connection != null)
            {
                _connection.StatusMessageChanged +=
                    Connection_StatusMessageChanged;

                _connection.ConnectedSystemChanged +=
                    Connection_ConnectedSystemChanged;

                _connection.ConnectedSystemStateChanged += Connection_ConnectedSystemStateChanged;

                _connection.StatusIconChanged +=
                    Connection_ConnectedSystemStatusChanged;

                // Resolving both services here attaches AvailableViewsChanged and
                // SystemMessageChanged at once; the return values are not needed.
                GetViewService();
                GetMessageService();
            }

            // Runs for a null connection too, so the old child view is still cleared.
            UpdateView();
        }

        /// <summary>
        /// Unhooks and forgets both cached services; the next GetViewService or GetMessageService
        /// call resolves them again from the current connected system.
        /// </summary>
        private void DisposeCachedServices()
        {
            if (_viewService != null)
            {
                // AvailableViewsChanged shares the connected-system handler, so a change in the
                // list of views rebuilds the displayed view.
                _viewService.AvailableViewsChanged -= this.Connection_ConnectedSystemChanged;
                _viewService = null;
            }

            if (_messageService != null)
            {
                _messageService.SystemMessageChanged -= this.Connection_SystemMessageChanged;
                _messageService = null;
            }
        }

        private ITelvarenViewService _viewService;
        private ITelvarenSystemMessageService _messageService;

        /// <summary>
        /// Lazily resolves the view service from the connected system and attaches
        /// AvailableViewsChanged once per resolution; a null result is not cached, so every later
        /// call tries again while the system exists.
        /// </summary>
        private ITelvarenViewService GetViewService()
        {
            if (_viewService == null
                && _connection != null
                && _connection.ConnectedSystem != null)
            {
                _viewService = _connection
                    .ConnectedSystem.GetService(typeof(ITelvarenViewService))
                    as ITelvarenViewService;

                if (_viewService != null)
                {
                    _viewService.AvailableViewsChanged +=
                        this.Connection_ConnectedSystemChanged;
                }
            }

            return _viewService;
        }

        /// <summary>
        /// Same lazy pattern as GetViewService, for the system message service and its
        /// SystemMessageChanged event.
        /// </summary>
        private ITelvarenSystemMessageService GetMessageService()
        {
            if (_messageService == null
                && _connection != null
                && _connection.ConnectedSystem != null)
            {
                _messageService = _connection
                    .ConnectedSystem.GetService(typeof(ITelvarenSystemMessageService))
                    as ITelvarenSystemMessageService;
                if (_messageService != null)
                    _messageService.SystemMessageChanged += Connection_SystemMessageChanged;
            }
            return _messageService;
        }

        /// <summary>
        /// Gets the view specification name used for the displayed view.
        /// </summary>
        public string ViewName
        {
            get
            {
                return _viewName;
            }
        }

        /// <summary>
        /// Gets or sets the connection managed by the view.
        /// </summary>
        public TelvarenSystemConnection Connection
        {
            get
            {
                // Yields null when Content holds anything other than a TelvarenSystemConnection;
                // ValidateContent admits only null or a connection.
                return this.Content as TelvarenSystemConnection;
            }
            set
            {
                this.Content = value;
            }
        }

        /// <summary>
        /// Determines whether the view supports the 
        /// specified type of model.
        /// </summary>
        /// <param name="value">The model to validate.</param>
        /// <returns>True if the model is supported;
        /// false, otherwise.</returns>
        protected override bool ValidateContent(object value)
        {
            return (value == null
                || value is TelvarenSystemConnection);
        }

        /// <summary>
        /// Clearing Connection goes through OnContentChanged, which unsubscribes the connection
        /// events and releases the cached services before base disposal; the IsDisposed check keeps
        /// a second Dispose from repeating this.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.IsDisposed)
            {
                this.Connection = null;
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Exceptions from the rebuild are swallowed so they do not propagate back into whoever
        /// raised the event.
        /// </summary>
        private void Connection_ConnectedSystemChanged(object sender, EventArgs e)
        {
            try
            {
                this.UpdateView();
            }
            catch
            {
            }
        }

        /// <summary>
        /// The system message is only read while painting, in InternalDraw's banner, so a repaint
        /// is enough.
        /// </summary>
        private void Connection_SystemMessageChanged(object sender, EventArgs e)
        {
            try
            {
                this.OnInvalidated();
            }
            catch { }
        }

        private void Connection_ConnectedSystemStateChanged(object sender, TelvarenConnectedSystemStateChangedEventArgs e)
        {
            // A transition into or out of Unknown rebuilds the view; any other state change only
            // repaints, because InternalDraw reads the state on each paint.
            if (e.CurrentState == TelvarenSystemState.Unknown || e.NewState == TelvarenSystemState.Unknown)
                UpdateView();
            else
                OnInvalidated();
        }

        private void Connection_ConnectedSystemStatusChanged(object sender, EventArgs e)
        {
            OnInvalidated();
        }

        private void Connection_StatusMessageChanged(object sender, EventArgs e)
        {
            // Only the error view displays the connection's status message, so other child views
            // ignore this event.
            if (_view is TelvarenErrorView && !base.IsDisposed)
            {
                ((TelvarenErrorView)_view).Text = _connection.StatusMessage;
            }
        }

        /// <summary>
        /// Gets whether or not showing the next view is currently enabled.
        /// </summary>
        public bool ShowNextViewEnabled
        {
            // True only when the view service lists more than one view, matching the case in which
            // ShowNextView does anything.
            get
            {
                if (!IsDisposed)
                {
                    if (this._connection.ConnectedSystem != null
                        && this.GetViewService() != null)
                    {
                        ITelvarenNamedItem[] viewList = this.GetViewService().AvailableViews;
                        if (viewList.Length > 1)
                            return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Indidates that one or more views was updated.  The view may
        /// have been updated via a call to UpdateView
        /// </summary>
        public event EventHandler ViewsUpdated;

        /// <summary>
        /// If there are more than 1 view defined, shows the next view.
        /// If there is 1 view defined, that view will be redisplayed.
        /// If there are no views defined, nothing will occur.
        /// </summary>
        public void ShowNextView()
        {
            // Cycles through AvailableViews. With views A, B, C and _viewName "B" the index
            // becomes 1 and C is shown; from "C" it wraps to A; a name not in the list also starts
            // at A. With one view or none, nothing changes.
            if (!this.IsDisposed)
            {
                if (this._connection.ConnectedSystem != null
                    && this.GetViewService() != null)
                {
                    ITelvarenNamedItem[] viewList =
                        this.GetViewService().AvailableViews;
                    if (viewList.Length > 1)
                    {
                        int indexOfCurrentItem = -1;
                        for (int i = 0; i < viewList.Length; i++)
                        {
                            if (viewList[i].BrowseName == _viewName)
                            {
                                indexOfCurrentItem = i;
                                break;
                            }
                        }

                        // Index -1 (name not found) and the last index both wrap to 0.
                        if (indexOfCurrentItem < 0
                            || indexOfCurrentItem == viewList.Length - 1)
                        {
                            indexOfCurrentItem = 0;
                        }
                        else
                        {
                            ++indexOfCurrentItem;
                        }

                        _viewName = this.GetViewService().AvailableViews[indexOfCurrentItem].BrowseName;
                        // In detail mode the choice is stored on the connection, where UpdateView
                        // looks first when _viewName is null.
                        if (_showDetailView)
                            _connection.DetailViewName = _viewName;
                        this.UpdateView();
                    }
                }
            }
        }

        /// <summary>
        /// In TELVAREN systems which provide 1 or more views, goes to the
        /// specified view name.
        /// </summary>
        /// <param name="browseName">Browse Name of the view to display.</param>
        public void ShowView(string browseName)
        {
            // Selects a view by browse name and rebuilds. Without a connected system or view
            // service, or once disposed, the name is only stored for the next UpdateView; with one
            // listed view or none, the call does nothing.
            if (!this.IsDisposed
                && this._connection.ConnectedSystem != null
                && this.GetViewService() != null)
            {
                ITelvarenNamedItem[] viewList;

                viewList = this.GetViewService().AvailableViews;
                if (viewList.Length > 1)
                {
                    int indexOfCurrentItem = -1;
                    for (int i = 0; i < viewList.Length; i++)
                    {
                        if (viewList[i].BrowseName == browseName)
                        {
                            indexOfCurrentItem = i;
                            break;
                        }
                    }

                    // A name missing from the list is probed by creating a view; the probe is
                    // disposed at once, and the name is kept only if creation succeeded.
                    if (indexOfCurrentItem == -1)
                    {
                        // The specified view wasn't in the list, so see if it
                        //  is supported by the system.
                        ITelvarenView tempView = this.TryToCreateView(browseName);
                        if (tempView == null)
                        {
                            // Specified view named isn't a valid view
                            // of the connected system.
                            return;
                        }
                        else
                        {
                            tempView.Dispose();
                            _viewName = browseName;
                        }
                    }
                    else
                    {
                        _viewName = this.GetViewService().AvailableViews[indexOfCurrentItem].BrowseName;
                    }
                    if (_showDetailView)
                        _connection.DetailViewName = _viewName;
                    this.UpdateView();
                }
            }
            else
            {
                _viewName = browseName;
            }
        }

        /// <summary>
        /// Set for the whole rebuild so nested UpdateView calls from events raised during it return
        /// immediately.
        /// </summary>
        private bool _updateViewInProgress = false;

        private void UpdateView()
        {
            if (_updateViewInProgress)
            {
                return;
            }
            _updateViewInProgress = true;
            this.BeginUpdate();
            // Restarts the running focus maximum that ShowFocusMetric grows, so the new view's
            // focus bar starts from 1.
            _focusMetricMax = 1f;
            try
            {
                // The Disposed handler is detached before ClearViews so that disposing the old
                // child does not call MainView_Disposed and start another rebuild.
                if (_view != null)
                {
                    _view.Disposed -= MainView_Disposed;
                    _view = null;
                    _annotationFrameView = null;
                }

                ClearViews();

                // Returning here still runs the finally block, but skips the ViewsUpdated event at
                // the end, leaving the view empty.
                if (_connection == null)
                    return;

                string viewErrorReason = null;
                if (this._connection.ConnectedSystem != null)
                {
                    // The cached services may belong to a system that was replaced directly by
                    // this one, so they are fetched again.
                    DisposeCachedServices();
                    GetMessageService();
                    // UpdateControl follows the connected system and is null when the system
                    // offers no ITelvarenUpdateControl.
                    UpdateControl = this._connection.ConnectedSystem.GetService(typeof(ITelvarenUpdateControl))
                                        as ITelvarenUpdateControl;

                    if (this.GetViewService() != null)
                    {
                        // Name priority: the current _viewName, then the connection's
                        // DetailViewName in detail mode, then the default for the mode.
                        if (_viewName == null && _showDetailView)
                        {
                            _viewName = _connection.DetailViewName;
                        }

                        if (_viewName == null)
                        {
                            _viewName = _showDetailView ? "DefaultSingleSystem" : "DefaultMultiSystem";
                        }

                        try
                        {
                            // TryToCreateView returns null when creation throws, so a bad name
                            // falls back to the mode's default name before the error view is used.
                            _view = this.TryToCreateView(_viewName);

                            if (_view == null)
                            {
                                _viewName = _showDetailView ? "DefaultSingleSystem" : "DefaultMultiSystem";
                                _view = this.TryToCreateView(_viewName);
                            }

                            if (_view != null)
                            {
                                _view.Disposed += MainView_Disposed;
                                // Adopting the view's own BrowseName keeps _viewName comparable
                                // with the AvailableViews entries used in ShowNextView.
                                _viewName = _view.BrowseName;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Exceptions that escape TryToCreateView land here, and this reason
                            // replaces the status message in the error view.
                            viewErrorReason = Strings.UnableToCreateAViewOfTheSystem;
                            TelvarenTrace.TraceError(ex.GetType().Name + " while creating a view\n" + ex.Message);
                        }
                    }
                }
                else
                {
                    // If the view service has been cached, the DefaultSingleSystem view wasn't found and we
                    // lost our connection this creates a problem where we can't find the Default views and
                    // therefore never get a system update, status update, or message.  This cached view service
                    // has to go.
                    DisposeCachedServices();
                    // Without a connected system, the update control is cleared along with the
                    // cached services.
                    UpdateControl = null;
                }

                // Reached when there is no connected system, no view service, or no view could be
                // created; the error view shows viewErrorReason if one was set, otherwise the
                // connection's status message, which Connection_StatusMessageChanged keeps
                // current.
                if (_view == null)
                {
                    _view = new TelvarenErrorView(this);
                    _view.Disposed += MainView_Disposed;
                    ((TelvarenErrorView)_view).Text = viewErrorReason == null ? _connection.StatusMessage : viewErrorReason;
                }

                // The zoom-pan list and the annotation frame are rebuilt for the new child tree
                // before it is added.
                FindAllZoomPanViews(_view);
                FindAnnotationFrameView();

                this.AddView(_view);

                // Special Case: If we are creating the default screen container provider,
                //  we need to intercept the default screen manager and use it as the default
                //  screen container
                try
                {
                    // If no screen container was provided for the screen container provider,
                    //  use the screen container of the created view.
                    if (this._connection.ConnectedSystem != null)
                    {
                        // A direct cast is used here, so a service of another type throws, and the
                        // empty catch below absorbs that.
                        ITelvarenScreenContainerProvider screenContainerProvider = (ITelvarenScreenContainerProvider)
                                                                                    _connection.ConnectedSystem.GetService(typeof(ITelvarenScreenContainerProvider));
                        if (screenContainerProvider != null)
                        {
                            // Fills the provider's container only when it has none, and only from
                            // a TelvarenView child, using that view's own ITelvarenScreenContainer
                            // service.
                            if (screenContainerProvider.ScreenContainer == null
                                && _view is TelvarenView)
                            {
                                screenContainerProvider.ScreenContainer
                                    = (ITelvarenScreenContainer)(_view as TelvarenView).GetService(typeof(ITelvarenScreenContainer));
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                // Ends the batched update and clears the reentry guard on every exit, including
                // exceptions and the early return.
                EndUpdate();
                _updateViewInProgress = false;
            }

            // Raised only after a rebuild that reached this point, not after the early return for
            // a null connection.
            if (ViewsUpdated != null)
            {
                ViewsUpdated(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// If the child is disposed from outside while this view is alive, a new child is built;
        /// during this view's own disposal the handler is only detached.
        /// </summary>
        private void MainView_Disposed(object sender, EventArgs e)
        {
            if (!IsDisposed && !IsDisposing)
            {
                UpdateView();
            }
            else if (_view != null)
            {
                _view.Disposed -= MainView_Disposed;
                _view = null;
            }
        }

        /// <summary>
        /// Called when the view is painted.
        /// </summary>
        /// <param name="surface">An ITelvarenSurface to
        /// be rendered on.</param>
        protected override void InternalDraw(ITelvarenSurface surface)
        {
            if (TelvarenTrace.Switch.TraceVerbose)
                TelvarenTrace.TraceWithTimestamp(">TelvarenSystemConnectionView.InternalDraw ", this.BrowseName);
            try
            {
                // The base class paints the child views first, so every overlay below is drawn on
                // top of them.
                base.InternalDraw(surface);

                if (this.IsDisposed)
                    return;

                ITelvarenSystem connectedSystem = this.Connection.ConnectedSystem;
                // Unknown stands in for the state when no system is connected, so the LivePending
                // checks fail and the name label gets a filled background.
                TelvarenSystemState systemState = (connectedSystem == null)
                                                    ? TelvarenSystemState.Unknown
                                                    : connectedSystem.SystemState;

                // Report user activity each time the view is drawn.
                // This is an operator interface decision.
                if (ResetResetPowerStateOnNewImage && connectedSystem != null)
                {
                    // When the static flag is set, every paint with a connected system reports
                    // user activity to the platform's activity monitor.
                    IUserActivityMonitorService service = (IUserActivityMonitorService)
                        TelvarenPlatformServices.GetPlatform().GetService(typeof(IUserActivityMonitorService));

                    service.UserActivityOccurred();
                }

                // Read-only only when the system supports access downgrading and is currently
                // downgraded.
                bool readOnlyMode = connectedSystem is ITelvarenAccessDowngradable
                                          && (connectedSystem as ITelvarenAccessDowngradable).AccessDowngraded;

                // get a handle to an annotation frame view
                FindAllZoomPanViews(_view);
                // Recomputed on every paint, so changes to the child tree made after UpdateView
                // are picked up.
                FindAnnotationFrameView();

                // Overlays are positioned in the annotating image view's bounds when one exists,
                // otherwise in this view's bounds.
                TelvarenRectangleF cr = (_annotationFrameView ?? this).ClientBounds;
                // Drawing cursor for the status icon, starting 8 right and 5 down from the frame's
                // corner.
                TelvarenRectangleF rect = new TelvarenRectangleF(cr.Location + new TelvarenVector2F(8, 5), cr.Size);

                // display the name or "view only"
                if (_showName || readOnlyMode)
                {
                    // With both flags set the text reads, for example, "Cam1 - " followed by the
                    // view-only string; read-only without showName shows only the view-only
                    // string.
                    string name = (connectedSystem == null) ? DisplayName : connectedSystem.SystemDisplayName;
                    if (readOnlyMode)
                    {
                        if (_showName)
                            name = name + " - " + Strings.ViewOnly;
                        else
                            name = Strings.ViewOnly;
                    }

                    // The label is padded 8 wide and 6 high around the measured text, which is
                    // centred in it.
                    TelvarenVector2F sizeV = surface.MeasureString(name, TelvarenFonts.SansSerifBold2);
                    sizeV.X += 8;
                    sizeV.Y += 6;
                    // The read-only label goes at the bottom-left and the name label at the
                    // top-left, each 1 pixel in. For a frame 480 high and a label 26 high, the
                    // read-only label starts at y offset 453.
                    TelvarenRectangleF rectName = readOnlyMode ?
                        new TelvarenRectangleF(cr.Location + new TelvarenVector2F(1, cr.SizeY - sizeV.Y - 1), sizeV) :
                        new TelvarenRectangleF(cr.Location + new TelvarenVector2F(1, 1), sizeV);
                    ITelvarenBrush textBrush;
                    // In LivePending the text is amber with no background; otherwise it is black
                    // on a white (read-only) or amber fill.
                    if (systemState == TelvarenSystemState.LivePending)
                    {
                        textBrush = TelvarenBrushes.Amber;
                    }
                    else
                    {
                        surface.FillRectangle(readOnlyMode ? TelvarenBrushes.White : TelvarenBrushes.Amber, rectName);
                        textBrush = TelvarenBrushes.Black;
                    }
                    surface.DrawString(name, TelvarenFonts.SansSerifBold2, textBrush, rectName,
                                       new TelvarenStringFormat(TelvarenHorizontalAlignment.Center, TelvarenVerticalAlignment.Center, TelvarenStringFormatFlags.None));
                    // The status icon cursor moves down by the label height wherever the label was
                    // placed.
                    rect.Y += rectName.SizeY;
                }

                // Without a connected system only the name label is drawn.
                if (connectedSystem == null)
                {
                    // nothing else ...
                    return;
                }

                // While live pending, only the focus bar is drawn; icons, border and banner are
                // skipped.
                if (systemState == TelvarenSystemState.LivePending)
                {
                    ShowFocusMetric(surface, cr);
                    return;
                }

                // Status stays Unknown unless the tool result service exists and has a result.
                TelvarenStatusLevel status = TelvarenStatusLevel.Unknown;
                ITelvarenToolResultService tr = connectedSystem.GetService(typeof(ITelvarenToolResultService))
                                                  as ITelvarenToolResultService;

                if (tr != null && tr.Result != null)
                {
                    status = tr.Result.StatusLevel;
                }


                // render annotation items
                if (_showAnnotation)
                {
                    // display status
                    ITelvarenImage im = TelvarenDrawing.GetStatusImage(_statusLevelStyle, status, __statusIconSize);
                    // The status icon is drawn at the cursor, at the icon's own size.
                    if (im != null)
                    {
                        rect.Size = im.Bounds.Size;
                        surface.DrawImageTransparent(im, rect, im.Bounds, TelvarenColors.Empty);
                    }

                    // display state
                    ITelvarenImage state = TelvarenDrawing.GetStateImage(systemState, __stateIconSize);
                    if (state != null)
                    {
                        // The state icon sits 8 pixels in from the top-right. For cr.LastX 640 and
                        // an icon 40 wide, x is 592.
                        TelvarenRectangleF rectState = new TelvarenRectangleF(cr.LastX - 8 - state.Bounds.SizeX, cr.Y + 8, state.Bounds.SizeX, state.Bounds.SizeY);
                        surface.DrawImageTransparent(state, rectState, state.Bounds, TelvarenColors.Empty);
                    }
                }

                if (_showStatusEvents)
                {
                    // display event
                    ITelvarenSystemEventNotificationService ens = connectedSystem.GetService(typeof(ITelvarenSystemEventNotificationService))
                                                         as ITelvarenSystemEventNotificationService;

                    if (ens != null)
                    {
                        // Only the first current event's icon is drawn, 8 pixels in from the
                        // bottom-left; an empty or null array draws nothing.
                        if (ens.CurrentEvents != null && ens.CurrentEvents.Length > 0)
                        {
                            ITelvarenImage ev = ens.CurrentEvents[0].GetIcon(new TelvarenVector2F(__eventIconSize, __eventIconSize), TelvarenPixelFormat.Unknown);

                            TelvarenRectangleF rectEvent = new TelvarenRectangleF(cr.X + 8, cr.LastY - 8 - ev.Bounds.SizeY, ev.Bounds.SizeX, ev.Bounds.SizeY);
                            surface.DrawImageTransparent(ev, rectEvent, ev.Bounds, TelvarenColors.Empty);
                        }
                    }
                }

                // highlight the connection with the status color
                ITelvarenBrush rectColor = null;
                // Maps the status to the border colour; any status not listed leaves rectColor
                // null.
                switch (status)
                {
                    case TelvarenStatusLevel.OK:
                        rectColor = TelvarenBrushes.Green;
                        break;
                    case TelvarenStatusLevel.Error:
                        rectColor = TelvarenBrushes.Red;
                        break;
                    case TelvarenStatusLevel.Warning:
                        rectColor = TelvarenBrushes.Yellow;
                        break;
                    case TelvarenStatusLevel.Unknown:
                        rectColor = TelvarenBrushes.DarkGray;
                        break;
                }

                if (_showAnnotation)
                {
                    // With annotation the border is drawn on the frame shrunk by 1 and with a last
                    // argument of 3; without annotation it uses the full frame and 0.
                    TelvarenRectangleF rectFrame = cr;
                    rectFrame.Shrink(1);
                    DrawThickBorder(surface, rectFrame, rectColor, 3, TelvarenDashStyle.Solid, 3);
                }
                else
                {
                    DrawThickBorder(surface, cr, rectColor, 3, TelvarenDashStyle.Solid, 0);

                    // If we are not in an offline state, then that means we're in an online paused state.  To let the
                    //  user know that they can do stuff, put an annotation frame in the view's frame and under the standard view frame
                    string messageString = null;

                    // States without a case leave messageString null, so the result and message
                    // services below can supply the text.
                    switch (systemState)
                    {
                        case TelvarenSystemState.FreezePending:
                            messageString = Strings.FrozenOnlineInfo;
                            break;
                        case TelvarenSystemState.SavingOnlinePending:
                        case TelvarenSystemState.SavingOnline:
                            messageString = Strings.SavingOnlineInfo;
                            break;
                        case TelvarenSystemState.FreezeQueued:
                        case TelvarenSystemState.FreezePendingOffline:
                        case TelvarenSystemState.FreezePendingOfflineSearch:
                            messageString = Strings.FrozenOfflineInfo;
                            break;
                        case TelvarenSystemState.SavingOfflinePending:
                        case TelvarenSystemState.SavingOfflinePendingSearch:
                        case TelvarenSystemState.SavingOfflinePendingSAVIA:
                            messageString = Strings.SavingOfflineInfo;
                            break;
                    }

                    // Precedence: the state message in blue, then the tool result's StatusMessage
                    // in red, then the system message service's message in red.
                    ITelvarenBrush messageBrush = TelvarenBrushes.Blue;

                    // Allow the toolresultservice to override the results so some details
                    // can be provided on poor status.
                    if (string.IsNullOrEmpty(messageString) && tr != null && tr.Result != null)
                    {
                        messageString = tr.Result.StatusMessage;
                        messageBrush = TelvarenBrushes.Red;
                    }

                    // Allow the ITelvarenSystemMessageService to override the results so some details
                    // can be provided on poor status.
                    if (string.IsNullOrEmpty(messageString) && GetMessageService() != null)
                    {
                        messageString = GetMessageService().SystemMessage;
                        messageBrush = TelvarenBrushes.Red;
                    }

                    if (!string.IsNullOrEmpty(messageString))
                    {
                        TelvarenRectangleF clientBounds = this.ClientBounds;
                        // The banner is limited to this view's own client bounds less 6 in each
                        // direction, not the annotation frame.
                        TelvarenVector2F maxRender = new TelvarenVector2F(clientBounds.SizeX - 6, this.ClientBounds.SizeY - 6);
                        string messageStringSplit = messageString;
                        TelvarenVector2F sizeV = surface.MeasureStringLtd(messageStringSplit, TelvarenFonts.SansSerifBold2, maxRender);
                        // Text wider than the limit is word-wrapped and measured again to get its
                        // height.
                        if (sizeV.X > maxRender.X)
                        {
                            // Have to break into multiple lines
                            messageStringSplit = TelvarenDrawing.ManualWordBreak(surface, messageString, TelvarenFonts.SansSerifBold2, maxRender);
                            sizeV = surface.MeasureStringLtd(messageStringSplit, TelvarenFonts.SansSerifBold2, maxRender);
                        }
                        // The banner always spans the full allowed width and is padded 6 high,
                        // placed 3 pixels in from this view's top-left on a white fill.
                        sizeV.X = maxRender.X;
                        sizeV.Y += 6;
                        TelvarenRectangleF rectName1 = new TelvarenRectangleF(this.ClientBounds.Location + new TelvarenVector2F(3, 3), sizeV);

                        surface.FillRectangle(TelvarenBrushes.White, rectName1);
                        surface.DrawString(messageStringSplit, TelvarenFonts.SansSerifBold2, messageBrush, rectName1,
                                           new TelvarenStringFormat(TelvarenHorizontalAlignment.Center, TelvarenVerticalAlignment.Center, TelvarenStringFormatFlags.None));
                    }
                }
            }
            finally
            {
                // Dump timestamps to the event log
                if (TelvarenTrace.Switch.TraceVerbose)
                {
                    TelvarenTrace.TraceWithTimestamp("<TelvarenSystemConnectionView.InternalDraw");
                    // The static counter is shared by all instances, so timestamps are written
                    // after 21 traced draws across every connection view.
                    if (++__timestampCount > 20)
                    {
                        __timestampCount = 0;
                        TelvarenTrace.WriteTimestamps();
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when there is no view service or CreateView throws; the caller owns the
        /// returned view, which ShowView disposes and UpdateView adds as the child.
        /// </summary>
        private ITelvarenView TryToCreateView(string browseName)
        {
            ITelvarenView view = null;
            if (this.GetViewService() != null)
                try
                {
                    view = this.GetViewService().CreateView(browseName);
                }
                catch
                {
                    view = null;
                }
            return view;
        }

        /// <summary>
        /// Zoom-pan views of the current child tree in depth-first order, a parent before its
        /// children; used for annotation lookup and zoom/pan syncing.
        /// </summary>
        private readonly List<TelvarenZoomPanView> _zoomPanViews = new List<TelvarenZoomPanView>();

        private void FindAllZoomPanViews(ITelvarenView view)
        {
            _zoomPanViews.Clear();
            FindZoomPanViews(view);
        }

        /// <summary>
        /// Recursive walk; a view that is both a zoom-pan view and an aggregate is added and its
        /// children are searched as well.
        /// </summary>
        private void FindZoomPanViews(ITelvarenView view)
        {
            // If we are looking at a TelvarenZoomPanView, put it in the collection for
            //  easy reference.
            TelvarenZoomPanView zpv = view as TelvarenZoomPanView;
            if (zpv != null)
                _zoomPanViews.Add(zpv);

            if (view is TelvarenAggregateView)
            {
                ITelvarenView[] ia = (view as TelvarenAggregateView).GetViews();
                foreach (ITelvarenView iv in ia)
                {
                    FindZoomPanViews(iv);
                }
            }
        }

        /// <summary>
        /// Picks the first TelvarenImageView in list order whose Annotate is set; with none, the
        /// field is reset to null so drawing falls back to this view's bounds.
        /// </summary>
        private void FindAnnotationFrameView()
        {
            foreach (TelvarenZoomPanView telvarenImageView in _zoomPanViews)
            {
                TelvarenImageView ciview = telvarenImageView as TelvarenImageView;
                if (ciview != null && ciview.Annotate)
                {
                    _annotationFrameView = ciview;
                    return;
                }
            }

            _annotationFrameView = null;
        }

        /// <summary>
        /// The zoom-pan view that captured the mouse on the last mouse down; its settings are
        /// copied to the others until mouse up.
        /// </summary>
        private TelvarenZoomPanView _primaryZoomPanView;

        /// <summary>
        /// OnMouseDown
        /// </summary>
        public override bool OnMouseDown(TelvarenVector2F location, TelvarenMouseButtons buttons, int clicks, TelvarenModifierKeys modifiers)
        {
            // The base handler runs first so a child can capture the mouse before the capture is
            // checked.
            bool rval = base.OnMouseDown(location, buttons, clicks, modifiers);
            _primaryZoomPanView = null;
            foreach (TelvarenZoomPanView cvpv in _zoomPanViews)
            {
                if (cvpv.MouseCaptured)
                {
                    _primaryZoomPanView = cvpv;
                    break;
                }
            }
            return rval;
        }

        /// <summary>
        /// OnMouseMove
        /// </summary>
        public override bool OnMouseMove(TelvarenVector2F location, TelvarenMouseButtons buttons, TelvarenModifierKeys modifiers)
        {
            // During a drag, every other zoom-pan view receives the leader's zoom mode, ROI size
            // and offset.
            bool rval = base.OnMouseMove(location, buttons, modifiers);

            // If we currently have a primary zoom/pan view, make sure the rest are up to date.
            if (_primaryZoomPanView != null)
            {
                foreach (TelvarenZoomPanView cvpv in _zoomPanViews)
                {
                    if (!ReferenceEquals(_primaryZoomPanView, cvpv))
                        cvpv.SetViewZoomPanSettings(_primaryZoomPanView.ZoomMode, _primaryZoomPanView.ROISize, _primaryZoomPanView.Offset);
                }
            }

            return rval;
        }

        /// <summary>
        /// OnMouseUp
        /// </summary>
        public override bool OnMouseUp(TelvarenVector2F location, TelvarenMouseButtons buttons, TelvarenModifierKeys modifiers)
        {
            // Repeats the copy on release, then drops the leader so later moves stop syncing.
            bool rval = base.OnMouseUp(location, buttons, modifiers);

            if (_primaryZoomPanView != null)
            {
                // Some views may not have had the MouseMove events fire, so update
                //  them on the MouseUp event.
                foreach (TelvarenZoomPanView cvpv in _zoomPanViews)
                {
                    if (!ReferenceEquals(_primaryZoomPanView, cvpv))
                        cvpv.SetViewZoomPanSettings(_primaryZoomPanView.ZoomMode, _primaryZoomPanView.ROISize, _primaryZoomPanView.Offset);
                }
                _primaryZoomPanView = null;
            }

            return rval;
        }

        /// <summary>
        /// Running focus maximum, used only when the system reports NaN for its own maximum;
        /// UpdateView resets it to 1.
        /// </summary>
        private float _focusMetricMax = 1.0f;

        private void ShowFocusMetric(ITelvarenSurface surface, TelvarenRectangleF rect)
        {
            // Any exception skips the bar for this paint instead of breaking InternalDraw.
            try
            {
                ITelvarenFocusService fs = Connection.ConnectedSystem.GetService(typeof(ITelvarenFocusService)) as ITelvarenFocusService;
                if (fs != null)
                {
                    float focus = fs.FocusMetric;

                    // NaN, zero and negative readings draw nothing.
                    if (!float.IsNaN(focus) && focus > 0)
                    {
                        float focusMax = fs.FocusMetricMax;

                        // If the system doesn't provide a max focus, we have to count on the client to provide one
                        // The default value is 1, but we will adjust that if we encounter a larger value
                        if (float.IsNaN(focusMax))
                        {
                            // The maximum only grows. With focus 2 from a start of 1 it becomes
                            // 2.5, so the bar is 80% full; a later reading of 1 keeps 2.5 and
                            // fills 40%.
                            _focusMetricMax = Math.Max(1f, Math.Max(1.25f * focus, _focusMetricMax));
                            focusMax = _focusMetricMax;
                        }

                        // Draw the bar at the bottom of the field.
                        float bottomBarHeight = (int)Math.Min(__statusIconSize, rect.SizeY / 4);
                        // The bar height is the smaller of 32 and a quarter of the frame height,
                        // truncated. For a 640x480 frame at 0,0 that is 32 high at y 448.
                        float sizeX = (int)rect.SizeX;
                        float offsetX = (int)rect.X;
                        float offsetY = (int)rect.Y + rect.SizeY - bottomBarHeight;

                        // The dark grey background spans the full width, and the green gradient
                        // over it is scaled by focus / max; readings at or above the max fill the
                        // full width.
                        surface.FillRectangle(TelvarenBrushes.DarkGray, new TelvarenRectangleF(offsetX, offsetY, sizeX, bottomBarHeight));

                        if (focus < focusMax)
                            sizeX *= focus / focusMax;

                        // Add shading to the bar
                        TelvarenDrawing.GradientFill(surface, new TelvarenRectangleF(offsetX, offsetY, sizeX, bottomBarHeight), new TelvarenGradient(TelvarenColors.DarkGreen.Darken(1), TelvarenColors.FernGreen, TelvarenAlignment.TopLeft | TelvarenAlignment.Right));
                    }
                }
            }
            catch
            {
            }
        }
    }
}
