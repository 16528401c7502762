/*
 * Receives data from a communication device and puts it on the block's BufferData output, either
 * as a string decoded with the configured encoding or as raw bytes, depending on DataType.
 * ExecuteSequence requires the device to be set and connected, then, by RunMode, reads at once or
 * waits up to Timeout milliseconds for data. ReadReceivedData does the read and decode, and
 * WaitForReceivedData wraps it in a wait on DataReceivedEvent. The saved EncodingCodePage sets the
 * Encoding property, which decoding uses.
 */
using Cognex.Designer.Communications;
using Cognex.Designer.Communications.Internal;
using Cognex.Designer.Communications.Internal.Blocks.Communication;
using Cognex.Designer.Communications.Internal.Blocks.Helpers;
using Cognex.Designer.Core;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.VisionPro.Properties;
using Cognex.Diagnostics.Logging;
using System;
using System.Text;

namespace Cognex.Designer.VisionPro.Internal.Blocks.Data
{
    //
    // Summary:
    //     Receive data block that is capable of connecting and communicating over TCPIP or
    //     COM protocol then receive data from a given COM port or TCP socket or UDP socket.
    [Category(typeof(Resources), "CommunicationCOMAndTCPIP")]
    [DisplayName(typeof(Resources), "ReceiveData")]
    [Description(typeof(Resources), "ReceiveByteArrayOrStringViaTCPIPOrCOMProtocol")]
    [TypeName("ReceiveDataBlock")]
    [FixedPinConfiguration]
    public class ReceiveDataBlock : ReceiveDataBlockBase
    {
        private static readonly ILogger logger = LogManager.GetLogger(typeof(ReceiveDataBlock));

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
                // Raises the change notification only on a real change, so assigning the same
                // encoding again stays silent.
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
        public int EncodingCodePage
        {
            get
            {
                // The saved code page is read from the current encoding, so both properties
                // describe the same encoding.
                return Encoding.CodePage;
            }
            set
            {
                try
                {
                    // Replacement fallbacks turn undecodable bytes into replacement characters
                    // instead of throwing during a read.
                    Encoding = Encoding.GetEncoding(value, EncoderFallback.ReplacementFallback, DecoderFallback.ReplacementFallback);
                }
                catch
                {
                    // An unknown or unsupported code page is logged and replaced by UTF-8, so
                    // loading a saved block does not fail on this value.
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
            ICommunicationDevice device = base.Device;
            if (device == null)
            {
                throw new InvalidOperationException(Resources.DeviceHasNotBeenSet);
            }

            if (!device.IsConnected)
            {
                throw new InvalidOperationException(Resources.DeviceIsNotConnected);
            }

            // Any other run mode leaves the output untouched.
            switch (base.RunMode)
            {
                case ReceiveBlockRunMode.ReceiveNow:
                    {
                        object value = ReadReceivedData(device);
                        base.Outputs[Resources.BufferData].Value = value;
                        break;
                    }
                case ReceiveBlockRunMode.UntilReceiveOrReceiveNow:
                    {
                        // A null result means nothing arrived before the timeout.
                        object value = WaitForReceivedData(device, TimeSpan.FromMilliseconds(base.Timeout));
                        base.Outputs[Resources.BufferData].Value = value;
                        break;
                    }
            }
        }

        private object ReadReceivedData(ICommunicationDevice device)
        {
            // All drains every buffered message at once; otherwise only the oldest buffer is taken
            // and the rest stays for later runs.
            byte[] bytes = ((base.ConsumeType == ConsumeType.All) ? device.ReadAllData() : device.ReadOldestBuffer());
            // Only Text is decoded; every other data type returns the raw bytes.
            if (base.DataType == MessageType.Text)
            {
                return Encoding.GetString(bytes);
            }

            return bytes;
        }

        private object WaitForReceivedData(ICommunicationDevice device, TimeSpan timeout)
        {
            object value = null;
            if (device.HasBufferedData)
            {
                value = ReadReceivedData(device);
            }
            else
            {
                // The reset stops a stale signal from ending the wait early, and buffered data is
                // checked again afterwards because data arriving between the first check and the
                // reset would have its signal cleared, leaving the wait to run to the timeout.
                DataReceivedEvent.Reset();
                if (device.HasBufferedData || DataReceivedEvent.WaitOne(timeout))
                {
                    value = ReadReceivedData(device);
                }
            }

            return value;
        }
    }
}
