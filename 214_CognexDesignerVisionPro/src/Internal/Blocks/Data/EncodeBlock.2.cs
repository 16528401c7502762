/*
 * Encodes the string in Text into a byte array in Data when the sequence runs, the same shape as
 * the decode block with input and output swapped. The Encoding defaults to UTF-8 and is saved as a
 * code page through EncodingCodePage; an unsupported code page is logged and replaced by UTF-8.
 * Setters raise property-change notifications only on a real change.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;
using Cognex.Diagnostics.Logging;
using System;
using System.Linq.Expressions;
using System.Text;

namespace Cognex.Designer.VisionPro.Internal.Blocks.Data
{
	[FixedPinConfiguration]
	[TypeName("EncodeBlock")]
	[DisplayName(typeof(Cognex.Designer.VisionPro.Properties.Resources), "EncodeByteStreamData")]
    [DescriptionAttribute(typeof(Cognex.Designer.VisionPro.Properties.Resources), "ConvertsAStringToAByteArrayUsingASpecifiedString")]
    [CategoryAttribute(typeof(Cognex.Designer.VisionPro.Properties.Resources), "CommunicationCOMAndTCPIP")]
    public class EncodeBlock : ConfigurableBlock
	{
		private readonly ILogger logger;

		private byte[] data;

		private Encoding encoding;

		private string text;

		[DisplayName(typeof(Cognex.Designer.VisionPro.Properties.Resources), "Data")]
        [CategoryAttribute(typeof(Cognex.Designer.VisionPro.Properties.Resources), "Common")]
        [BlockProperty(ConfigurationOption.Optional, ConfigurationOption.Optional)]
		public byte[] Data
		{
			get
			{
				return data;
			}
			set
			{
				// Reference comparison: for non-empty text each run gets a new array from
				// GetBytes, so Data raises a change notification on every execution even when the
				// bytes are identical.
				if (data != value)
				{
					data = value;
					this.OnPropertyChanged(() => Data);
				}
			}
		}

		[BlockProperty(ConfigurationOption.NotAllowed, ConfigurationOption.NotAllowed)]
		[DisplayName(typeof(Cognex.Designer.VisionPro.Properties.Resources), "Encoding")]
        [CategoryAttribute(typeof(Cognex.Designer.VisionPro.Properties.Resources), "Common")]
        public Encoding Encoding
		{
			get
			{
				return encoding;
			}
			set
			{
				if (!object.Equals(encoding, value))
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
					// The replacement encoder fallback substitutes characters the code page cannot
					// represent instead of making GetBytes throw.
					Encoding = Encoding.GetEncoding(value, EncoderFallback.ReplacementFallback, DecoderFallback.ReplacementFallback);
				}
				catch
				{
					logger.Error(string.Format(Cognex.Designer.VisionPro.Properties.Resources.ErrUnsupportedEncoding, value));
					Encoding = Encoding.UTF8;
				}
			}
		}

		[DisplayName(typeof(Cognex.Designer.VisionPro.Properties.Resources), "Text")]
        [CategoryAttribute(typeof(Cognex.Designer.VisionPro.Properties.Resources), "Common")]
        [BlockProperty(ConfigurationOption.Required, ConfigurationOption.Required)]
		public string Text
		{
			get
			{
				return text;
			}
			set
			{
				if (text != value)
				{
					text = value;
					this.OnPropertyChanged(() => Text);
				}
			}
		}

		public EncodeBlock()
		{
			logger = LogManager.GetLogger(typeof(EncodeBlock));
			Encoding = Encoding.UTF8;
		}

		protected override void ExecuteSequence()
		{
			// The field and the Text property hold the same value; only null is rejected, and
			// empty text encodes to an empty array.
			if (text == null)
			{
				throw new InvalidOperationException(Cognex.Designer.VisionPro.Properties.Resources.ErrorEncodeTextPropertyMustBeSet);
			}
			// Writing through the property, not the field, is what publishes the result as a
			// change notification.
			Data = Encoding.GetBytes(Text);
		}
	}
}
