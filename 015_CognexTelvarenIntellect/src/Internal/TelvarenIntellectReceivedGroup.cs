using Cognex.Telvaren.Exceptions;

namespace Cognex.Telvaren.Intellect.Internal {

  /// <summary>This class holds the all the flags and data needed to process the singulated
  /// packets that Intellect systems send out.  This class does work on the received
  /// data packets to cull them into meaningful pieces of data.</summary>
  internal class TelvarenIntellectReceivedGroup {

    /// <summary>Indicates if it is receiving a full set of ready results.</summary>
    private bool _receivingInspectionResults;

    /// <summary>The image Id of the ready results.</summary>
    private int _imageId = -1;

    /// <summary>The product Id of the ready results.</summary>
    private short _imageProductId;

    /// <summary>The system timestamp of when the image was acquired.</summary>
    private uint _imageAcquisitionTime;

    /// <summary>When ready results are received, this flag is true until
    /// all packets are received from InspectionResultsStarted and
    /// InspectionResultsEnd.</summary>
    public bool ReceivingInspectionResults {
      get { return _receivingInspectionResults; }
    }

    /// <summary>Returns the image Id of the ready results.</summary>
    public int ImageId {
      get { return _imageId; }
    }

    /// <summary>Returns the product Id of the ready results.</summary>
    public short ProductId {
      get { return _imageProductId; }
    }

    /// <summary>This method processes the group packet type.  You would only do
    /// this if its already passed the CheckPacket criteria.  Once it does
    /// the type processing, it is responsible for taking whatever data is in the
    /// packet and parsing it out.  This will set or clear the flags or settings
    /// for the current packet.</summary>
    /// <param name="response">The packet containing a group that needs to be processed.</param>
    /// <param name="groupPacketType">The group packet type as defined by
    /// TelvarenIntellectGroupPacketType.</param>
    /// <returns>Returns true if the packet was processed and should go to
    /// subscribers.</returns>
    public bool ProcessPacket(TelvarenIntellectBinaryReader response,
      TelvarenIntellectGroupPacketType groupPacketType) {

      // Each case reads its fields in a fixed wire order. Reading in another order or skipping a
      // field misaligns the next reads.
      switch (groupPacketType) {
        case TelvarenIntellectGroupPacketType.InspectionResultsStart:
          // The start packet holds, in order, a 32-bit image id, a 32-bit acquisition time and a
          // 16-bit product id.
          _imageId = response.ReadInt32();
          _imageAcquisitionTime = response.ReadUInt32();
          _imageProductId = response.ReadInt16();
          _receivingInspectionResults = true;
          // Only the start packet is passed on to subscribers; the end packet only clears the
          // receiving flag.
          return true;

        case TelvarenIntellectGroupPacketType.InspectionResultsEnd:
          // The end packet's image id is checked against the one stored at start, not stored
          // again.
          response.ReadInt32(_imageId);   // verify image ID is consistent
          _receivingInspectionResults = false;
          return false;

        case TelvarenIntellectGroupPacketType.SystemStateEnd:
        default:
          return false;
      }
    }
  }
}
