namespace Cognex.Designer.VisionPro.Internal.Blocks.Data
{
    using System.Text;
    using Cognex.Designer.Core;
    using Cognex.Designer.Sequences;
    using Cognex.Designer.Sequences.Internal;
    using Cognex.Diagnostics.Logging;
    using Properties;

    /// <summary>
    /// Define the EncodeBlock object.  This object will handle the conversion from the text attribute to data based on the encoding attribute.
    /// </summary>
    [TypeName("EncodeBlock")]
    [DisplayName(typeof(Resources), "EncodeByteStreamData")]
    [Description(typeof(Resources), "ConvertsAStringToAByteArrayUsingASpecifiedString")]
    [Category(typeof(Resources), "CommunicationCOMAndTCPIP")]
    [FixedPinConfiguration]
    public class EncodeBlock: Cognex.Designer.Sequences.ConfigurableBlock
    {
        readonly private ILogger _logger;
        private byte[] _data;
        private Encoding _encoding;
        private string _text;
         

        /// <summary>
        /// Initializes a new instance of the <see cref="EncodeBlock"/> class.
        /// Constructor
        /// </summary>
        public EncodeBlock()
        {
            _logger = LogManager.GetLogger(typeof(EncodeBlock));
            // Set in the constructor so EncodingCodePage always has an encoding to read before a
            // saved value is restored.
            Encoding = Encoding.UTF8;
        }

        /// <summary>
        /// Gets or sets The Data attribute
        /// </summary>
        [Category(typeof(Resources), "Common")]
        [DisplayName(typeof(Resources), "Data")]
        [BlockProperty(ConfigurationOption.Output, ConfigurationOption.Output)]
        public byte[] Data
        {
            get
            {
                return _data;
            }

            set
            {
                // Arrays compare by reference, so assigning an equal but distinct array still
                // raises a change.
                if (_data != value)
                {
                    _data = value;

                    OnPropertyChanged(() => Data);
                }
            }
        }

        /// <summary>
        /// Gets or sets The Encoding attribute
        /// </summary>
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
                if (!Equals(_encoding, value))
                {
                    _encoding = value;

                    OnPropertyChanged(() => Encoding);
                }
            }
        }

        /// <summary>
        /// Gets or sets The EncodingCodePage attribute
        /// </summary>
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
                    // With replacement fallbacks, characters the code page cannot represent are
                    // replaced instead of throwing during GetBytes.
                    Encoding = Encoding.GetEncoding(
                        value, 
                        EncoderFallback.ReplacementFallback, 
                        DecoderFallback.ReplacementFallback);
                }
                catch
                {
                    _logger.Error(string.Format(Resources.InvalidEncodingCodePageException, value));
                    // An invalid or unsupported code page is logged and UTF-8 is used, so the
                    // block still loads.
                    Encoding = Encoding.UTF8;
                }
            }
        }

        /// <summary>
        /// Gets or sets The text attribute
        /// </summary>
        [Category(typeof(Resources), "Common")]
        [DisplayName(typeof(Resources), "Text")]
        [BlockProperty(ConfigurationOption.Input, ConfigurationOption.Input)]
        public string Text
        {
            get
            {
                return _text;
            }

            set
            {
                // Strings compare by value here, so an equal string raises no change.
                if (_text != value)
                {
                    _text = value;
                    OnPropertyChanged(() => Text);
                }
            }
        }

        /// <summary>
        /// Converts the text to data using the encoding.
        /// </summary>
        protected override void ExecuteSequence()
        {
            if (Text == null)
            {
                // Null text is rejected, while an empty string encodes to an empty array.
                throw new System.InvalidOperationException(Resources.InvalidDataLength);
            }

            Data = Encoding.GetBytes(Text);
        }
    }
}
