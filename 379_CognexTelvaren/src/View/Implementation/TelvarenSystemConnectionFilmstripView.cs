/*
 * Combines a system-connection view with an optional filmstrip strip below it, inside one
 * aggregate view. The constructor always builds the connection view. When the filmstrip is
 * enabled, it also builds the filmstrip, wires the filmstrip's save, clear and freeze events, and
 * follows the connected system's multi-camera service so the filmstrip tracks the active camera.
 * Filmstrip events are passed on to a handle service, which is looked up through the container
 * chain each time an event fires. ResizeLayout runs again on every client-bounds change and splits
 * the bounds between the two children; mouse events go to whichever visible, enabled child
 * contains the point.
 */
using System;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Framework;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.View;

using System.Windows.Automation.Provider;

namespace Cognex.Telvaren.View.Implementation
{
    public class TelvarenSystemConnectionFilmstripView : TelvarenAggregateView
    {
        readonly TelvarenSystemConnectionView _connectionView;
        readonly TelvarenFilmstripView _filmstrip;
        readonly ITelvarenMultiCameraSensorService _mcss;
        /// <summary>
        /// Width threshold for the filmstrip: ResizeLayout shows it only when the client width is
        /// strictly greater than this value.
        /// </summary>
        const int MinSizeX = 180;

        /// <summary>
        /// Kept alongside _filmstrip because _filmstrip stays null when this is false, and
        /// ResizeLayout checks both before giving the filmstrip space.
        /// </summary>
        readonly bool _enablefilmstrip;

        public TelvarenSystemConnectionFilmstripView(TelvarenSystemConnection connection, 
                                                bool showDetailView, bool showName, 
                                                bool showAnnotation, bool showStatusEvents, 
                                                TelvarenStatusLevelStyle statusLevelStyle,
                                                bool saveImagesVisible, bool enableFilmstrip)
        {
            _connectionView = new TelvarenSystemConnectionView(connection, showDetailView, showName, showAnnotation, showStatusEvents, statusLevelStyle);
            _connectionView.Container = this;

            _enablefilmstrip = enableFilmstrip;

            if (_enablefilmstrip)
            {
                _filmstrip = new TelvarenFilmstripView();
                _filmstrip.StatusLevelStyle = statusLevelStyle;
                _filmstrip.SaveImagesVisible = saveImagesVisible;
                _filmstrip.SaveImagesEnabled = saveImagesVisible;
                _filmstrip.Container = this;
                // Lays out as soon as the filmstrip exists. Unless the filmstrip already has a
                // results queue and the width exceeds MinSizeX, this gives the connection view the
                // full bounds and hides the filmstrip.
                ResizeLayout();

                _filmstrip.SaveImagesClicked += new EventHandler(_filmstrip_SaveImagesClicked);
                _filmstrip.ClearImagesClicked += new EventHandler(_filmstrip_ClearImagesClicked);

                _filmstrip.FrozenChanging += new EventHandler(_filmstrip_FrozenChanging);
                _filmstrip.FrozenChanged += new EventHandler(_filmstrip_FrozenChanged);
                // A plain click on the filmstrip reaches the same handler as a freeze change, so
                // the handle service gets a FrozenChanged notification for both.
                _filmstrip.Click += new EventHandler(_filmstrip_FrozenChanged);

                SetResultQueuService(typeof(ITelvarenResultsQueueService));
                AddView(_filmstrip);

                // Casting to object makes the null test a reference comparison, bypassing any
                // overloaded equality operator on the system type.
                if (connection != null && (object)connection.ConnectedSystem != null)
                {
                    // ConnectedSystem must implement ITelvarenServiceProvider, or this cast throws
                    // and construction fails.
                    this._mcss = ((ITelvarenServiceProvider)connection.ConnectedSystem).GetService(typeof(ITelvarenMultiCameraSensorService)) as ITelvarenMultiCameraSensorService;
                    // The as-cast gives null when the system has no multi-camera service. The
                    // filmstrip then keeps its default camera index and never receives
                    // camera-change updates.
                    if (_mcss != null)
                    {
                        this._filmstrip.CameraIndex = this._mcss.ActiveCamera;
                        this._mcss.ActiveCameraChanged += new EventHandler(this._mcss_ActiveCameraChanged);
                    }
                }
            }
            AddView(_connectionView);
        }

        /// <summary>
        /// Resolved again on every access rather than cached, so it reflects the current parent.
        /// The presenter is the grandparent when the direct container is a tiled view, otherwise
        /// the container itself. The result is null if no presenter is found or the presenter's
        /// container is not a service provider, and every filmstrip handler then does nothing.
        /// </summary>
        ITelvarenFilmstripHandleService FilmstripHandleService
        {
            get
            {
                ITelvarenComponent componentPresenter = null;
                if (this.Container is TelvarenTiledView)
                {
                    if ((this.Container as TelvarenTiledView).Container is ITelvarenComponent)
                    {
                        componentPresenter = (this.Container as TelvarenTiledView).Container as ITelvarenComponent;
                    }
                }
                else if (this.Container is ITelvarenComponent)
                {
                    componentPresenter = this.Container as ITelvarenComponent;
                }

                // The object cast again forces a reference null check on the presenter.
                if ((object)componentPresenter != null && componentPresenter.Container is ITelvarenServiceProvider)
                {
                    return (ITelvarenFilmstripHandleService)(componentPresenter.Container as ITelvarenServiceProvider).GetService(typeof(ITelvarenFilmstripHandleService));
                }
                return null;
            }
        }

        void _filmstrip_FrozenChanged(object sender, EventArgs e)
        {
            var fsHandlService = this.FilmstripHandleService;
            if (fsHandlService != null)
            {
                fsHandlService.FrozenChanged();
            }
        }

        void _filmstrip_FrozenChanging(object sender, EventArgs e)
        {
            var fsHandlService = this.FilmstripHandleService;
            if (fsHandlService != null)
            {
                fsHandlService.FrozenChanging();
            }
        }

        void _filmstrip_SaveImagesClicked(object sender, EventArgs e)
        {
            var fsHandlService = this.FilmstripHandleService;
            if (fsHandlService != null)
            {
                // The save is keyed to the connection shown in the connection view, not to the
                // filmstrip's results queue.
                fsHandlService.BeginSave(_connectionView.Connection);
            } 
        }

        void _filmstrip_ClearImagesClicked(object sender, EventArgs e)
        {
            var fsHandlService = this.FilmstripHandleService;
            if (fsHandlService != null)
            {
                // _filmstrip is non-null here because this handler is only attached when the
                // filmstrip was created.
                fsHandlService.ClearImages(_filmstrip.ResultsQueue);
            }
            
        }

        void _mcss_ActiveCameraChanged(object sender, EventArgs e)
        {
            // Both fields are checked because the handler reads the active camera from the service
            // and writes it to the filmstrip.
            if (this._filmstrip != null && this._mcss != null)
            {
                this._filmstrip.CameraIndex = this._mcss.ActiveCamera;
            }
        }

        public void ShowView(string browseName)
        {
            _connectionView.ShowView(browseName);
        }

        public string ViewName
        {
            get
            {
                return _connectionView.ViewName;
            }
        }

        /// <summary>
        /// Dropping the queue also affects layout: the next ResizeLayout sees no results queue,
        /// hides the filmstrip and gives the connection view the full bounds. Layout is not rerun
        /// here.
        /// </summary>
        public void ClearResultQueue()
        {
            if (_filmstrip != null)
            {
                _filmstrip.ResultsQueue = null;
            }
        }


        /// <summary>
        /// Example: with bounds at (0,0) of size 400x300, the connection view gets 400x246 at (0,0)
        /// and the filmstrip gets 394x54 at (6,246), inset 6 from the left. The early return skips
        /// the fallback below. With a width of 180 or less, or with no filmstrip or queue, the
        /// connection view gets the full 400x300 and the filmstrip is hidden.
        /// </summary>
        public void ResizeLayout()
        {
            if (_filmstrip != null && _filmstrip.ResultsQueue != null)
            {
                if (this.ClientBounds.SizeX > MinSizeX && _enablefilmstrip)
                {
                    _connectionView.ClientBounds = new TelvarenRectangleF(ClientBounds.Location, new TelvarenVector2F(this.ClientBounds.SizeX, this.ClientBounds.SizeY - 54));
                    _filmstrip.ClientBounds = new TelvarenRectangleF(new TelvarenVector2F(this.ClientBounds.Location.X + 6, this.ClientBounds.Location.Y + this.ClientBounds.SizeY - 54), new TelvarenVector2F(this.ClientBounds.SizeX - 6, 54));
                    _filmstrip.Visible = true;
                    return;
                }
            }
            _connectionView.ClientBounds = new TelvarenRectangleF(ClientBounds.Location, new TelvarenVector2F(this.ClientBounds.SizeX, this.ClientBounds.SizeY));
            if (_filmstrip != null)
            {
                _filmstrip.Visible = false;
            }
        }

        public TelvarenSystemConnectionView ConnectionView
        {
            get
            {
                return _connectionView;
            }
        }

        /// <summary>
        /// Setting Enabled forwards the value to the connection view only; the filmstrip's own
        /// Enabled flag is left unchanged.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                _connectionView.Enabled = value;
                base.Enabled = value;
            }
        }

        protected override void OnClientBoundsChanged()
        {
            base.OnClientBoundsChanged();
            // Runs after the base update so the layout reads the new ClientBounds.
            ResizeLayout();
        }

        /// <summary>
        /// The filmstrip is tested first, so it wins any overlap with the connection view. Returns
        /// false when no enabled, visible child contains the point.
        /// </summary>
        public override bool OnMouseUp(TelvarenVector2F location, TelvarenMouseButtons buttons, TelvarenModifierKeys modifiers)
        {
            if (_filmstrip != null)
            {
                if (_filmstrip.ClientBounds.Contains(location) && _filmstrip.Enabled && _filmstrip.Visible)
                {
                    return _filmstrip.OnMouseUp(location, buttons, modifiers);
                }
            }
            if (_connectionView != null)
            {
                if (_connectionView.ClientBounds.Contains(location) && _connectionView.Enabled && _connectionView.Visible)
                {
                    return _connectionView.OnMouseUp(location, buttons, modifiers);
                }
            }
            return false;
        }

        public override bool OnMouseDown(TelvarenVector2F location, TelvarenMouseButtons buttons, int clicks, TelvarenModifierKeys modifiers)
        {
            if (_filmstrip != null)
            {
                if (_filmstrip.ClientBounds.Contains(location) && _filmstrip.Enabled && _filmstrip.Visible)
                {
                    return _filmstrip.OnMouseDown(location, buttons, clicks, modifiers);
                }
            }
            if (_connectionView != null)
            {
                if (_connectionView.ClientBounds.Contains(location) && _connectionView.Enabled && _connectionView.Visible)
                {
                    return _connectionView.OnMouseDown(location, buttons, clicks, modifiers);
                }           
            }

            // Unlike OnMouseUp, a press that no child takes is still reported as handled.
            return true;
        }
        /// <summary>
        /// The background comes from the container's paint-background service, when there is one,
        /// and is painted with a zero offset before the base draw so the children render over it.
        /// </summary>
        protected override void InternalDraw(ITelvarenSurface surface)
        {
            if (this.Container is ITelvarenServiceProvider)
            {
                var pbs = (ITelvarenPaintBackgroundService)(this.Container as ITelvarenServiceProvider).GetService(typeof(ITelvarenPaintBackgroundService));
                if (pbs != null)
                {
                    pbs.PaintBackground(this.ClientBounds, new TelvarenVector2F(0, 0), surface);
                }
            }

            base.InternalDraw(surface);
        }

        public override IRawElementProviderFragment Provider
        {
            // The automation provider is created on first access and the cached fragment is
            // returned after that.
            get
            {
                return ProviderFragment ??
                    (ProviderFragment = CreateProvider("Cognex.Telvaren.Controls.UIA.View.TelvarenSystemConnectionFilmstripViewProvider"));
            }
        }
    }
}
