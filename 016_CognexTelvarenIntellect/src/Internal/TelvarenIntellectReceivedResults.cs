/*
 * Gathers the pieces of one inspection result from split packets by pairing one image reassembler
 * with one history parser. ProcessImagePacket and ProcessHistoryPacket record the product ID
 * carried with the packet and forward it to the matching part. The properties then read back the
 * image ID, status, bitmap, completion and Smart Link values from those parts. Dispose releases
 * only the image part.
 */
using System;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Intellect.Internal;

namespace Cognex.Telvaren.Intellect.Internal
{
	/// <summary>
	/// Takes smart comm split packets and reassembles them into full images and histories.
	/// </summary>
	internal class TelvarenIntellectReceivedResults : IDisposable
	{
	    #region Properties
		public int ImageId { get { return _receivedImage.ID; } }
		public TelvarenStatusLevel Status { get { return _receivedImage.Status; } }
		public ITelvarenImage Bitmap { get { return _receivedImage.Bitmap; } }
		public TelvarenIntellectSmartLinkOutput SmartLinkOutput { get { return _receivedHistory.SmartLinkOutput; } }
		public bool ReceptionComplete { get { return _receivedImage.IsComplete; } }
		public short ProductId { get { return _productId; } }

        public void ProcessImagePacket(TelvarenIntellectBinaryReader response, TelvarenIntellectImagePacketType packetType,
                    TelvarenIntellectImageFormat imageFormat, int imageId, short productId,
                    TelvarenImageConfiguration desiredConfig)
        {
            // The product ID from the most recent packet of either kind replaces any earlier one.
            _productId = productId;
            _receivedImage.ProcessPacket( response, packetType, imageFormat, imageId, productId, desiredConfig );
        }

        public void ProcessHistoryPacket(TelvarenIntellectBinaryReader response, int imageId, short productId) 
        {
            // Parsing time is recorded by a performance counter; the using block ends the timing
            // even if parsing throws.
            using (TelvarenIntellectPerformanceCounters.ProcessHistoryPacket.Timing())
            {
                _productId = productId;
                _receivedHistory.ProcessPacket(response, imageId, productId);
            }
        }

		public bool ImageHasMarkings { get { return _receivedImage.HasMarkings; } }

		#endregion

		#region Private Members
		private TelvarenIntellectReceivedHistory _receivedHistory = new TelvarenIntellectReceivedHistory();
		private TelvarenIntellectReceivedImage _receivedImage = new TelvarenIntellectReceivedImage();
		private short _productId;
		#endregion
		#region IDisposable Members
		/// <summary>
		/// Virtual, so a subclass can release more resources; the history part holds nothing to
		/// dispose.
		/// </summary>
		public virtual void Dispose( )
		{
			_receivedImage.Dispose();
		}
		#endregion
	}
}
