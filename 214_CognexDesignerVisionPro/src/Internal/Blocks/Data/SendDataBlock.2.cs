/*
 * Sends the value on the block's BufferData input through a communication device, as a string
 * encoded with the configured encoding or as a byte array, depending on DataType. ExecuteSequence
 * requires the device to be set and connected and the input to be non-null, then calls SendText or
 * SendData. A false result from the device becomes an InvalidOperationException, as do the
 * missing-device, disconnected and null-input cases.
 */
using Cognex.Designer.Communications.Internal.Blocks.Communication;
using Cognex.Designer.Communications.Internal.Blocks.Helpers;
using Cognex.Designer.Core;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.VisionPro.Properties;
using System;
using System.Text;
using Cognex.Designer.Sequences;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.VisionPro.Internal.Blocks.Data
{
    //
    // Summary:
    //     Send data block that is capable of connecting and communicating
    //     over TCPIP or COM protocol with given text format and send them to
    //     a given COM port or TCP socket or UDP socket.
    [Category(typeof(Resources), "CommunicationCOMAndTCPIP")]
    [DisplayName(typeof(Resources), "SendData")]
    [Description(typeof(Resources), "SendingAByteArrayOrAStringViaTCPIPOrCOMProtocol")]
    [TypeName("SendDataBlock")]
    [FixedPinConfiguration]
    public class SendDataBlock : SendDataBlockBase
    {
        private static readonly ILogger logger = LogManager.GetLogger(typeof(SendDataBlock));

        private Encoding encoding = Encoding.Default;

        //
        // Summary:
        //     Gets and sets the text encoding.
        [Order(3)]
        [DisplayName(typeof(Resources), "Encoding")]
        [Category(typeof(Resources), "Common")]
        [BlockProperty(ConfigurationOption.Unavailable, ConfigurationOption.Unavailable)]
        public Encoding Encoding
        {
            get
            {
                return encoding;
            }

            set
            {
                // Notifies only on an actual change, so reassigning the same encoding raises
                // nothing.
                if (!Equals(encoding, value))
                {
                    encoding = value; 
                    OnPropertyChanged(() => Encoding);
                }
            }
        }
        //
        // Summary:
        //     Gets and sets the text encoding code page.
        [Saved]
        public int EncodingCodePage { 
            get
            {
                // Derived from the current encoding, so the saved value always matches what
                // SendText uses.
                return Encoding.CodePage;
            }
            set
            {
                try
                {
                    // Replacement fallbacks turn characters the code page cannot represent into
                    // replacement characters instead of throwing while sending.
                    Encoding = Encoding.GetEncoding(value, EncoderFallback.ReplacementFallback, DecoderFallback.ReplacementFallback);
                }
                catch
                {
                    // An unknown code page is logged and UTF-8 is used instead, so loading a saved
                    // block does not fail here.
                    logger.Error(string.Format(Resources.CannotExecuteBlock, value));
                    Encoding = Encoding.UTF8;
                }
            }
        }

        //
        // Summary:
        //     Executes the sequence.
        protected override void ExecuteSequence()
        {
            if (base.Device == null)
            {
                throw new InvalidOperationException(Resources.DeviceHasNotBeenSet);
            }

            if (!base.Device.IsConnected)
            {
                throw new InvalidOperationException(Resources.DeviceIsNotConnected);
            }

            object value = base.Inputs[Resources.BufferData].Value;
            if (value == null)
            {
                throw new InvalidOperationException(Resources.NoDataToSend);
            }

            // Stays false for a data type that is neither Text nor Binary, so such a block always
            // ends in the sending-failed exception.
            bool flag = false;
            if (base.DataType == MessageType.Text)
            {
                // For Text the input must be a string, and for Binary a byte array; the casts
                // throw for any other value type.
                flag = base.Device.SendText((string)value, Encoding);
            }
            else if (base.DataType == MessageType.Binary)
            {
                flag = base.Device.SendData((byte[])value);
            }

            // The device reports failure through its return value, which is turned into an
            // exception here so the sequence sees the send as failed.
            if (!flag)
            {
                throw new InvalidOperationException(Resources.SendingDataFailed);
            }
        }
    }
}
