/*
 * Describes one frame grabber: identity strings, a label with a default value and a reset, a
 * status query, and Owned* accessors for GenTL, GigE and imaging-device feature access.
 * CreateAcqFifo builds an IAcqFifo from a video format, a camera port and an auto-prepare flag.
 * These match the VideoFormat, CameraPort and AutoPrepareEnabled members of IAcqFifo. Video
 * formats can be listed directly, or filtered by option flags and camera description strings.
 */
using System;
using Cognex.Rbbt;

namespace MivaNix.Acquisition
{
    public interface IFrameGrabber : Cognex.Rbbt.IObject
    {
        StringCollection AvailableVideoFormats { get; }
        int Index { get; }
        string Name { get; }

        IGenTLAccess OwnedGenTLAccess { get; }
        IGigEAccess OwnedGigEAccess { get; }
        IImagingDeviceAccess OwnedImagingDeviceAccess { get; }

        string Interface { get; } 
        string Manufacturer { get; }
        string Model { get; }
        string SerialNumber { get; }
        string UniqueID { get; }
        string Label { get; set; }
        string DefaultLabel { get; }

        IAcqFifo CreateAcqFifo(string videoFormat, int cameraPort, bool autoPrepare);
        void Disconnect(bool allowRecovery);
        StringCollection GetAvailableVideoFormatOptions(AcqVideoFormatOptionConstants requestedOptions, string cameraManufacturer, string cameraModel, string cameraResolution, string cameraDriveType, string cameraOptions);
        FrameGrabberStatusConstants GetStatus(bool cached);
        bool SameHardware(IFrameGrabber other);
        void ResetLabel();
    }
}
