/*
 * Sends the value on the Data input pin through the block's communication device, either as a byte
 * array or as text encoded to bytes. ExecuteSequence checks, in this order, that a device is set,
 * that it is connected and that input data is present. Each failed check throws
 * InvalidOperationException with a resource message. DataType chooses the conversion, and Encoding
 * and EncodingCodePage share one field, so the saved code page decides which bytes are sent for
 * text. A false result from the device's send is also turned into an exception.
 */
using System;
using System.Text;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Communications.Internal.Blocks.Communication;
using Cognex.Designer.Communications.Internal.Blocks.Helpers;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using CategoryAttribute = Cognex.Designer.Core.CategoryAttribute;
using DisplayNameAttribute = Cognex.Designer.Core.DisplayNameAttribute;
using DescriptionAttribute = Cognex.Designer.Core.DescriptionAttribute;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;

#nullable enable

namespace Cognex.Designer.VisionPro.Internal.Blocks.Data
{
    [Category(typeof(Properties.Resources), "CommunicationCOMAndTCPIP")]
    [DisplayName(typeof(Properties.Resources), "SendData")]
    [Description(typeof(Properties.Resources), "SendingAByteArrayOrAStringViaTCPIPOrCOMProtocol")]
    [TypeName("SendDataBlock")]
    [FixedPinConfiguration]
    public class SendDataBlock : SendDataBlockBase
    {
        private readonly ILogger m_Log;
        private Encoding m_Encoding = Encoding.UTF8;

        public SendDataBlock(IRegister register)
            : base(register)    
        {
            this.m_Log = LogManager.GetLogger(typeof(SendDataBlock));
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
                // Setting an encoding equal to the current one does nothing and raises no change
                // notification.
                if (Equals(this.m_Encoding, value)) return;
                this.m_Encoding = value;
                this.OnPropertyChanged(() => this.Encoding);
            }
        }

        [Saved]
        public int EncodingCodePage
        {
            get => this.Encoding.CodePage;
            set
            {
                try
                {
                    // With replacement fallbacks, characters the code page cannot represent are
                    // encoded as a replacement instead of throwing.
                    this.Encoding = Encoding.GetEncoding(value, System.Text.EncoderFallback.ReplacementFallback, System.Text.DecoderFallback.ReplacementFallback);
                }
                catch
                {
                    // An invalid code page is logged and UTF-8 is used, so loading the block's
                    // settings still succeeds.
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

            object? data = this.Inputs[Properties.Resources.PinNameData].Value;
            if (data == null)
            {
                throw new InvalidOperationException(Properties.Resources.NoDataToSend);
            }

            byte[] dataBytes;
            switch (this.DataType)
            {
                case MessageType.ByteArray:
                    // The input must already be a byte array; any other type fails this cast.
                    dataBytes = (byte[])data;
                    break;
                case MessageType.String:
                    // Any input object becomes text through ToString, so the number 12 is sent as
                    // the text "12".
                    string? dataString = data!.ToString();
                    // With UTF-8, the string "AB" becomes the two bytes 0x41 and 0x42.
                    dataBytes = this.Encoding.GetBytes(dataString);
                    break;
                default:
                    throw new InvalidOperationException(Properties.Resources.UnknownDataType);
            }

            // The send result is checked so that a failed transmission stops the sequence instead
            // of passing unnoticed.
            if (!this.Device.SendData(dataBytes))
            {
                throw new InvalidOperationException(Properties.Resources.SendingFailed);
            }
        }
        #endregion Methods
    }
}
