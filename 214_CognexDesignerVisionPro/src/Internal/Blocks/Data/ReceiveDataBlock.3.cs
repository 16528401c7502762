/*
 * Reads data from a communication device during a sequence and writes it to the data output pin,
 * either as raw bytes or as text decoded with a configurable encoding. The encoding is saved as
 * its code page, and setting the code page rebuilds the encoding, falling back to UTF-8 when that
 * fails. Execution first checks that a device exists and is connected. Depending on the run mode,
 * it then reads buffered data right away or waits up to the timeout for data to arrive.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Sequences;
using System;
using System.Runtime.CompilerServices;
using System.Text;
using Cognex.Designer.VisionPro.Properties;
using Cognex.Designer.Sequences.Internal;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Communications.Internal;
using Cognex.Designer.Communications.Internal.Blocks.Communication;
using Cognex.Designer.Communications.Internal.Blocks.Helpers;

namespace Cognex.Designer.VisionPro.Internal.Blocks.Data
{
    [Category(typeof(Resources), "CommunicationCOMAndTCPIP")]
    [DisplayName(typeof(Resources), "ReceiveData")]
    [Description(typeof(Resources), "ReceiveByteArrayOrStringViaTCPIPOrCOMProtocol")]
    [TypeName("ReceiveDataBlock")]
    [FixedPinConfiguration]
    public class ReceiveDataBlock : ReceiveDataBlockBase
    {
        private static readonly ILogger Log = LogManager.GetLogger(typeof(ReceiveDataBlock));

        private System.Text.Encoding _encoding;

        [Category(typeof(Resources), "Common")]
        [DisplayName(typeof(Resources), "Encoding")]
        [BlockProperty(ConfigurationOption.None, ConfigurationOption.None)]
        [Order(3)]
        public System.Text.Encoding Encoding
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {

                return _encoding;

            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

                // Property-changed is raised only when the value actually differs, so assigning
                // the same encoding again sends no notification.
                if (!Equals(_encoding, value))
                {
                    _encoding = value;
                    OnPropertyChanged(() => Encoding);
                }

            }
        }

        [Saved]
        public int EncodingCodePage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {

                return Encoding.CodePage;

            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

                try
                {
                    // Replacement fallbacks make undecodable bytes come out as replacement
                    // characters rather than throwing later in GetString.
                    Encoding = Encoding.GetEncoding(value, EncoderFallback.ReplacementFallback, DecoderFallback.ReplacementFallback);
                }
                catch
                {
                    // Any failure to resolve the code page is logged and UTF-8 is used instead, so
                    // after this setter runs the encoding is a usable UTF-8 or requested one.
                    Log.Error(string.Format(Resources.InvalidEncoding, value));
                    Encoding = Encoding.UTF8;
                }

            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ExecuteSequence()
        {

            ICommunicationDevice device = Device;

            if (device == null)
            {
                throw new InvalidOperationException(
                    Resources.WaitingForResponeWithTCPServerListening);
            }

            if (!device.IsConnected)
            {
                throw new InvalidOperationException(Resources.CommunicationConnectionLost);
            }

            // Run modes other than these two leave the output pin unchanged.
            if (RunMode == ReceiveBlockRunMode.OnceAndContinueAfterFirst)
            {
                Outputs[Resources.DataPinName].Value = GetReceivedData(device);
            }
            else if (RunMode == ReceiveBlockRunMode.BlockOnceUntilReceive)
            {
                Outputs[Resources.DataPinName].Value = GetData(device, TimeSpan.FromMilliseconds(Timeout));
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private object GetReceivedData(ICommunicationDevice device)
        {

            // LatestData takes everything currently read at once, while any other consume type
            // takes only the oldest buffered chunk.
            byte[] data = (byte[])(ConsumeType == ConsumeType.LatestData ? device.ReadAllData() : device.ReadOldestBuffer());

            return DataType == MessageType.Text
                ? (object)Encoding.GetString(data)
                : data;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private object GetData(ICommunicationDevice device, TimeSpan timeout)
        {

            object applyResult = null;

            if (device.HasBufferedData)
            {
                applyResult = GetReceivedData(device);
            }
            else
            {
                // Resetting before the second buffer check means data that arrived before the
                // reset is caught by the check, and data arriving after it is caught by the wait.
                DataReceivedEvent.Reset();

                if (device.HasBufferedData || DataReceivedEvent.WaitOne(timeout))
                {
                    applyResult = GetReceivedData(device);
                }
            }

            // Stays null when the timeout elapses without data, so the output pin is set to null
            // in that case.
            return applyResult;
        }
    }
}
