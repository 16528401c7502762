/*
 * Keeps the set of camera ports found on the machine and hands out ports and acquisition FIFOs by
 * port id. ScanPorts fills the port dictionary once, under a lock, by asking every imported
 * detector for frame grabbers. It drops any grabber that some detector excludes and adds one port
 * per video channel. An id can only be found by GetCameraPort or CreateFifo after a scan has added
 * it, and FreePorts disposes the ports and empties the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Core;
using Cognex.VisionPro;

namespace Cognex.Designer.VisionPro.Internal.Devices
{
    [Shared]
    [Export(typeof(IVisionProHardware))]
    internal class VisionProHardware : IVisionProHardware
    {
        /// <summary>
        /// Keyed by CameraPort.Id, so a repeated id makes Add throw during the scan.
        /// </summary>
        private readonly Dictionary<string, CameraPort> _ports = new Dictionary<string, CameraPort>();
        private readonly object _threadLock = new object();
        private readonly ILogger _logger = LogManager.GetLogger(typeof(VisionProHardware));
        private readonly IStartupInfo _startupInfo;
        private readonly IFrameGrabberDetector[] _frameGrabberDetectors;
        /// <summary>
        /// Set at the end of a scan even when the scan failed part-way, and never reset in this
        /// class, so each instance scans at most once.
        /// </summary>
        private bool _isScanned;

        [ImportingConstructor]
        public VisionProHardware(IStartupInfo startupInfo, [ImportMany]IFrameGrabberDetector[] detectors)
        {
            this._startupInfo = startupInfo;
            this._frameGrabberDetectors = detectors;
        }

        public CameraPort[] Ports
        {
            get
            {
                // Copying under the lock gives callers an array that later changes to the
                // dictionary do not affect.
                lock (this._threadLock)
                    return this._ports.Values.ToArray<CameraPort>();
            }
        }

        public ICogAcqFifo CreateFifo(string portId, string videoFormat)
        {
            // An unknown id makes the indexer throw KeyNotFoundException without the message that
            // GetCameraPort uses.
            return (ICogAcqFifo)this._ports[portId].CreateFifo(videoFormat);
        }

        public void FreePorts()
        {
            // Disposal goes through a copied array and the dictionary is emptied afterwards, so no
            // disposed port stays reachable by id.
            CameraPort[] ports = this.Ports;
            for (int index = 0; index < ports.Length; ++index)
                ports[index].Dispose();
            this._ports.Clear();
        }

        public CameraPort GetCameraPort(string portId)
        {
            if (!this._ports.ContainsKey(portId))
                throw new KeyNotFoundException("Camera port not found.");
            return this._ports[portId];
        }

        /// <summary>
        /// Returns at once under the stub startup option or after a scan has finished. The flag is
        /// read outside the lock, so two callers can both pass it; it is read again under the lock,
        /// so the second does not scan again.
        /// </summary>
        public void ScanPorts()
        {
            if (this._startupInfo.Exists("CognexStub"))
                return;
            if (this._isScanned)
                return;

            lock (this._threadLock)
            {
                if (!this._isScanned)
                    this.LockedScanPorts();
            }
        }

        /// <summary>
        /// Callers must hold _threadLock. Errors are caught at three levels: per grabber, per
        /// detector and for the whole scan. A failure abandons only the work inside its own level,
        /// and ports already added are kept.
        /// </summary>
        private void LockedScanPorts()
        {
            try
            {
                this._logger.Trace("Collecting Frame Grabbers.");
                foreach (IFrameGrabberDetector detector in this._frameGrabberDetectors)
                {
                    try
                    {
                        this._logger.Trace("Iterating frame grabbers from " + (string)detector.GetType().Name);
                        using (IEnumerator<Cognex.VisionPro.ICogFrameGrabber> enumerator = detector.IterateFrameGrabbers().GetEnumerator())
                        {
                            while (enumerator.MoveNext())
                            {
                                ICogFrameGrabber current = enumerator.Current;
                                // Exclusion asks every detector, so a grabber yielded by one
                                // detector can be dropped by another detector's rule.
                                if (this.IsFrameGrabberExcluded(this._frameGrabberDetectors, current))
                                    continue;
                                // A throw here, such as Add on a duplicate id, skips the grabber's
                                // remaining channels but keeps the ports already added for it.
                                try
                                {
                                    // The loop adds one port per video channel: a grabber with two
                                    // channels gives ports for channels 0 and 1, and a grabber
                                    // with zero channels adds none.
                                    for (int videoChannel = 0; videoChannel < current.NumVideoChannels; ++videoChannel)
                                    {
                                        CameraPort cameraPort = new CameraPort(current, videoChannel);
                                        this._logger.Trace("Added {0}.", (object)cameraPort.FullName);
                                        this._ports.Add(cameraPort.Id, cameraPort);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    this._logger.ErrorException("Error iterating CogFrameGrabbers, rest exists returned: " + current.Name + ", continuing to the next one.", ex);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        this._logger.ErrorException("Unexpected exception while scanning for frame grabbers from " + detector.GetType().Name + ", continuing scan from next detector.", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                this._logger.ErrorException("Unexpected exception while scanning for frame grabbers, rest of the scan has cancelled.", ex);
            }
            this._isScanned = true;
        }

        /// <summary>
        /// The first detector that excludes the grabber wins and is logged, and an empty array
        /// excludes nothing.
        /// </summary>
        private bool IsFrameGrabberExcluded(IFrameGrabberDetector[] detectors, ICogFrameGrabber g)
        {
            foreach (IFrameGrabberDetector frameGrabberDetector in detectors)
            {
                if (frameGrabberDetector.ShouldExcludeFrameGrabber(g))
                {
                    this._logger.Info(frameGrabberDetector.GetType().Name + " excludes frame grabber: " + g.Name);
                    return true;
                }
            }
            return false;
        }
    }
}
