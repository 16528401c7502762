#region Using Directives

using System;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.UserInterface;

#endregion

namespace Cognex.Telvaren.View.Implementation
{
	/// <summary>
	/// Aggregate view that controls zoom and pan state and raises zoom, flip and rotate requests.
	/// </summary>
	public class TelvarenZoomPanControlView: TelvarenAggregateView, ITelvarenZoomPanViewControllerService
	{
		#region Constructors

		public TelvarenZoomPanControlView(ITelvarenNamedItem name): base(name)
		{
		}
		#endregion

        #region ITelvarenZoomPanViewControllerService Members

        /// <summary>
        /// Bit state of the zoom-pan view.
        /// </summary>
        public ZoomPanFlags ZoomPanState
        {
            // The setter raises an event and invalidates only when the value actually changes;
            // repeated assignments are no-ops.
            get { return _zoomPanState; }
            set
            {
                if (_zoomPanState != value)
                {
                    _zoomPanState = value;

                    if (ZoomPanStateChanged != null)
                    {
                        // The handler runs before invalidation, while the new state is already
                        // stored.
                        ZoomPanStateChanged(this, EventArgs.Empty);
                    }

                    OnInvalidated();
                }
            }
        }

        private ZoomPanFlags _zoomPanState;

        /// <summary>
        /// Called when the <see cref="ZoomPanState"/> member changes.
        /// </summary>
        public event EventHandler ZoomPanStateChanged;

        /// <summary>
        /// Gets or sets the visibility of the zoom and pan label, controls, and graphics.
        /// </summary>
        public bool ZoomPanGraphicsEnabled
        {
            get { return _zoomPanGraphicsEnabled; }
            set
            {
                if (_zoomPanGraphicsEnabled != value)
                {
                    _zoomPanGraphicsEnabled = value;

                    if (ZoomPanGraphicsEnabledChanged != null)
                    {
                        ZoomPanGraphicsEnabledChanged(this, EventArgs.Empty);
                    }

                    OnInvalidated();
                }
            }
        }

        /// <summary>
        /// Defaults to true, so the graphics show until they are turned off explicitly.
        /// </summary>
        private bool _zoomPanGraphicsEnabled = true;

        /// <summary>
        /// Called when the <see cref="ZoomPanGraphicsEnabled"/> member changes.
        /// </summary>
        public event EventHandler ZoomPanGraphicsEnabledChanged;


        /// <summary>
        /// Gets or sets the invocation enabled behavior of doubletapping to toggle between zoom in and zoom out.
        /// </summary>
        public bool ClickToZoomIn
        {
            get { return _clickToZoomIn; }
            set
            {
                if (_clickToZoomIn != value)
                {
                    _clickToZoomIn = value;

                    if (ClickToZoomInChanged != null)
                    {
                        ClickToZoomInChanged(this, EventArgs.Empty);
                    }

                    OnInvalidated();
                }
            }
        }

        /// <summary>
        /// Defaults to true.
        /// </summary>
        private bool _clickToZoomIn = true;

        /// <summary>
        /// Called when the <see cref="ClickToZoomIn"/> member changes.
        /// </summary>
        public event EventHandler ClickToZoomInChanged;

        /// <summary>
        /// Sets the zoom mode to ZoomToFit.
        /// </summary>
        public void ZoomToFit()
        {
            // This only raises a request; the zoom state itself is changed by whichever subscriber
            // handles it, and nothing happens when there are no subscribers.
            RaiseEvent(ZoomToFitRequest);
        }

        /// <summary>
        /// Raised when the <see cref="ZoomToFit"/> method given is invoked.
        /// </summary>
        public event EventHandler ZoomToFitRequest;

        /// <summary>
        /// Sets the zoom mode to ZoomToFill.
        /// </summary>
        public void ZoomToFill()
        {
            RaiseEvent(ZoomToFillRequest);
        }

        /// <summary>
        /// Raised when the <see cref="ZoomToFill"/> method given is invoked.
        /// </summary>
        public event EventHandler ZoomToFillRequest;

        /// <summary>
        /// Sets the zoom mode to ZoomManual
        /// </summary>
        public void ZoomManual()
        {
            RaiseEvent(ZoomManualRequest);
        }

        /// <summary>
        /// Raised when the <see cref="ZoomManual"/> method given is invoked.
        /// </summary>
        public event EventHandler ZoomManualRequest;

        /// <summary>
        /// Sets the zoom mode to ZoomReset.
        /// </summary>
        public void ZoomReset()
        {
            RaiseEvent(ZoomResetRequest);
        }

        /// <summary>
        /// Raised when the <see cref="ZoomReset"/> method given is invoked.
        /// </summary>
        public event EventHandler ZoomResetRequest;

        /// <summary>
        /// Sets the zoom mode to ZoomIn.
        /// </summary>
        public void ZoomIn()
        {
            RaiseEvent(ZoomInRequest);
        }

        /// <summary>
        /// Raised when the <see cref="ZoomIn"/> method given is invoked.
        /// </summary>
        public event EventHandler ZoomInRequest;

        /// <summary>
        /// Sets the zoom mode to ZoomOut
        /// </summary>
        public void ZoomOut()
        {
            RaiseEvent(ZoomOutRequest);
        }

        /// <summary>
        /// Raised when the <see cref="ZoomOut"/> method given is invoked.
        /// </summary>
        public event EventHandler ZoomOutRequest;

        /// <summary>
        /// Flips the image horizontal.
        /// </summary>
        public void FlipHorizontal()
        {
            // Like the zoom calls, flip and rotate leave ZoomPanState unchanged and just notify
            // listeners.
            RaiseEvent(FlipHorizontalRequest);
        }

        /// <summary>
        /// Raised when the <see cref="FlipHorizontal"/> method given is invoked.
        /// </summary>
        public event EventHandler FlipHorizontalRequest;

        /// <summary>
        /// Flips the image vertical
        /// </summary>
        public void FlipVertical()
        {
            RaiseEvent(FlipVerticalRequest);
        }

        /// <summary>
        /// Raised when the <see cref="FlipVertical"/> method given is invoked.
        /// </summary>
        public event EventHandler FlipVerticalRequest;

        /// <summary>
        /// Rotates the picture 90 degrees clockwise.
        /// </summary>
        public void RotateClockwise()
        {
            RaiseEvent(RotateClockwiseRequest);
        }

        /// <summary>
        /// Raised when the <see cref="RotateClockwise"/> method given is invoked.
        /// </summary>
        public event EventHandler RotateClockwiseRequest;

        /// <summary>
        /// Rotates the picture 90 degrees counter clockwise.
        /// </summary>
        public void RotateCounterClockwise()
        {
            RaiseEvent(RotateCounterClockwiseRequest);
        }

        /// <summary>
        /// Raised when the <see cref="RotateCounterClockwise"/> method given is invoked.
        /// </summary>
        public event EventHandler RotateCounterClockwiseRequest;

        #endregion
	}
}
