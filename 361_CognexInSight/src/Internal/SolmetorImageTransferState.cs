/*
 * Reassembles an image that arrives split across several device messages. HandleMessage keeps only
 * messages of the configured image type, wraps their bytes in a reader and passes it to
 * HandleImageMessage. HandleImageMessage reads each segment header into one reused ImageConfig and
 * feeds the segment into the current SolmetorImage. A segment with ID 0 discards any partly built
 * image and starts a new one, and later segments are appended to it. The image stays owned by this
 * object until DetachImage hands it to the caller.
 */
using System;
using System.IO;

namespace Cognex.InSight.Internal
{
    [System.Runtime.InteropServices.ComVisible(false)] // Not for interop
    sealed internal class SolmetorImageTransferState : IDisposable
    {
        private readonly IspMsgType mImageMsgType;
        private readonly SolmetorInSightLanguage mLanguage;
        /// <summary>
        /// Reused for every message; ReadBinary overwrites it with the header of the segment being
        /// handled.
        /// </summary>
        private readonly ImageConfig mImageConfig = new ImageConfig();

        /// <summary>
        /// A class maintaining state while recieving a large image requiring several messages
        /// </summary>
        public SolmetorImageTransferState(IspMsgType imageMsgType, SolmetorInSightLanguage language)
        {
            mImageMsgType = imageMsgType;
            mLanguage = language;
        }

        public void Dispose()
        {
            if (this.Image != null)
            {
                this.Image.Dispose();
                this.Image = null;
            }
        }

        public SolmetorImage Image { get; private set; }

        /// <summary>
        /// Hands over ownership: after this call Image is null, so a later Dispose leaves the
        /// returned image alone.
        /// </summary>
        public SolmetorImage DetachImage()
        {
            SolmetorImage image = this.Image;
            this.Image = null;
            return image;
        }

        public void HandleImageMessage(IspReader br, SolmetorSheetContext context)
        {
            // When the header cannot be read, the message is ignored and the image in progress is
            // kept.
            if (mImageConfig.ReadBinary(br, ImageConfig.Format.Image1))
            {
                if (mImageConfig.segmentID == 0)
                {
                    // If we get a new the first segment, start a new image
                    this.Dispose();
                }

                if (this.Image == null)
                {
                    this.Image = new SolmetorImage();
                }

                if (mImageConfig.segmentID == 0)
                {
                    this.Image.InitializeFromFirstPacket(mImageConfig, new Cognex.Telvaren.Imaging.TelvarenImageConfiguration(), context);
                }
                this.Image.NewPacket(mImageConfig, br);
            }
        }

        public void HandleMessage(object sender, IspMessageEventArgs args)
        {
            if (args.Type == mImageMsgType && args.MessageBytes != null)
            {
                // The stream is read-only over the whole message buffer, and the last argument
                // makes that buffer reachable through GetBuffer.
                using (MemoryStream ms = new MemoryStream(args.MessageBytes, 0, args.MessageBytes.Length, false, true))
                {
                    using (IspReader br = new IspReader(ms, mLanguage))
                    {
                        HandleImageMessage(br, SolmetorSheetContext.SingleSheetContext);
                    }
                }
            }
        }
    }
}
