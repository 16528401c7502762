/*
 * Turns a byte array input into a string output with a chosen text encoding, as a sequence block.
 * ExecuteSequence decodes Data with the current Encoding and writes the result to Text. Text then
 * raises a change notification. EncodingCodePage is the saved form of Encoding. Restoring a code
 * page that cannot be loaded logs an error and falls back to UTF-8. Each setter skips notification
 * when the value is unchanged.
 */
namespace Cognex.Designer.VisionPro.Internal.Blocks.Data
{
    using System.Text;
    using Cognex.Designer.Core;
    using Cognex.Designer.Sequences;
    using Cognex.Designer.Sequences.Internal;
    using Cognex.Diagnostics.Logging;
    using Properties;

    [TypeName("DecodeBlock")]
    [DisplayName(typeof(Resources), "DecodeByteStreamData")]
    [Description(typeof(Resources), "ConvertsAByteArrayToAStringUsingASpecifiedString")]
    [Category(typeof(Resources), "CommunicationCOMAndTCPIP")]
    [FixedPinConfiguration]
    public class DecodeBlock : Cognex.Designer.Sequences.ConfigurableBlock
    {
        private readonly ILogger _logger;
        private byte[] _data;
        private Encoding _encoding;
        private string _text;

        public DecodeBlock()
        {
            _logger = LogManager.GetLogger(typeof(DecodeBlock));
            // Goes through the property so the encoding is never null, which the EncodingCodePage
            // getter relies on.
            Encoding = Encoding.UTF8;
        }

        [Category(typeof(Resources), "Common")]
        [DisplayName(typeof(Resources), "Data")]
        [BlockProperty(ConfigurationOption.Input, ConfigurationOption.Input)]
        public byte[] Data
        {
            get
            {
                return _data;
            }

            set
            {
                // Arrays compare by reference, so a new array holding the same bytes still counts
                // as a change and notifies.
                if (_data == value)
                {
                    return;
                }

                _data = value;
                OnPropertyChanged(() => Data);
            }
        }

        [Category(typeof(Resources), "Common")]
        [DisplayName(typeof(Resources), "Encoding")]
        [BlockProperty(
            ConfigurationOption.None,
            ConfigurationOption.None)]
        public Encoding Encoding
        {
            get
            {
                return _encoding;
            }

            set
            {
                if (Equals(_encoding, value))
                {
                    return;
                }

                _encoding = value;
                OnPropertyChanged(() => Encoding);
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
                    // Replacement fallbacks make invalid byte sequences decode to replacement
                    // characters instead of throwing inside ExecuteSequence.
                    Encoding = Encoding.GetEncoding(value, EncoderFallback.ReplacementFallback, DecoderFallback.ReplacementFallback);
                }
                catch
                {
                    // The bare catch handles any code page GetEncoding rejects, so loading keeps
                    // going with UTF-8.
                    _logger.Error(string.Format(Resources.InvalidEncodingCodePageException, value));
                    Encoding = Encoding.UTF8;
                }
            }
        }

        [Category(typeof(Resources), "Common")]
        [DisplayName(typeof(Resources), "Text")]
        [BlockProperty(ConfigurationOption.Output, ConfigurationOption.Output)]
        public string Text
        {
            get
            {
                return _text;
            }

            set
            {
                if (_text == value)
                {
                    return;
                }

                _text = value;
                OnPropertyChanged(() => Text);
            }
        }

        protected override void ExecuteSequence()
        {
            // Only null fails; an empty array decodes to an empty string. For example, the UTF-8
            // bytes 0x48 0x69 give "Hi".
            if (Data == null)
            {
                throw new System.InvalidOperationException(Resources.InvalidDataLength);
            }

            Text = Encoding.GetString(Data);
        }
    }
}
