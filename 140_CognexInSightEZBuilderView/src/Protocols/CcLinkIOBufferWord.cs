/*
 * The word-format counterpart of the bit buffer. Its input and output byte limits come from the
 * word values of the shared size-limitation object, read on every access rather than stored.
 */
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.EZBuilderView.Protocols
{
    class CcLinkIOBufferWord : FormatIOBuffer
    {
        private readonly ICcLinkSizeLimitation mSizeLimitation;

        /// <summary>
        /// The base receives InputWord and OutputWord; the format is set once to Word and
        /// DataFormat returns it unchanged.
        /// </summary>
        public CcLinkIOBufferWord(EasyBuilderProtocol protocol, ICcLinkSizeLimitation sizeLimitation)
            : base(protocol, "InputWord", "OutputWord")
        {
            mSizeLimitation = sizeLimitation;
            mDataFormat = ProtocolDataFormat.Word;
        }


        public override ProtocolDataFormat DataFormat
        {
            get { return mDataFormat; }
        }


        public override int MaxInputBytes
        {
            get { return mSizeLimitation.MaxInputWordBytes; }
        }


        public override int MaxOutputBytes
        {
            get { return mSizeLimitation.MaxOutputWordBytes; }
        }
    }
}
