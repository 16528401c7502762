namespace Cognex.Designer.VisionPro.Internal.Devices
{
    using Cognex.VisionPro;
    using System;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Camera Port component.
    /// </summary>
    public partial class CameraPort : IDisposable
    {
        /// <summary>
        /// Regular expression used to search for video formats.
        /// </summary>
        private static readonly Regex VideoFormatRegex = new Regex(@"^(?<PortNo>[0-9]):\s+(?<PixelDepth>[0-9]+)x(?<Bands>[1-3])\s+""(?<Format>[a-zA-Z0-9_.-]+)"".*");
        private bool isDisposed;
        private ICogFrameGrabber frameGrabber;
        private bool getVideoFormatsCompleted;
        private string[] videoFormats;
        private readonly string displayName;
        private readonly string portId;
        private readonly int portNumber;
        private readonly string shortName;

        /// <summary>
        /// Initializes a new instance of the <see cref="CameraPort"/> class.
        /// </summary>
        /// <param name="frameGrabber">The frame grabber that the port belongs to.</param>
        /// <param name="portNumber">The port number.</param>
        public CameraPort(ICogFrameGrabber frameGrabber, int portNumber)
        {
            this.frameGrabber = frameGrabber;

            try
            {
                // Takes the third colon-separated field of the frame grabber name. If the name has
                // fewer than three fields, the index throws and the catch below falls back to the
                // full name.
                this.shortName = Designer.Core.ObjectModel.Internal.ObjectRegister.ConvertToSafeName(this.frameGrabber.Name.Split(':')[2].Trim());
                this.displayName = this.shortName + CameraPort.Separator + CameraPort.FrameGrabberId(this.frameGrabber);
            }
            catch (Exception)
            {
                // Fallback for names without the expected layout: both display and short name
                // become the raw frame grabber name, with no grabber id appended.
                this.displayName = this.frameGrabber.Name;
                this.shortName = this.frameGrabber.Name;
            }

            this.portNumber = portNumber;
            // The id combines name, port number and serial or unique id, so two identical grabbers
            // on the same machine still get distinct ids.
            this.portId = CameraPort.GetPortId(this.frameGrabber, this.PortNumber);

            // Port 0 keeps the bare display name; only higher ports get the separator and number
            // appended, e.g. "Cam" + separator + id + separator + "2".
            if (portNumber > 0)
            {
                this.displayName = this.DisplayName + CameraPort.Separator + portNumber.ToString();
            }
        }

        /// <summary>
        /// Gets the name of the component.
        /// </summary>
        /// <value>The display name.</value>
        public string DisplayName
        {
            get
            {
                return this.displayName;
            }
        }

        /// <summary>
        /// Gets the camera name.
        /// </summary>
        /// <value>The camera name.</value>
        public string FullName
        {
            get
            {
                return this.frameGrabber.Name;
            }
        }

        /// <summary>
        /// Gets the ID of the port.
        /// </summary>
        public string Id
        {
            get
            {
                return this.portId;
            }
        }

        /// <summary>
        /// Gets the port number.
        /// </summary>
        /// <value>The port number.</value>
        public int PortNumber
        {
            get
            {
                return this.portNumber;
            }
        }


        /// <summary>
        /// Gets the shortened display name. Uses the frame grabber name and removes leading and trailing whitespace.
        /// </summary>
        /// <value>The short name.</value>
        public string ShortName
        {
            get
            {
                return this.shortName;
            }
        }

        /// <summary>
        /// Gets the list of available video formats.
        /// </summary>
        /// <value>Video formats.</value>
        public string[] VideoFormats
        {
            get
            {
                // Formats are fetched lazily and only once. If fetching throws, the completed flag
                // stays false, so the next read retries the query.
                if (!this.getVideoFormatsCompleted)
                {
                    this.UpdateVideoFormats();
                }

                return this.videoFormats;
            }
        }

        /// <summary>
        /// Creates an image acquisition FIFO.
        /// </summary>
        /// <param name="videoFormat">The video format.</param>
        /// <returns>An image acquisition FIFO.</returns>
        public ICogAcqFifo CreateFifo(string videoFormat)
        {
            return this.frameGrabber.CreateAcqFifo(videoFormat, CogAcqFifoPixelFormatConstants.Format8Grey, this.PortNumber, true);
        }

        /// <summary>
        /// Gets the port ID for a frame grabber and port number
        /// </summary>
        /// <param name="frameGrabber">The frame grabber.</param>
        /// <param name="portNumber">The port number.</param>
        /// <returns>The port ID.</returns>
        public static string GetPortId(ICogFrameGrabber frameGrabber, int portNumber)
        {
            return string.Format("{0}-p{1}_{2}", frameGrabber.Name, portNumber, CameraPort.FrameGrabberId(frameGrabber));
        }

        private static string FrameGrabberId(ICogFrameGrabber frameGrabber)
        {
            if (string.IsNullOrEmpty(frameGrabber.SerialNumber))
            {
                return frameGrabber.UniqueID;
            }
            else
            {
                return frameGrabber.SerialNumber;
            }
        }

        private void UpdateVideoFormats()
        {
            try
            {
                // Locks on the frame grabber itself, so ports sharing a grabber serialize their
                // format queries.
                lock (this.frameGrabber)
                {
                    var formats = new System.Collections.Generic.List<string>();
                    for (int i = 0; i < this.frameGrabber.AvailableVideoFormats.Count; i++)
                    {
                        formats.Add(this.frameGrabber.AvailableVideoFormats[i]);
                    }

                    this.videoFormats = formats.ToArray();
                }
            }
            catch (Exception exception)
            {
                string cleanedVideoFormat = null;
                Match match = CameraPort.VideoFormatRegex.Match(exception.Message);
                // The regex match or "End of stream" text is read as there being no formats. With
                // "End of stream" alone, Format is empty and the message names no format.
                if (match.Success || exception.Message.Contains("End of stream"))
                {
                    cleanedVideoFormat = match.Groups["Format"].Value;
                    throw new Exception(string.Format("{0}{1}{2}", "Exception thrown calling AvailableVideoFormats on frame grabber: ", cleanedVideoFormat, " There are no available video formats."), exception);
                }

                // Per the message thrown below, this cast error from the driver is reported as a
                // timeout.
                if (exception.Message.Contains("Specified cast is not valid"))
                {
                    throw new Exception("Timeout, could not retrieve the available video format.");
                }

                throw new Exception("Exception thrown calling AvailableVideoFormats on frame grabber: " + Environment.NewLine + "This usually is due to the self-test failing because the camera or frame grabber is not installed or configured correctly." + Environment.NewLine + exception.Message, exception);
            }

            this.getVideoFormatsCompleted = true;
        }

        #region IDisposable Members

        /// <summary>
        /// Cleans up resources involved with this instance.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Disconnect runs only on the first Dispose; later calls skip it because the grabber
            // reference is already null.
            if (!this.isDisposed)
            {
                this.frameGrabber.Disconnect(false);
                this.frameGrabber = null;
            }

            this.isDisposed = true;
        }
    }
}
