/*
 * Decodes the byte array on the Data input into the Text output using a selectable Encoding, which
 * is UTF-8 unless changed. The encoding is also exposed as an integer code page marked Saved. Its
 * setter rebuilds the Encoding with replacement fallbacks, and if the code page can't be loaded it
 * logs an error and reverts to UTF-8. Each setter raises a change notification only when the new
 * value differs from the stored one.
 */
namespace Cognex.Designer.Sequences.Internal.Blocks.Data
{
    using System;
    using System.ComponentModel;
    using System.Linq.Expressions;
    using System.Text;

    using Cognex.Designer.Core;

    using NLog;
    using CategoryAttribute = Cognex.Designer.Core.CategoryAttribute; // System.ComponentModel has one of the same name
    using DescriptionAttribute = Cognex.Designer.Core.DescriptionAttribute;
    using DisplayNameAttribute = Cognex.Designer.Core.DisplayNameAttribute;

    [DisplayName("Decode Byte Stream Data")]
    [Category("Communication.COM and TCP/IP")]
    [TypeName("DecodeBlock")]
    [Description("Converts a byte array to a string using a specified string encoding.")]
    [FixedPinConfiguration]
    public class DecodeBlock : ConfigurableBlock
    {
        private byte[] data;

        private Encoding encoding = Encoding.UTF8;

        private string text;

        private readonly Logger logger = SystemLog.GetCurrentClassLogger();

        [DisplayName("Data")]
        [Category("Common")]
        [BlockProperty(ConfigurationOption.Input, ConfigurationOption.Input)]
        public byte[] Data
        {
            get
            {
                return this.data;
            }

            set
            {
                // Arrays compare by reference here. A new array with the same bytes still raises a
                // change, while editing the bytes of the current array in place does not.
                if (this.data != value)
                {
                    this.data = value;

                    this.OnPropertyChanged(() => this.Data);
                }
            }
        }

        [DisplayName("Encoding")]
        [Category("Common")]
        [BlockProperty(ConfigurationOption.Editable, ConfigurationOption.Editable)]
        public Encoding Encoding
        {
            get
            {
                return this.encoding;
            }

            set
            {
                // Encoding.Equals compares code page and fallbacks rather than identity, so
                // assigning another instance with the same code page and fallbacks raises nothing.
                if (!Equals(this.encoding, value))
                {
                    this.encoding = value;

                    this.OnPropertyChanged(() => this.Encoding);
                }
            }
        }

        [SavedAttribute]
        public int EncodingCodePage
        {
            get
            {
                // Only the code page is reported; the fallbacks of the current Encoding are not
                // part of this value. The default UTF8 field yields 65001.
                return this.Encoding.CodePage;
            }

            set
            {
                try
                {
                    // With replacement fallbacks, undecodable bytes come out as a replacement
                    // character instead of throwing. For example, 65001 gives UTF-8 with these
                    // fallbacks.
                    this.Encoding = Encoding.GetEncoding(value, EncoderFallback.ReplacementFallback, DecoderFallback.ReplacementFallback);
                }
                catch
                {
                    // Any exception from GetEncoding lands here, for example an unknown code page.
                    // The block then continues with UTF-8 rather than the error propagating out of
                    // the setter.
                    this.logger.Error(string.Format("Code page {0} is not supported.", value));

                    this.Encoding = Encoding.UTF8;
                }
            }
        }

        [DisplayName("Text")]
        [Category("Common")]
        [BlockProperty(ConfigurationOption.Output, ConfigurationOption.Output)]
        public string Text
        {
            get
            {
                return this.text;
            }

            set
            {
                // Strings compare by value, so assigning equal text raises no change.
                if (this.text != value)
                {
                    this.text = value;

                    this.OnPropertyChanged(() => this.Text);
                }
            }
        }

        protected override void ExecuteSequence()
        {
            // Only null is rejected; an empty array decodes to an empty string.
            if (this.Data == null)
            {
                throw new InvalidOperationException("The data value is null or empty.");
            }

            // For example, with the default UTF-8 the bytes 0x48 0x69 become "Hi". The result goes
            // through the Text setter, so a notification fires only when it differs from the
            // previous text.
            this.Text = this.Encoding.GetString(this.Data);
        }
    }
}
