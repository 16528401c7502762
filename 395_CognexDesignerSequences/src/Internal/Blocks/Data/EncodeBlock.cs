/*
 * Turns the block's input string into bytes. Text arrives on an input pin, ExecuteSequence encodes
 * it with the current Encoding, and the result is published through Data, which raises a property
 * change. The encoding can be edited as an object but is persisted only as an integer code page.
 * Setting EncodingCodePage rebuilds the Encoding with replacement fallbacks, or logs and reverts
 * to UTF-8 when the code page cannot be resolved. Each property setter raises a change
 * notification only when the new value differs from the stored one.
 */
namespace Cognex.Designer.Sequences.Internal.Blocks.Data
{
    using Cognex.Designer.Core;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq.Expressions;
    using System.Runtime.CompilerServices;
    using System.Text;
    using NLog;

    /// <summary>
    /// A block that converts a string to byte array following the specified encoding.
    /// </summary>
    [DisplayName("Encode Byte Stream Data")]
    [Category("Communication.COM and TCP/IP")]
    [Description("Converts a string to a byte array using a specified string encoding.")]
    [FixedPinConfiguration]
    [TypeName("EncodeBlock")]
    public class EncodeBlock : ConfigurableBlock
    {
        #region Fields

        /// <summary>
        /// Holds the last encoded output; it stays null until ExecuteSequence has run once.
        /// </summary>
        private byte[] data;

        private Encoding encoding;

        private string text;

        private readonly Logger logger;

        #endregion Fields

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EncodeBlock" />
        /// class.
        /// </summary>
        public EncodeBlock()
        {
            this.logger = SystemLog.GetCurrentClassLogger();
            // With UTF-8 as the default, a block that never receives a saved code page still
            // encodes, and EncodingCodePage reports 65001 until it is changed.
            this.encoding = Encoding.UTF8;
        }

        #endregion Constructors and Destructors

        #region Public Properties

        /// <summary>
        /// Gets or sets the encoded data.
        /// </summary>
        /// <value>Encoded data.</value>
        [BlockProperty(ConfigurationOption.Output, ConfigurationOption.Output)]
        [Category("Common")]
        [DisplayName("Data")]
        public byte[] Data
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.data;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            [SuppressMessage("Microsoft.Usage", "CA2233:OperationsShouldNotOverflow", MessageId = "value", Justification = "Logic takes care of the Overflow.")]
            set
            {
                // Arrays compare by reference here, and GetBytes returns a new array, so each run
                // publishes a change even when the new bytes match the old ones.
                if (this.data != value)
                {
                    this.data = value;
                    this.OnPropertyChanged(() => this.Data);
                }
            }
        }

        /// <summary>
        /// Gets or sets the character encoding.
        /// </summary>
        /// <value>Character encoding.</value>
        [BlockProperty(ConfigurationOption.Editable, ConfigurationOption.Editable)]
        [Category("Common")]
        [DisplayName("Encoding")]
        public Encoding Encoding
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.encoding;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            [SuppressMessage("Microsoft.Usage", "CA2233:OperationsShouldNotOverflow", MessageId = "value", Justification = "Logic takes care of the Overflow.")]
            set
            {
                // object.Equals defers to Encoding.Equals, so assigning an encoding with the same
                // code page and fallbacks raises no change notification.
                if (!object.Equals(this.encoding, value))
                {
                    this.encoding = value;
                    this.OnPropertyChanged(() => this.Encoding);
                }
            }
        }

        /// <summary>
        /// Gets or sets the encoding code page
        /// </summary>
        /// <value>The encoding code page.</value>
        [Saved]
        public int EncodingCodePage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The constructor assigns UTF-8, so Encoding is set before any code page is chosen.
                return this.Encoding.CodePage;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                try
                {
                    // Replacement fallbacks make characters that the code page cannot represent
                    // encode as a question mark instead of throwing; for example, "é" under code
                    // page 20127 (ASCII) becomes 0x3F.
                    this.Encoding = Encoding.GetEncoding(
                        value,
                        EncoderFallback.ReplacementFallback,
                        DecoderFallback.ReplacementFallback);
                }
                catch
                {
                    // Any failure, such as an unknown or unsupported code page number, is logged
                    // and the block reverts to UTF-8, so restoring a saved code page never throws
                    // out of this setter.
                    this.logger.Error(string.Format(Strings.EncodeBlockCodePageError, value));
                    this.Encoding = Encoding.UTF8;
                }
            }
        }

        /// <summary>
        /// Gets or sets the encoded string.
        /// </summary>
        /// <value>String to be encoded.</value>
        [BlockProperty(ConfigurationOption.Input, ConfigurationOption.Input)]
        [Category("Common")]
        [DisplayName("Text")]
        public string Text
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.text;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            [SuppressMessage("Microsoft.Usage", "CA2233:OperationsShouldNotOverflow", MessageId = "value", Justification = "Logic takes care of the Overflow.")]
            set
            {
                // String inequality compares contents, so sending the same text again raises no
                // change.
                if (this.text != value)
                {
                    this.text = value;
                    this.OnPropertyChanged(() => this.Text);
                }
            }
        }

        #endregion Public Properties

        #region Methods

        /// <summary>
        /// Encodes the text into the data using the selected encoding.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ExecuteSequence()
        {
            // Null text is rejected, while an empty string passes and yields an empty byte array.
            if (this.Text == null)
            {
                throw new InvalidOperationException(Strings.EncodeBlockTextNull);
            }

            // Example: "Hé" gives 48 C3 A9 under UTF-8 but 48 E9 under code page 1252; the
            // assignment goes through the Data setter so listeners see the result.
            this.Data = this.Encoding.GetBytes(this.Text);
        }

        #endregion Methods
    }
}
