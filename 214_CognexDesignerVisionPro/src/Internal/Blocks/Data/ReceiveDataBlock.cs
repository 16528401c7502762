/*
 * Reads bytes from the block's communication device and puts them on the Data output pin, either
 * as a raw byte array or decoded to a string. ExecuteSequence first checks that a device is set
 * and connected. Depending on RunMode, it then reads at once or waits on the base class's
 * DataReceivedEvent for up to Timeout milliseconds. GetData does all reading and conversion:
 * ConsumeType chooses which buffered data to read, and DataType chooses the output form. Encoding
 * and EncodingCodePage share one field, so the saved code page decides how received bytes become
 * text.
 */
using System;
using System.Text;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Communications.Internal.Blocks.Communication;
using Cognex.Designer.Communications.Internal.Blocks.Helpers;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;

#nullable enable

namespace Cognex.Designer.VisionPro.Internal.Blocks.Data
{
    [Category(typeof(Properties.Resources), "CommunicationCOMAndTCPIP")]
    [FixedPinConfiguration]
    [DisplayName(typeof(Properties.Resources), "ReceiveData")]
    [Description(typeof(Properties.Resources), "ReceiveByteArrayOrStringViaTCPIPOrCOMProtocol")]
    [TypeName("ReceiveDataBlock")]
    public class ReceiveDataBlock : ReceiveDataBlockBase
    {
        private readonly ILogger m_Log;
        private Encoding m_Encoding = Encoding.UTF8;

        public ReceiveDataBlock(IRegister register)
            : base(register)
        { 
            this.m_Log = LogManager.GetLogger(typeof(ReceiveDataBlock));
        }

        #region Properties
        [BlockProperty(default(ConfigurationOption), default(ConfigurationOption))]
        [Category(typeof(Properties.Resources), "Common")]
        [DisplayName(typeof(Properties.Resources), "Encoding")]
        [Order(3)]
        public Encoding Encoding
        {
            get => this.m_Encoding;
            set
            {
                // Returns early when the new encoding equals the current one, so setting the same
                // encoding again raises no change notification.
                if (Equals(this.m_Encoding, value)) return;
                this.m_Encoding = value;
                this.OnPropertyChanged(() => this.Encoding);
            }
        }

        [Saved]
        public int EncodingCodePage
        {
            // This is the saved form of Encoding; UTF-8, for example, is stored as 65001.
            get => this.Encoding.CodePage;
            set
            {
                try
                {
                    // The replacement fallbacks make unmappable bytes or characters become
                    // replacement characters instead of throwing during conversion.
                    this.Encoding = Encoding.GetEncoding(value, System.Text.EncoderFallback.ReplacementFallback, System.Text.DecoderFallback.ReplacementFallback);
                }
                catch
                {
                    // An unknown or unsupported code page is logged, and the block falls back to
                    // UTF-8 instead of failing while its settings load.
                    this.m_Log.Error(string.Format(Properties.Resources.CodePageIncorrect, value));
                    this.Encoding = Encoding.UTF8;
                }
            }
        }
        #endregion Properties

        #region Methods
        protected override void ExecuteSequence()
        {
            var device = this.Device;            
            if (device == null)
            {
                throw new InvalidOperationException(Properties.Resources.NoDevice);
            }
            if (!device.IsConnected)
            {
                throw new InvalidOperationException(Properties.Resources.NotConnected);
            }
            if (this.RunMode == ReceiveBlockRunMode.NoWait)
            {
                this.Outputs[Properties.Resources.PinNameData].Value = this.GetData(device);
            }
            else if (this.RunMode == ReceiveBlockRunMode.WaitUntilDataReceived)
            {
                // Timeout is read as milliseconds, so a value of 500 waits half a second.
                this.Outputs[Properties.Resources.PinNameData].Value = this.WaitForData(device, TimeSpan.FromMilliseconds(this.Timeout));
            }
        }

        private object? GetData(Cognex.Designer.Communications.Internal.ICommunicationDevice device)
        {
            // OneBuffer takes only the oldest received buffer; any other consume type reads all
            // received data.
            object data = this.ConsumeType == ConsumeType.OneBuffer ? device.ReadOldestBuffer() : device.ReadAllData();
            var dataBytes = (byte[])data;


            if (this.DataType == MessageType.String)
            {
                return this.Encoding.GetString(dataBytes);
            }

            return dataBytes;
        }

        private object? WaitForData(Cognex.Designer.Communications.Internal.ICommunicationDevice device, TimeSpan timeout)
        {
            object? data = null;
            if (device.HasBufferedData)
            {
                data = this.GetData(device);
            }
            else
            {
                // The event is reset so that a signal left over from earlier data does not end the
                // wait at once. The second HasBufferedData check catches data that arrived between
                // the first check and this reset.
                this.DataReceivedEvent.Reset();
                if (device.HasBufferedData || this.DataReceivedEvent.WaitOne(timeout))
                {
                    data = this.GetData(device);
                }
            }           
            // Stays null when the timeout passes with no data, and the Data output is then set to
            // null.
            return data;
        }
        #endregion Methods
    }
}
