/*
 * Decodes the byte array in Data into a string in Text when the sequence runs, using the block's
 * Encoding. The encoding starts as UTF-8 and is persisted only as its code page number through
 * EncodingCodePage, whose setter rebuilds an Encoding with replacement fallbacks on load. Each
 * setter raises a property-change notification only when the value changes, so a run notifies Text
 * only when the decoded string differs.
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
	[TypeName("DecodeBlock")]
	[DisplayName(typeof(Cognex.Designer.VisionPro.Properties.Resources), "DecodeByteStreamData")]
    [DescriptionAttribute(typeof(Cognex.Designer.VisionPro.Properties.Resources), "ConvertsAByteArrayToAStringUsingASpecifiedString")]
    [CategoryAttribute(typeof(Cognex.Designer.VisionPro.Properties.Resources), "CommunicationCOMAndTCPIP")]
    public class DecodeBlock : ConfigurableBlock
	{
		private readonly ILogger logger;

		private byte[] data;

		private Encoding encoding;

		private string text;

		[DisplayName(typeof(Cognex.Designer.VisionPro.Properties.Resources), "Data")]
        [CategoryAttribute(typeof(Cognex.Designer.VisionPro.Properties.Resources), "Common")]
        [BlockProperty(ConfigurationOption.Required, ConfigurationOption.Required)]
		public byte[] Data
		{
			get
			{
				return data;
			}
			set
			{
				// Arrays compare by reference here, so assigning a new array with identical bytes
				// still counts as a change and raises the notification.
				if (data == value)
				{
					return;
				}
				data = value;
				this.OnPropertyChanged(() => Data);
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
				if (object.Equals(encoding, value))
				{
					return;
				}
				encoding = value;
				this.OnPropertyChanged(() => Encoding);
			}
		}

		/// <summary>
		/// Saves the code page rather than the Encoding object; for example UTF-8 is stored as
		/// 65001 and restored through this setter.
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
					// With the replacement decoder fallback, bytes the code page cannot decode
					// become replacement characters instead of making GetString throw.
					Encoding = Encoding.GetEncoding(value, EncoderFallback.ReplacementFallback, DecoderFallback.ReplacementFallback);
				}
				catch
				{
					// Any exception from GetEncoding, such as an unknown code page, is logged and
					// UTF-8 is used, rather than letting the setter throw.
					logger.Error(string.Format(Cognex.Designer.VisionPro.Properties.Resources.ErrUnsupportedEncoding, value));
					Encoding = Encoding.UTF8;
				}
			}
		}

		[BlockProperty(ConfigurationOption.Optional, ConfigurationOption.Optional)]
		[DisplayName(typeof(Cognex.Designer.VisionPro.Properties.Resources), "Text")]
        [CategoryAttribute(typeof(Cognex.Designer.VisionPro.Properties.Resources), "Common")]
        public string Text
		{
			get
			{
				return text;
			}
			set
			{
				if (!(text == value))
				{
					text = value;
					this.OnPropertyChanged(() => Text);
				}
			}
		}

		public DecodeBlock()
		{
			logger = LogManager.GetLogger(typeof(DecodeBlock));
			Encoding = Encoding.UTF8;
		}

		protected override void ExecuteSequence()
		{
			// Only null is rejected; an empty array decodes to an empty string.
			if (data == null)
			{
				throw new InvalidOperationException(Cognex.Designer.VisionPro.Properties.Resources.ErrorDecodeDataPropertyMustBeSet);
			}
			Text = Encoding.GetString(data);
		}
	}
}
