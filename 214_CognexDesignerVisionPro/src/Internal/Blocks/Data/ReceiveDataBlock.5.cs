/*
 * Reads data from a connected communication device and puts it on the block's Data output, either
 * as raw bytes or as text decoded with the configured encoding. ExecuteSequence checks that the
 * device is present and connected, then either reads what is already buffered or waits a bounded
 * time for new data. Both paths go through GetMessageFromDevice. The encoding is saved and
 * restored through its code page.
 */
using System;
using System.Linq.Expressions;
using System.Text;
using System.Threading;
using Cognex.Designer.Communications.Internal;
using Cognex.Designer.Communications.Internal.Blocks.Communication;
using Cognex.Designer.Communications.Internal.Blocks.Helpers;
using Cognex.Designer.Core;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.VisionPro.Properties;

namespace Cognex.Designer.VisionPro.Internal.Blocks.Data
{
    [DisplayName(typeof(Resources), "ReceiveData"), Description(typeof(Resources), "ReceiveByteArrayOrStringViaTCPIPOrCOMProtocol")]
    [FixedPinConfiguration]
    [Category(typeof(Resources), "CommunicationCOMAndTCPIP")]
    [TypeName("ReceiveDataBlock")]
    public partial class ReceiveDataBlock : ReceiveDataBlockBase
    {
        [Order(3)]
        [DisplayName(typeof(Resources), "Encoding")]
        [BlockProperty(ConfigurationOption.None)]
        [Category(typeof(Resources), "Common")]
        public Encoding Encoding
        {
            get { return encoding; }

            set
            {
                // Skips the change notification when the same encoding is assigned again.
                if (!Equals(encoding, value))
                {
                    encoding = value;
                    this.OnPropertyChanged(() => Encoding);
                }
            }
        }

        [Saved]
        public int EncodingCodePage
        {
            get
            {
                return Encoding.CodePage;
            }
            set
            {
                try
                {
                    // Replacement fallbacks make undecodable bytes turn into replacement
                    // characters instead of throwing while decoding.
                    Encoding = Encoding.GetEncoding(value, EncoderFallback.ReplacementFallback,System.Text.DecoderFallback.ReplacementFallback);
                }
                catch
                {
                    // handling unsupported CodePages & invalid registry keys
                    Logger.Error(string.Format(Resources.EncodingUnsupported, value));
                    // Any failure to load the saved code page falls back to UTF-8, so Encoding
                    // still holds a usable value.
                    Encoding = Encoding.UTF8;
                }
            }
        }

        protected override void ExecuteSequence()
        {
            var device = (ICommunicationDevice)Device;

            if (device == null)
            {
                throw new InvalidOperationException(Resources.InputPinError);
            }

            if (!device.IsConnected) 
            {
                throw new InvalidOperationException(Resources.ReceiveError);
            }

            if (RunMode == ReceiveBlockRunMode.FromDevice)
            {
                Outputs[Resources.Data].Value = GetMessageFromDevice(device);
            }
            else if (RunMode == ReceiveBlockRunMode.FromSequence)
            {
                // Timeout is read as milliseconds; for example, 500 gives a half-second wait.
                Outputs[Resources.Data].Value = ReceiveMessage(device, TimeSpan.FromMilliseconds(Timeout));
            }
        }

        private object GetMessageFromDevice(ICommunicationDevice device)
        {
            // AllMessagesConsumed drains every buffered message at once; any other mode takes only
            // the oldest buffer.
            var response = (ConsumeType == ConsumeType.AllMessagesConsumed) ? device.ReadAllData() : device.ReadOldestBuffer();
            if (DataType == MessageType.String)
            {
                return Encoding.GetString(response);
            }

            return response;
        }

        private object ReceiveMessage(ICommunicationDevice device, TimeSpan timeout)
        {
            object response = null;
            if (!device.HasBufferedData)
            {
                // Resetting first stops an earlier signal from ending the wait at once.
                DataReceivedEvent.Reset();
                // Checking the buffer again after the reset catches data that arrived between the
                // first check and the reset, whose signal the reset would have cleared.
                var result = device.HasBufferedData || DataReceivedEvent.WaitOne(timeout);
                // On timeout, response stays null, so the Data output is set to null.
                if (result)
                {
                    response = GetMessageFromDevice(device);
                }
            }
            else
            {
                response = GetMessageFromDevice(device);
            }

            return response;
        }
    }
}
