/*
 * A bit-format I/O buffer for CC-Link protocols. Its byte limits are not stored; they are read on
 * every access from the shared size-limitation object, using its bit input and bit output values.
 */
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.EZBuilderView.Protocols
{
    class CcLinkIOBufferBit : FormatIOBuffer
    {
        private readonly ICcLinkSizeLimitation mSizeLimitation;

        /// <summary>
        /// The base receives the names InputBit and OutputBit, and the data format is fixed to Bit
        /// here.
        /// </summary>
        public CcLinkIOBufferBit(EasyBuilderProtocol protocol, ICcLinkSizeLimitation sizeLimitation)
            : base(protocol, "InputBit", "OutputBit")
        {
            mSizeLimitation = sizeLimitation;
            mDataFormat = ProtocolDataFormat.Bit;
        }


        public override ProtocolDataFormat DataFormat
        {
            get { return mDataFormat; }
        }


        public override int MaxInputBytes
        {
            get { return mSizeLimitation.MaxInputBitBytes; }
        }


        public override int MaxOutputBytes
        {
            get { return mSizeLimitation.MaxOutputBitBytes; }
        }
    }
}
