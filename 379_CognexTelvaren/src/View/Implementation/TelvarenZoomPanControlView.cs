/*
 * Holds three view settings (a flag value and two booleans), and forwards zoom, flip and rotate
 * commands as events. Each setter acts only when the value actually changes: it stores the new
 * value, raises the matching changed event, then calls OnInvalidated. The command methods have no
 * logic of their own; each hands one of ten request events to RaiseEvent, so subscribers to those
 * events carry out the work.
 */
using System;
using System.Windows.Forms;
using Cognex.Telvaren.Interfaces;
using Cognex.Telvaren.Resources;
using Cognex.Telvaren.Framework.Runtime;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Framework;
using Cognex.Telvaren.Services;

namespace Cognex.Telvaren.View.Implementation
{
    /// <summary>
    /// Callers invoke the service methods, and handlers attached to the request events do the
    /// actual zooming or orienting; the class itself keeps no zoom level, image or orientation
    /// state.
    /// </summary>
    public class TelvarenZoomPanControlView : TelvarenAggregateView, ITelvarenZoomPanViewControllerService
	{

        #region Construction

        /// <summary>
        /// Constructor.
        /// </summary>
        public TelvarenZoomPanControlView(ITelvarenNamedItem name)
            : base(name)
        {
        }

        #endregion

        #region Zoompan Configuration

        /// <summary>
        /// Starts at the flag type's default value, while ZoomPanGraphicsEnabled and ClickToZoomIn
        /// start as true.
        /// </summary>
        ZoomPanFlags _zoomPanState;
        public ZoomPanFlags ZoomPanState
        {
            get { return _zoomPanState; }
            set
            {
                // The equality check makes assigning the current value again do nothing, so no
                // event and no OnInvalidated call follow a redundant set, including one made from
                // a handler.
                if (_zoomPanState != value)
                {
                    _zoomPanState = value;

                    // The changed event fires after the field is stored and before OnInvalidated,
                    // so handlers already read the new value.
                    if (ZoomPanStateChanged != null)
                    {
                        ZoomPanStateChanged(this, EventArgs.Empty);
                    }
                    OnInvalidated();
                }
            }
        }
        public event EventHandler ZoomPanStateChanged;
        

        bool _zoomPanGraphicsEnabled = true;
        public bool ZoomPanGraphicsEnabled
        {
            get { return _zoomPanGraphicsEnabled; }
            set
            {
                // Same change-only pattern as ZoomPanState: an unchanged assignment raises
                // nothing.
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
        public event EventHandler ZoomPanGraphicsEnabledChanged;



        bool _clickToZoomIn = true;
        public bool ClickToZoomIn
        {
            get { return _clickToZoomIn; }
            set
            {
                // Same change-only pattern; a false value here only changes what handlers read,
                // since this class never acts on it.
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
        public event EventHandler ClickToZoomInChanged;



        #endregion

        #region ITelvarenZoomPanViewControllerService Members

        /// <summary>
        /// Each request passes its own event field to RaiseEvent with no argument, so a zoom
        /// request carries no amount or target and handlers choose the step.
        /// </summary>
        public void ZoomToFit() 
        { 
            RaiseEvent(ZoomToFitRequest); 
        }
        
        public void ZoomToFill() 
        { 
            RaiseEvent(ZoomToFillRequest); 
        }
        
        public void ZoomManual() 
        { 
            RaiseEvent(ZoomManualRequest); 
        }
        
        public void ZoomReset() 
        {
            RaiseEvent(ZoomResetRequest); 
        }

        public void ZoomIn() 
        { 
            RaiseEvent(ZoomInRequest); 
        }
        
        public void ZoomOut() 
        { 
            RaiseEvent(ZoomOutRequest); 
        }

        #endregion

        #region ITelvarenZoomPanViewControllerService Events

        /// <summary>
        /// Separate events per request let a subscriber attach only to the operations it supports.
        /// </summary>
        public event EventHandler ZoomToFitRequest;
        public event EventHandler ZoomToFillRequest;
        public event EventHandler ZoomManualRequest;
        public event EventHandler ZoomResetRequest;
        public event EventHandler ZoomInRequest;
        public event EventHandler ZoomOutRequest;

        #endregion

        #region ITelvarenZoomPanViewControllerService Members

        /// <summary>
        /// The class does not track the current flip or rotation, so two FlipHorizontal calls give
        /// two separate requests rather than cancelling out here.
        /// </summary>
        public void FlipHorizontal()
        {
            RaiseEvent(FlipHorizontalRequest);
        }

        public void FlipVertical()
        {
            RaiseEvent(FlipVerticalRequest);
        }
        public void RotateClockwise()
        {
            RaiseEvent(RotateClockwiseRequest);
        }
        public void RotateCounterClockwise()
        {
            RaiseEvent(RotateCounterClockwiseRequest);
        }  

        #endregion

        #region ITelvarenZoomPanViewControllerService Events

        public event EventHandler FlipHorizontalRequest;
        public event EventHandler FlipVerticalRequest;
        public event EventHandler RotateClockwiseRequest;
        public event EventHandler RotateCounterClockwiseRequest;

        #endregion
    }
}
