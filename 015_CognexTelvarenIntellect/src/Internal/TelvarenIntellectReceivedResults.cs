/*
 * Collects what one Intellect request returns by routing image packets to a
 * TelvarenIntellectReceivedImage and history packets to a TelvarenIntellectReceivedHistory, both
 * created with this object and held by it. The properties read straight through to those two
 * parts, except ProductId, which holds the product id passed with whichever packet was processed
 * last. Dispose releases the image part only.
 */
using System;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Imaging;

namespace Cognex.Telvaren.Intellect.Internal
{
    /// <summary>
    /// Contains the data and metadata associated with what we get back from an Intellect.
    /// </summary>
    /// <remarks>
    /// This class exists to contain the raw and transformed image data and metadata from
    /// any request to an Intellect server.
    /// </remarks>
    internal class TelvarenIntellectReceivedResults : IDisposable
    {
        #region Properties

        /// <summary>
        /// These read-only properties forward to the image part, so they reflect whatever image
        /// packets have been processed so far.
        /// </summary>
        public int ImageId
        {
            get { return _receivedImage.ID; }
        }

        public TelvarenStatusLevel Status
        {
            get { return _receivedImage.Status; }
        }

        public ITelvarenImage Bitmap
        {
            get { return _receivedImage.Bitmap; }
        }

        public TelvarenIntellectSmartLinkOutput SmartLinkOutput
        {
            get { return _receivedHistory.SmartLinkOutput; }
        }

        public bool ReceptionComplete
        {
            get { return _receivedImage.IsComplete; }
        }

        public short ProductId
        {
            get { return _productId; }
        }

        public bool ImageHasMarkings
        {
            get { return _receivedImage.HasMarkings; }
        }

        #endregion

        #region Methods

        public void ProcessImagePacket(
            TelvarenIntellectBinaryReader response,
            TelvarenIntellectImagePacketType packetType,
            TelvarenIntellectImageFormat imageFormat,
            int imageId,
            short productId,
            TelvarenImageConfiguration desiredConfig)
        {
            // Overwritten on every image or history packet, so a later history packet can replace
            // the id an earlier image packet set.
            _productId = productId;
            _receivedImage.ProcessPacket(response, packetType, imageFormat, imageId,
                productId, desiredConfig);
        }

        public void ProcessHistoryPacket(
            TelvarenIntellectBinaryReader response,
            int imageId,
            short productId)
        {
            // The using block ends the timing even when processing throws, as the history part
            // does with TelvarenCommunicationException when imageId is nonzero and differs from
            // the packet's image id; passing 0 accepts any id.
            using (((TelvarenPerformanceCounter)TelvarenIntellectPerformanceCounters.ProcessHistoryPacket).Timing())
            {
                _productId = productId;
                _receivedHistory.ProcessPacket(response, imageId, productId);
            }
        }

        #endregion

        #region IDisposable Members

        public virtual void Dispose()
        {
            _receivedImage.Dispose();
        }

        #endregion

        private short _productId;
        private TelvarenIntellectReceivedHistory _receivedHistory = new TelvarenIntellectReceivedHistory();
        private TelvarenIntellectReceivedImage _receivedImage = new TelvarenIntellectReceivedImage();
    }
}
