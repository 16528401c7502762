/*
 * A format buffer whose data format and byte limit Melsec changes as the address type changes. It
 * starts in binary format with a 1920-byte limit, which is the non-FX word limit that Melsec also
 * applies.
 */
using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.EZBuilderView.Protocols
{
    class MelsecIOBuffer : FormatIOBuffer
    {
        public MelsecIOBuffer(EasyBuilderProtocol protocol) : base(protocol)
        {
            mMaxBytes = 1920;
            mDataFormat = ProtocolDataFormat.Binary;
        }

        public void SetDataFormat(ProtocolDataFormat dataFormat)
        {
            mDataFormat = dataFormat;
        }

        public void SetMaxBytes(int maxBytes)
        {
            mMaxBytes = maxBytes;
        }
    }
}
