/*
 * Declares the contract for an acquisition FIFO: four events, configuration properties, read-only
 * Owned* parameter objects for brightness, contrast, exposure, ROI, trigger and transport
 * settings, and methods that acquire images in one call or in separate start and complete steps.
 * Through IAcqSettingInfo, every implementer must also answer default, minimum, maximum and
 * presence queries for scalar settings. Connect takes an IFrameGrabber, and FrameGrabber exposes
 * it again as a read-only property.
 */
using System;

namespace MivaNix.Acquisition
{
    using EventArgs = System.EventArgs;
    /// <summary>
    /// The alias above binds EventArgs to System.EventArgs, so the Flushed event cannot resolve to
    /// another type with that name.
    /// </summary>
    public interface IAcqFifo : IChangedEvent, Cognex.Rbbt.IObject, IAcqSettingInfo
    {
        event EventHandler<MovePartEventArgs> MovePart;
        event EventHandler<OverrunEventArgs> Overrun;
        event EventHandler<CompleteEventArgs> Complete;
        event EventHandler<EventArgs> Flushed;

        bool AutoPrepareEnabled { get; set; }
        int CameraPort { get; set; }
        CoordinateSpaceTree CoordinateSpaceTree { get; set; }
        ImagePixelFormatConstants OutputPixelFormat { get; set; }
        string SelectedSpaceName { get; set; }
        double Timeout { get; set; }
        bool TimeoutEnabled { get; set; }
        string VideoFormat { get; }
        bool ReducedLatencyModeEnabled { get; set; }
        string Label { get; }

        int NumCameraPorts { get; }

        IFrameGrabber FrameGrabber { get; }
        IAcqBrightness OwnedBrightnessParams { get; }
        IAcqContrast OwnedContrastParams { get; }
        IAcqCustomProperties OwnedCustomPropertiesParams { get; }
        IAcqExposure OwnedExposureParams { get; }
        IAcqGenTLBuffers OwnedGenTLBuffersParams { get; }
        IAcqGigEVisionTransport OwnedGigEVisionTransportParams { get; }
        IAcqROI OwnedROIParams { get; }
        IAcqTrigger OwnedTriggerParams { get; }

        IImage Acquire(out int triggerNumber);
        ImagePixelFormatConstants AcquiredPixelFormat();
        /// <summary>
        /// The completed ticket comes back separately from requestedTicket, so a caller can compare
        /// the two.
        /// </summary>
        IImage CompleteAcquire(int requestedTicket, out int ticket, out int triggerNumber);
        void Connect(IFrameGrabber fg);
        void Flush();
        /// <summary>
        /// One call returns the pending count, the ready count and the busy flag together.
        /// </summary>
        void GetFifoState(out int numPending, out int numReady, out bool busy);

        void Abort();
        bool Prepare();
        int StartAcquire();
        bool CanStart();
    }
}
