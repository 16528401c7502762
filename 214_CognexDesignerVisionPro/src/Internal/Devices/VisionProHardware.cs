/*
 * Keeps one shared table of camera ports, with one port for each video channel of each frame
 * grabber that the imported detectors find. ScanPorts fills the table once. It enumerates each
 * detector's grabbers and skips any grabber that some detector asks to exclude. Failures are
 * logged per grabber, per detector and for the whole scan, and the scan then moves on. Ports,
 * CreateFifo and GetCameraPort read the table by port Id. FreePorts disposes every port and
 * empties the table.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.VisionPro.Properties;
using Cognex.Diagnostics.Logging;
using Cognex.VisionPro;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.VisionPro.Internal.Devices
{
    /// <summary>
    /// Exported as IVisionProHardware and marked Shared, so importers within one composition
    /// container get the same instance and the same port table.
    /// </summary>
    [Export(typeof (IVisionProHardware))]
    [Shared]
    internal class VisionProHardware : IVisionProHardware
    {
        /// <summary>
        /// Keyed by CameraPort.Id. Adding a port whose Id is already present throws; the
        /// per-grabber catch in _ScanPorts logs this and skips that grabber's remaining channels.
        /// </summary>
        private readonly Dictionary<string, CameraPort> _ports = new Dictionary<string, CameraPort>();
        /// <summary>Object reference for monitor locks.</summary>
        private readonly object _lockObject = new object();
        private readonly ILogger _logger = LogManager.GetLogger(typeof (VisionProHardware));
        private readonly IStartupInfo _startupInfo;
        private readonly IFrameGrabberDetector[] _detectors;
        /// <summary>
        /// Set in the finally block of _ScanPorts, so after the first attempt, whether it failed or
        /// not, later scans return at once. FreePorts leaves it set, so ports are not rescanned
        /// after being freed.
        /// </summary>
        private bool _ready;

        [ImportingConstructor]
        public VisionProHardware(IStartupInfo startupInfo, [ImportMany] IFrameGrabberDetector[] detectors)
        {
            _startupInfo = startupInfo;
            _detectors = detectors;
        }

        public CameraPort[] Ports
        {
            get
            {
                lock (_lockObject)
                {
                    // Copies the values under the lock, so callers get an array that later scans
                    // or clears do not change.
                    return _ports.Values.ToArray<CameraPort>();
                }
            }
        }

        public ICogAcqFifo CreateFifo(string portId, string videoFormat)
        {
            // An unknown portId throws KeyNotFoundException from the dictionary indexer, without
            // the resource message that GetCameraPort uses.
            return _ports[portId].CreateFifo(videoFormat);
        }

        public void FreePorts()
        {
            // Disposal walks the snapshot copy from Ports rather than the dictionary itself.
            CameraPort[] ports = Ports;
            for (int index = 0; index < ports.Length; ++index)
            {
                CameraPort cameraPort = ports[index];
                cameraPort.Dispose();
            }
            _ports.Clear();
        }

        public CameraPort GetCameraPort(string portId)
        {
            if (!_ports.ContainsKey(portId))
                throw new KeyNotFoundException(VisionProHardwareInterface.VisionProHardwareInterface_InvalidPortID);
            return _ports[portId];
        }

        public void ScanPorts()
        {
            // When the startup info has this entry, the scan is skipped and _ready stays false, so
            // each later call checks the entry again.
            if (_startupInfo.Exists("Cognex.Devices.Cameras"))
                return;
            // Unlocked early exit. _ScanPorts checks _ready again inside the lock, so two threads
            // that both pass this check still scan only once.
            if (_ready)
                return;
            lock (_lockObject)
            {
                _ScanPorts();
            }
        }

        /// <summary>Scans the PC for ports.</summary>
        private void _ScanPorts()
        {
            if (_ready)
                return;
            try
            {
                _logger.Trace(VisionProHardwareInterface.VisionProLogMessage_ScanningHardware);
                foreach (IFrameGrabberDetector detector in _detectors)
                {
                    try
                    {
                        _logger.Trace("Processing detector: " + detector.GetType().Name);
                        foreach (ICogFrameGrabber cogFrameGrabber in detector.IterateFrameGrabbers())
                        {
                            // Every detector is asked whether to exclude this grabber, not only
                            // the one that produced it.
                            if (!_CheckForExistence(_detectors, cogFrameGrabber))
                            {
                                try
                                {
                                    // One CameraPort per video channel: a grabber with
                                    // NumVideoChannels of 2 yields ports for channels 0 and 1.
                                    for (int videoChannel = 0; videoChannel < cogFrameGrabber.NumVideoChannels; ++videoChannel)
                                    {
                                        CameraPort flatDevice = new CameraPort(cogFrameGrabber, videoChannel);
                                        _logger.Trace(VisionProHardwareInterface.VisionProHardware_FoundPort, (object) flatDevice.FullName);
                                        _ports.Add(flatDevice.Id, flatDevice);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Ports already added for earlier channels of this grabber
                                    // stay in the table, and the loop continues with the next
                                    // grabber.
                                    _logger.ErrorException(
                                        VisionProHardwareInterface.VisionProHardware_FailedFrameGrabber +
                                        cogFrameGrabber.Name + @". ", ex);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Reached when enumerating a detector's grabbers throws. That detector's
                        // remaining grabbers are skipped and the next detector is tried.
                        _logger.ErrorException(VisionProHardwareInterface.VisionProHardware_FailedDetector + detector.GetType().Name + ". ", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.ErrorException(VisionProHardwareInterface.VisionProHardware_FailedScanAttemptGeneral, ex);
            }
            finally
            {
                _ready = true;
            }
        }

        /// <summary>
        /// Returns true at the first detector that excludes the grabber, logging that detector's
        /// type name. Returns false when none do or the array is empty.
        /// </summary>
        private bool _CheckForExistence(IFrameGrabberDetector[] detectors, ICogFrameGrabber grabber)
        {
            foreach (IFrameGrabberDetector detector in detectors)
            {
                if (detector.ShouldExcludeFrameGrabber(grabber))
                {
                    _logger.Info(detector.GetType().Name + VisionProHardwareInterface.VisionProHardware_FrameGrabberExcluded + grabber.Name);
                    return true;
                }
            }
            return false;
        }
    }
}

// Moved here from ModuleInitialization/Constants.cs: these interfaces need the acquisition types.
namespace Cognex.Designer.VisionPro
{
    internal interface IVisionProAcqDevice : global::Cognex.Designer.Core.IApplicationComponent
    {
        global::Cognex.VisionPro.ICogAcqFifo Acq { get; }
    }

    /// <summary>
    /// Port Ids passed to CreateFifo and GetCameraPort are the keys that ScanPorts registers.
    /// </summary>
    public interface IVisionProHardware
    {
        global::Cognex.Designer.VisionPro.Internal.Devices.CameraPort[] Ports { get; }

        global::Cognex.VisionPro.ICogAcqFifo CreateFifo(string portId, string videoFormat);

        void FreePorts();

        global::Cognex.Designer.VisionPro.Internal.Devices.CameraPort GetCameraPort(string portId);

        void ScanPorts();
    }
}
namespace Cognex.Designer.VisionPro.Internal.Devices
{
    /// <summary>
    /// Supplies frame grabbers for the scan, and also judges exclusion for grabbers coming from
    /// every detector.
    /// </summary>
    public interface IFrameGrabberDetector
    {
        IEnumerable<global::Cognex.VisionPro.ICogFrameGrabber> IterateFrameGrabbers();

        bool ShouldExcludeFrameGrabber(global::Cognex.VisionPro.ICogFrameGrabber frameGrabber);
    }
}
