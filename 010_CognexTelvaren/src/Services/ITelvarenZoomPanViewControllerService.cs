/*
 * Zoom, pan, flip and rotate control for an image view. ZoomPanFlags bits describe the current
 * mode, and the boolean settings carry change events. Each command method has a Request event of
 * the matching name.
 */
using System;
using Cognex.Telvaren.Data;

namespace Cognex.Telvaren.Services
{
    /// <summary>
    /// Turning flag values into a bitfield by using a value like 2^(0,1,2...n)
    /// limits the total number of values to around 32. This helps prevent overflow
    /// by internalizing the bitfield representation.
    /// </summary>
    [Flags]
    public enum ZoomPanFlags
    {
        None = 0x0,
        Zoom = 0x1,
        Pan  = 0x2,
        /// <summary>
        /// Both is Zoom | Pan (0x1 | 0x2 = 3); adding ClickToPan to Pan gives 0x6, and Disabled
        /// aliases None.
        /// </summary>
        Both = 0x3,
        ClickToPan = 0x4,
        ClickToZoom = 0x8,
        ZoomIn = 0x10,
        ZoomOut = 0x20,
        ClickGI = 0x40,
        ViewControllerCanHandleZoomPanning = 0x80,
        Disabled = None
    };

    public interface ITelvarenZoomPanViewControllerService
    {
        ZoomPanFlags ZoomPanState { get; set;}

        event EventHandler ZoomPanStateChanged;

        bool ZoomPanGraphicsEnabled
        {
            get;
            set;
        }
        event EventHandler ZoomPanGraphicsEnabledChanged;

        bool ClickToZoomIn 
        {
            get;
            set;
        }

        event EventHandler ClickToZoomInChanged;

        /// <summary>
        /// Methods and events pair by name, such as ZoomToFit with ZoomToFitRequest, but the
        /// interface does not bind them, so an implementation decides whether a call raises its
        /// event.
        /// </summary>
        void ZoomToFit();
        void ZoomToFill();
        void ZoomManual();

        void ZoomIn();
        void ZoomOut();
        void ZoomReset();

        event EventHandler ZoomToFitRequest;
        event EventHandler ZoomToFillRequest;
        event EventHandler ZoomManualRequest;
        event EventHandler ZoomResetRequest;

        event EventHandler ZoomInRequest;
        event EventHandler ZoomOutRequest;

        /// <summary>
        /// The flip and rotate commands follow the same pairing, from FlipHorizontalRequest to
        /// RotateCounterClockwiseRequest.
        /// </summary>
        void FlipHorizontal();
        void FlipVertical();
        void RotateClockwise();
        void RotateCounterClockwise();

        event EventHandler FlipHorizontalRequest;
        event EventHandler FlipVerticalRequest;
        event EventHandler RotateClockwiseRequest;
        event EventHandler RotateCounterClockwiseRequest;
    }
}
