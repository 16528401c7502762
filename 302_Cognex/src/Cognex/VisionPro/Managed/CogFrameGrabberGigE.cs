using System;
using System.Collections.Generic;
using System.Globalization;
using Cognex.VisionPro.Exceptions;
using GigECameras;

namespace Cognex.VisionPro.FGGigE.Implementation.Internal
{
    /// <summary>
    /// A GigE Vision camera as a frame grabber. The engine's GigE driver finds and drives the cameras; here the GigE
    /// camera stand-in (stubs/GigECameras) does, and <see cref="CogFrameGrabbers"/> lists one of these for each camera
    /// it finds. A FIFO of it (222's <see cref="CogAcqFifoGigE"/>) acquires through a <see cref="CogAcqGigEStream"/>.
    /// </summary>
    public class CogFrameGrabberGigE : ICogFrameGrabber
    {
        /// <summary>The driver's generic camera description: it takes any GigE Vision camera in its pixel format.</summary>
        private const string GenericVideoFormat = "Generic GigEVision";

        private readonly GigECamera mCamera;
        private readonly int mIndex;
        private readonly CogGigEAccess mAccess;
        private bool mClosed;

        internal CogFrameGrabberGigE(GigECamera camera, int index)
        {
            mCamera = camera;
            mIndex = index;
            mAccess = new CogGigEAccess(this);
        }

        /// <summary>The camera, while it is connected.</summary>
        internal GigECamera Camera
        {
            get
            {
                if (mClosed) throw new CogAcqNoFrameGrabberException("The GigE camera " + mCamera.Name + " was disconnected.");
                return mCamera;
            }
        }

        public string Name { get { return mCamera.GetFeature("DeviceModelName") + " (" + mCamera.Name + ")"; } }
        public string SerialNumber { get { return mCamera.SerialNumber; } }
        public int Index { get { return mIndex; } }
        public string UniqueID { get { return mCamera.GetFeature("GevMACAddress"); } }
        public int NumVideoChannels { get { return 1; } }

        /// <summary>The driver's generic description, for the camera's pixel format ("Generic GigEVision (Mono)" ...).</summary>
        public CogStringCollection AvailableVideoFormats
        {
            get
            {
                var formats = new CogStringCollection();
                formats.Add(GenericVideoFormat + (mCamera.PixelFormat == "Mono8" ? " (Mono)" : " (" + mCamera.PixelFormat + ")"));
                return formats;
            }
        }

        /// <summary>The generic description names no manufacturer, model, resolution, drive type or option to choose from.</summary>
        public CogStringCollection GetAvailableVideoFormatOptions(CogAcqVideoFormatOptionConstants requestedOptions, string cameraManufacturer, string cameraModel, string cameraResolution, string cameraDriveType, string cameraOptions)
        {
            return new CogStringCollection();
        }

        public int GetNumCameraPorts(string videoFormat)
        {
            return IsGeneric(videoFormat) ? 1 : 0;
        }

        /// <summary>Grey images (8-bit) and colour images (three 8-bit planes) are made from either kind of frame.</summary>
        public bool GetSupportsPixelFormat(CogAcqFifoPixelFormatConstants format)
        {
            return format == CogAcqFifoPixelFormatConstants.Format8Grey || format == CogAcqFifoPixelFormatConstants.Format32RGB
                || format == CogAcqFifoPixelFormatConstants.Format3Plane;
        }

        public ICogAcqFifo CreateAcqFifo(string videoFormat, CogAcqFifoPixelFormatConstants fifoType, int cameraPort, bool autoPrepare)
        {
            GigECamera camera = Camera;
            if (!IsGeneric(videoFormat))
                throw new CogAcqBadVideoFormatException("The GigE camera " + camera.Name + " takes the video formats \"" + GenericVideoFormat + " (...)\", not \"" + videoFormat + "\".");
            if (!GetSupportsPixelFormat(fifoType))
                throw new CogAcqCannotCreateFifoException("The GigE camera " + camera.Name + " gives no " + fifoType + " images.");
            if (cameraPort != 0)
                throw new ArgumentOutOfRangeException(nameof(cameraPort), "A GigE camera has one camera port, 0.");
            return new CogAcqFifoGigE(this, videoFormat, cameraPort, autoPrepare, new CogAcqGigEStream(this, fifoType));
        }

        public bool SameHardware(ICogFrameGrabber other)
        {
            var gigE = other as CogFrameGrabberGigE;
            return gigE != null && gigE.UniqueID == UniqueID;
        }

        /// <summary>Without recovery the camera is let go for good: its FIFOs acquire no more.</summary>
        public void Disconnect(bool AllowRecovery)
        {
            if (!AllowRecovery) mClosed = true;
        }

        public CogFrameGrabberStatusConstants GetStatus(bool Cached)
        {
            return mClosed ? CogFrameGrabberStatusConstants.InActive : CogFrameGrabberStatusConstants.Active;
        }

        public ICog1394DCAMAccess Owned1394DCAMAccess { get { return null; } }
        public ICogGigEAccess OwnedGigEAccess { get { return mAccess; } }
        public ICogImagingDeviceAccess OwnedImagingDeviceAccess { get { return null; } }
        public ICogGenTLAccess OwnedGenTLAccess { get { return null; } }

        /// <summary>A GigE camera's lines are features (TriggerSource Line0 ...), not the grabber's line collections.</summary>
        public CogInputLines InputLines { get { return new CogInputLines(); } }
        public CogOutputLines OutputLines { get { return new CogOutputLines(); } }

        private static bool IsGeneric(string videoFormat)
        {
            return videoFormat != null && videoFormat.StartsWith(GenericVideoFormat + " (", StringComparison.Ordinal) && videoFormat.EndsWith(")", StringComparison.Ordinal);
        }
    }

    /// <summary>The GigE feature access of a <see cref="CogFrameGrabberGigE"/>: the camera's features by their GenICam names.</summary>
    public class CogGigEAccess : ICogGigEAccess
    {
        private readonly CogFrameGrabberGigE mGrabber;
        private double mReadTimeout = 1.0;
        private double mWriteTimeout = 1.0;

        internal CogGigEAccess(CogFrameGrabberGigE grabber)
        {
            mGrabber = grabber;
        }

        public string GetFeature(string node) { return Access(c => c.GetFeature(node)); }
        public void SetFeature(string node, string value) { Access(c => { c.SetFeature(node, value); return 0; }); }
        public void ExecuteCommand(string node) { Access(c => { c.ExecuteCommand(node); return 0; }); }
        public uint GetIntegerFeature(string node) { return uint.Parse(GetFeature(node), CultureInfo.InvariantCulture); }
        public void SetIntegerFeature(string node, uint value) { SetFeature(node, value.ToString(CultureInfo.InvariantCulture)); }
        public double GetDoubleFeature(string node) { return double.Parse(GetFeature(node), CultureInfo.InvariantCulture); }
        public void SetDoubleFeature(string node, double value) { SetFeature(node, value.ToString("R", CultureInfo.InvariantCulture)); }

        public string CurrentIPAddress { get { return GetFeature("GevCurrentIPAddress"); } }
        public string CurrentSubnetMask { get { return GetFeature("GevCurrentSubnetMask"); } }
        public string PersistentIPAddress { get { return GetFeature("GevPersistentIPAddress"); } }
        public string PersistentSubnetMask { get { return GetFeature("GevPersistentSubnetMask"); } }
        public string MACAddress { get { return GetFeature("GevMACAddress"); } }
        public bool IsDHCPEnabled { get { return GetFeature("GevCurrentIPConfigurationDHCP") == "1"; } }
        public string HostIPAddress { get { return mGrabber.Camera.HostIPAddress; } }
        public string HostSubnetMask { get { return mGrabber.Camera.HostSubnetMask; } }

        public void SetTemporaryIPConfiguration(string IPAddress, string SubnetMask)
        {
            Access(c => { c.SetNetworkConfiguration(false, IPAddress, SubnetMask); return 0; });
        }

        public void SetPersistentIPConfiguration(string IPAddress, string SubnetMask)
        {
            Access(c => { c.SetNetworkConfiguration(true, IPAddress, SubnetMask); return 0; });
        }

        public void ResetTimeStamp() { ExecuteCommand("GevTimestampControlReset"); }
        public ulong TimeStampCounter { get { return (ulong)mGrabber.Camera.Timestamp; } }
        public ulong TimeStampFrequency { get { return ulong.Parse(GetFeature("GevTimestampTickFrequency"), CultureInfo.InvariantCulture); } }

        public double GetFeatureReadTimeout() { return mReadTimeout; }
        public void SetFeatureReadTimeout(double value) { mReadTimeout = value; }
        public double GetFeatureWriteTimeout() { return mWriteTimeout; }
        public void SetFeatureWriteTimeout(double value) { mWriteTimeout = value; }

        /// <summary>The camera's features stand in one category, Root.</summary>
        public CogStringCollection GetAvailableFeatures(string category)
        {
            var features = new CogStringCollection();
            if (category == "Root")
                foreach (string name in mGrabber.Camera.FeatureNames) features.Add(name);
            return features;
        }

        public CogCustomPropertyTypeConstants GetFeatureType(string feature)
        {
            switch (Access(c => c.GetFeatureType(feature)))
            {
                case "enum": return CogCustomPropertyTypeConstants.TypeEnum;
                case "int": return CogCustomPropertyTypeConstants.TypeInteger;
                case "float": return CogCustomPropertyTypeConstants.TypeFloat;
                case "command": return CogCustomPropertyTypeConstants.TypeCommand;
                case "bool": return CogCustomPropertyTypeConstants.TypeBoolean;
                case "string": return CogCustomPropertyTypeConstants.TypeString;
                default: return CogCustomPropertyTypeConstants.TypeUnknown;
            }
        }

        public CogStringCollection GetValidEnumValues(string feature)
        {
            var values = new CogStringCollection();
            foreach (string value in Access(c => c.GetEnumValues(feature))) values.Add(value);
            return values;
        }

        public string GetComment(string feature) { return Access(c => c.GetComment(feature)); }
        public bool IsReadable(string feature) { return mGrabber.Camera.HasFeature(feature) && mGrabber.Camera.IsReadable(feature); }
        public bool IsWriteable(string feature) { return mGrabber.Camera.HasFeature(feature) && mGrabber.Camera.IsWriteable(feature); }
        public bool IsReserved(string feature) { return false; }

        /// <summary>The camera stand-in keeps its features in a table and carries no GenICam description file.</summary>
        public string GetXMLFromCamera()
        {
            throw new CogAcqRegisterAccessException("The GigE camera " + mGrabber.Camera.Name + " gives no description file.");
        }

        /// <summary>Runs a call on the camera; what the camera refuses comes back as a register access error.</summary>
        private T Access<T>(Func<GigECamera, T> call)
        {
            GigECamera camera = mGrabber.Camera;
            try
            {
                return call(camera);
            }
            catch (ArgumentException e)
            {
                throw new CogAcqRegisterAccessException(e.Message, e);
            }
            catch (InvalidOperationException e)
            {
                throw new CogAcqRegisterAccessException(e.Message, e);
            }
        }
    }
}
