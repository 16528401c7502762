/*
 * Combines a system connection view with an optional filmstrip that sits along the bottom edge.
 * The constructor builds the connection view and, when the filmstrip is enabled, builds the
 * filmstrip, wires its events and attaches the connected system's results queue to it.
 * ResizeLayout splits the client bounds between the two children on every bounds change, and it
 * hides the filmstrip when it has no queue or the view is too narrow. Save, clear and freeze
 * events from the filmstrip go to a handle service found through the container chain. Mouse events
 * go to whichever child contains the point, and the filmstrip is tested first.
 */
using System;
using System.ComponentModel;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.UserInterface;
using System.Windows.Automation.Provider;

namespace Cognex.Telvaren.View.Implementation
{
    public class TelvarenSystemConnectionFilmstripView : TelvarenAggregateView
    {
        #region Constants

        /// <summary>
        /// ResizeLayout shows the filmstrip only when the width is strictly greater than this
        /// value, so at exactly 180 the filmstrip is hidden.
        /// </summary>
        private const int MinSizeX = 180;

        #endregion

        #region Fields

        private readonly TelvarenSystemConnectionView _connectionView;
        private readonly TelvarenFilmstripView _filmstrip;
        /// <summary>
        /// The filmstrip is created only when this is true, so _filmstrip is null exactly when it
        /// is false.
        /// </summary>
        private readonly bool _enablefilmstrip;

        #endregion

        #region CTOR

        public TelvarenSystemConnectionFilmstripView(TelvarenSystemConnection connection,
            bool showDetailView, bool showName, bool showAnnotation, bool showStatusEvents, TelvarenStatusLevelStyle statusLevelStyle,
            bool saveImagesVisible, bool enableFilmstrip)
        {
            _connectionView = new TelvarenSystemConnectionView(connection, showDetailView, showName, showAnnotation, showStatusEvents, statusLevelStyle);
            // Setting Container on each child lets the child reach this view, and through it the
            // services that its ancestors provide.
            _connectionView.Container = this;
            _enablefilmstrip = enableFilmstrip;

            if (_enablefilmstrip)
            {
                _filmstrip = new TelvarenFilmstripView();
                _filmstrip.StatusLevelStyle = statusLevelStyle;
                _filmstrip.SaveImagesVisible = saveImagesVisible;
                _filmstrip.SaveImagesEnabled = saveImagesVisible;
                _filmstrip.Container = this;
                ResizeLayout();

                // A filmstrip click is handled by the same handler as FrozenChanged, so a click
                // also calls the service's FrozenChanged.
                _filmstrip.SaveImagesClicked += _filmstrip_SaveImagesClicked;
                _filmstrip.ClearImagesClicked += _filmstrip_ClearImagesClicked;
                _filmstrip.FrozenChanging += _filmstrip_FrozenChanging;
                _filmstrip.FrozenChanged += _filmstrip_FrozenChanged;
                _filmstrip.Click += _filmstrip_FrozenChanged;

                SetResultQueuService(typeof(ITelvarenResultsQueueService));

                // The filmstrip is added before the connection view, which is added in every case.
                AddView(_filmstrip);

            }

            AddView(_connectionView);
        }

        #endregion

        #region Helpres

        /// <summary>
        /// The service provider may sit two or three levels up. If Container is a tiled view, the
        /// component is the tiled view's own container; otherwise it is Container itself. The
        /// component's container must then provide services, as in this → tiled view → component →
        /// provider. Any break in that chain returns null.
        /// </summary>
        ITelvarenFilmstripHandleService FilmstripHandleService
        {
            get
            {
                ITelvarenComponent component = null;
                if (Container is TelvarenTiledView)
                {
                    if ((Container as TelvarenTiledView).Container is ITelvarenComponent)
                    {
                        component = (Container as TelvarenTiledView).Container as ITelvarenComponent;
                    }
                }
                else if (Container is ITelvarenComponent)
                {
                    component = Container as ITelvarenComponent;
                }

                if (component != null && component.Container is ITelvarenServiceProvider)
                {
                    ITelvarenServiceProvider sp = component.Container as ITelvarenServiceProvider;

                    ITelvarenFilmstripHandleService service = (ITelvarenFilmstripHandleService)sp.GetService(typeof(ITelvarenFilmstripHandleService));

                    return service;
                }

                return null;
            }
        }

        #endregion

        #region Filmstrip Event Handlers

        void _filmstrip_FrozenChanged(object sender, EventArgs e)
        {
            // Each handler looks up the service again at the time of the event, so it picks up the
            // current container chain, and it does nothing when no service is found.
            ITelvarenFilmstripHandleService service = FilmstripHandleService;

            if (service != null)
            {
                service.FrozenChanged();
            }
        }

        void _filmstrip_FrozenChanging(object sender, EventArgs e)
        {
            ITelvarenFilmstripHandleService service = FilmstripHandleService;
            if (service != null)
            {
                service.FrozenChanging();
            }
        }

        void _filmstrip_SaveImagesClicked(object sender, EventArgs e)
        {
            ITelvarenFilmstripHandleService service = FilmstripHandleService;

            if (service != null)
            {
                // The save is asked for on this view's connection, not on the filmstrip.
                service.BeginSave(_connectionView.Connection);
            }
        }

        void _filmstrip_ClearImagesClicked(object sender, EventArgs e)
        {
            ITelvarenFilmstripHandleService service = FilmstripHandleService;
            if (service != null)
            {
                // The filmstrip's current queue is passed, which may be null after
                // ClearResultQueue.
                service.ClearImages(_filmstrip.ResultsQueue);
            }
        }

        #endregion

        #region Methods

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
        /// This only detaches the queue. Visibility changes at the next ResizeLayout, for example
        /// when the bounds change.
        /// </summary>
        public void ClearResultQueue()
        {
            if (_filmstrip != null)
            {
                _filmstrip.ResultsQueue = null;
            }
        }

        /// <summary>
        /// Attaches the filmstrip to the results queue that the connected system offers as the
        /// given service type; call ResizeLayout afterwards.
        /// </summary>
        public void SetResultQueuService(Type serviceType)
        {
            // When the filmstrip is disabled there is nothing to attach, and the call does
            // nothing.
            if (_filmstrip != null)
            {
                ITelvarenSystem system = _connectionView.Connection != null ? _connectionView.Connection.ConnectedSystem : null;
                // A missing connection, a missing system, or a service that is not a results queue
                // all leave the filmstrip with a null queue.
                _filmstrip.ResultsQueue = (system != null) ? system.GetService(serviceType) as ITelvarenResultsQueueService : null;
            }
        }

        /// <summary>
        /// Resizes layout depending on the existence of a results queue for the filmstrip or not.
        /// </summary>
        /// <remarks>
        /// If the filmstrip exists AND has a currently attached results queue, then its layout
        /// as well as that of its' partner will be adjusted. If there is no queue
        /// attached to the filmstrip, only the currently attached detail view will be resized.
        /// </remarks>
        public void ResizeLayout()
        {
            // Both a filmstrip and an attached queue are required; otherwise control falls through
            // to the full-size layout below.
            if (_filmstrip != null && _filmstrip.ResultsQueue != null)
            {
                // If the available clinet bounds width is smaller than a certain width
                // don't show the filmstrip.
                if (ClientBounds.SizeX > MinSizeX && _enablefilmstrip)
                {
                    // The connection view keeps the full width and gives up the bottom 54 pixels.
                    // For bounds at (10,20) sized 300×200, the connection view gets (10,20) sized
                    // 300×146 and the filmstrip gets (16,166) sized 294×54.
                    _connectionView.ClientBounds
                        = new TelvarenRectangleF(ClientBounds.Location,
                            new TelvarenVector2F(ClientBounds.SizeX, ClientBounds.SizeY - 54));

                    // The filmstrip is shifted right by 6 and narrowed by 6, so it
                    // stays within the right edge.
                    _filmstrip.ClientBounds
                        = new TelvarenRectangleF(new TelvarenVector2F(this.ClientBounds.Location.X + 6,
                            this.ClientBounds.Location.Y + ClientBounds.SizeY - 54),
                            new TelvarenVector2F(ClientBounds.SizeX - 6, 54));

                    _filmstrip.Visible = true;

                    // Returning here skips the fallback that would hide the filmstrip.
                    return;
                }
            }

            // The fallback gives the connection view the whole client area.
            _connectionView.ClientBounds
                        = new TelvarenRectangleF(ClientBounds.Location,
                            new TelvarenVector2F(ClientBounds.SizeX, ClientBounds.SizeY));

            if (_filmstrip != null)
            {
                _filmstrip.Visible = false;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the connection view used in this fimstrip-connection view.
        /// </summary>
        public TelvarenSystemConnectionView ConnectionView
        {
            get
            {
                return _connectionView;
            }
        }

        /// <summary>
        /// Getter and setter of whether this view is enabled or not
        /// </summary>
        public override bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                // Only the connection view follows this setting, so the filmstrip's own Enabled
                // still decides whether the mouse handlers route to it.
                _connectionView.Enabled = value;
                base.Enabled = value;

                // Do not do anything with the filmstrip view here.
            }
        }

        #endregion

        #region Overrides

        protected override void OnClientBoundsChanged()
        {
            base.OnClientBoundsChanged();

            // Every resize splits the bounds again, so the width test in ResizeLayout runs again
            // and can show or hide the filmstrip.
            ResizeLayout();
        }

        public override bool OnMouseUp(TelvarenVector2F location, TelvarenMouseButtons buttons, TelvarenModifierKeys modifiers)
        {
            if (_filmstrip != null)
            {
                TelvarenRectangleF fsSize = _filmstrip.ClientBounds;

                // If the point lies in the filmstrip but the filmstrip is disabled or hidden,
                // control falls through to the connection view test rather than returning.
                if (fsSize.Contains(location))
                {
                    if (_filmstrip.Enabled && _filmstrip.Visible)
                    {
                        return _filmstrip.OnMouseUp(location, buttons, modifiers);
                    }
                }
            }

            if (_connectionView != null)
            {
                if (_connectionView.ClientBounds.Contains(location))
                {
                    // Mouse up is sent to the connection view only when it is enabled and visible,
                    // as with mouse down.
                    if (_connectionView.Enabled && _connectionView.Visible)
                    {
                        return _connectionView.OnMouseUp(location, buttons, modifiers);
                    }
                }
            }

            // A mouse up that no child takes is reported as unhandled.
            return false;
        }

        public override bool OnMouseDown(TelvarenVector2F location, TelvarenMouseButtons buttons, int clicks, TelvarenModifierKeys modifiers)
        {
            if (_filmstrip != null)
            {
                TelvarenRectangleF fsSize = _filmstrip.ClientBounds;

                if (fsSize.Contains(location))
                {
                    if (_filmstrip.Enabled && _filmstrip.Visible)
                    {
                        return _filmstrip.OnMouseDown(location, buttons, clicks, modifiers);
                    }
                }
            }

            if (_connectionView != null)
            {
                if (_connectionView.ClientBounds.Contains(location))
                {
                    if (_connectionView.Enabled && _connectionView.Visible)
                    {
                        return _connectionView.OnMouseDown(location, buttons, clicks, modifiers);
                    }
                }
            }

            // the mouse down is always reported as handled, even where the view is disabled
            return true;
        }

        protected override void InternalDraw(ITelvarenSurface surface)
        {
            if (Container is ITelvarenServiceProvider)
            {
                // The background comes from the container's service when there is one; without it,
                // only the base drawing happens.
                ITelvarenPaintBackgroundService backgroundService = (ITelvarenPaintBackgroundService)((ITelvarenServiceProvider)Container).GetService(typeof(ITelvarenPaintBackgroundService));

                if (backgroundService != null)
                {
                    backgroundService.PaintBackground(this.ClientBounds, new TelvarenVector2F(0, 0), surface);
                }
            }
            
            // The children are drawn after the background, so they appear on top of it.
            base.InternalDraw(surface);
        }


        #endregion

        /// <summary>
        /// The provider is created on first access from the named provider type and cached in
        /// ProviderFragment, so later reads return the same instance.
        /// </summary>
        public override System.Windows.Automation.Provider.IRawElementProviderFragment Provider
        {
            get
            {
                // Explictly serve Provider here.
                return ProviderFragment ?? (ProviderFragment = CreateProvider("Cognex.Telvaren.Controls.UIA.View.TelvarenSystemConnectionFilmstripViewProvider"));
            }
        }
    }
}
