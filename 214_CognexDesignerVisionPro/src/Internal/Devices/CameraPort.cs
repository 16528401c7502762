/*
 * Wraps one port of a VisionPro frame grabber. It builds an id and readable names from the
 * grabber's name, serial number or unique ID, and creates acquisition FIFOs on that port. Video
 * formats are read from the grabber on first access and cached, and a failed read becomes a
 * descriptive exception. Disposing disconnects the grabber and clears the reference, so members
 * that read the grabber cannot be used afterwards.
 */
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.VisionPro;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Cognex.Designer.VisionPro.Internal.Devices
{
    public class CameraPort : IDisposable
    {
        /// <summary>
        /// Captures the text after "GetLastError():" on the same line, up to a trailing whitespace
        /// character.
        /// </summary>
        private static readonly Regex _lastExceptionError = new Regex(@"GetLastError\(\):\s*(?<error>.*)\s");

        private bool _disposed;
        private ICogFrameGrabber _frameGrabber;
        /// <summary>
        /// Stays false until a format read succeeds, so a failed read is tried again on the next
        /// VideoFormats access.
        /// </summary>
        private bool _formatUpdated;
        private string[] _videoFormats;

        private readonly string _displayName;
        private readonly string _id;
        private readonly int _portNumber;
        private readonly string _shortName;

        public CameraPort(ICogFrameGrabber frameGrabber, int portNumber)
        {
            _frameGrabber = frameGrabber;
            _portNumber = portNumber;

            _id = GetPortId(_frameGrabber, PortNumber);

            try
            {
                // Takes the third colon-separated field of the grabber name. A name with fewer
                // than two colons throws IndexOutOfRangeException, and then both names fall back
                // to the full grabber name.
                _shortName = ObjectRegister.ConvertToSafeName(_frameGrabber.Name.Split(':')[2].Trim());
                _displayName = ShortName + "." + GetIdentifier(_frameGrabber);
            }
            catch (Exception)
            {
                _displayName = _frameGrabber.Name;
                _shortName = _frameGrabber.Name;
            }

            // Port 0 keeps the bare display name, while port 2 gets ".2" appended.
            if (portNumber > 0)
            {
                _displayName += "." + portNumber.ToString();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                // Only the first call disconnects and clears the grabber, because later calls find
                // _disposed already set.
                _frameGrabber.Disconnect(false);
                _frameGrabber = null;
            }

            _disposed = true;
        }

        public string DisplayName => _displayName;

        public string FullName => _frameGrabber.Name;

        public string Id => _id;

        public int PortNumber => _portNumber;

        public string ShortName => _shortName;

        public string[] VideoFormats
        {
            get
            {
                if (!_formatUpdated)
                {
                    UpdateSupportedFormats();
                }

                return _videoFormats;
            }
        }

        public ICogAcqFifo CreateFifo(string videoFormat)
        {
            return _frameGrabber.CreateAcqFifo(videoFormat, CogAcqFifoPixelFormatConstants.Format3Plane, PortNumber, true);
        }

        public static string GetPortId(ICogFrameGrabber frameGrabber, int portNumber)
        {
            // For grabber name "G", port 1 and serial "S", the id is "G:1:S". Because the method
            // is static, an id can be computed without constructing a port.
            return $"{frameGrabber.Name}:{portNumber}:{GetIdentifier(frameGrabber)}";
        }

        private static string GetIdentifier(ICogFrameGrabber frameGrabber)
        {
            return string.IsNullOrEmpty(frameGrabber.SerialNumber) ? frameGrabber.UniqueID : frameGrabber.SerialNumber;
        }

        private void UpdateSupportedFormats()
        {
            try
            {
                List<string> list = new List<string>();
                // Locks on the grabber object so that threads reading the same grabber do not
                // interleave while they walk its format collection.
                lock (_frameGrabber)
                {
                    for (int i = 0; i < _frameGrabber.AvailableVideoFormats.Count; i++)
                    {
                        list.Add(_frameGrabber.AvailableVideoFormats[i]);
                    }
                }

                _videoFormats = list.ToArray();
                _formatUpdated = true;
            }
            catch (Exception ex)
            {
                // Three outcomes follow. A GetLastError detail is added to the busy-device
                // message. An unexpected machine exception gets that message with no detail. Any
                // other error is rethrown with its own message, or with an installation notice if
                // the message mentions the installer dialog.
                Match match = _lastExceptionError.Match(ex.Message);
                string str;
                if (match.Success)
                {
                    string error = match.Groups["error"].Value;
                    str = string.IsNullOrEmpty(error) ? "" : Environment.NewLine + "Error Message: " + error + Environment.NewLine;
                }
                else if (ex.Message.Contains("Unexpected machine exception."))
                {
                    str = "";
                }
                else
                {
                    if (ex.Message.Contains("You must close this dialog box in order to proceed with the installation"))
                        throw new Exception("Image Device is not available, because some of the required Image Devices installations were not executed.");
                    throw new Exception("Image Device is not available." + Environment.NewLine + "Reason:" + Environment.NewLine + ex.Message, ex);
                }

                throw new Exception("Image Device is not available. " + str + "The device is opened by another application or the camera is not responding. To check the error message, run the VisionPro AcqFifoTool.exe.", ex);
            }
        }
    }
}
