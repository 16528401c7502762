/*
 * Declares the designer-side proxy for a multiline text box, holding its text, its max length and
 * its own font size, border and alignment values. The four override properties replace the virtual
 * members of the font-aware base with fields local to this class, so reads and writes through a
 * base reference land here. Every setter returns early when object.Equals finds the new value
 * equal, and otherwise stores it and calls NotifyChange with the property's name.
 */
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls
{
	[DefaultComponentName("MultilineTextBox"), TypeName("CjsMultilineTextBox"), Description(typeof(ControlResources), "CjsMultilineTextBoxProxy_Description"), DisplayName("MultilineTextBox"), Category("Controls")]
	public class CjsMultilineTextBoxProxy : CjsControlWithFontProxy
	{
		private string text;
		private int fontSize;
		private int borderSize;
		private CjsColor borderColor;
		private CjsTextAlignment textAlignment;
		private int maxLength;

		/// <summary>
		/// Text is the only property in this class also marked Published with the Save tag option;
		/// an empty string and null compare unequal, so switching between them raises a change.
		/// </summary>
		[Saved, Category(typeof(ControlResources), "CjsMultilineTextBoxProxy_Props_Text_Category"), Published(Cognex.Designer.Core.Tags.TagCreationOption.Save), Bindable, Editable(false), DisplayName("Text")]
		public string Text
		{
			get { return text; }
			set
			{
				if (object.Equals(value, text))
					return;
				text = value;
				NotifyChange(nameof(Text));
			}
		}

		[Saved, DisplayName("Font Size"), Category(typeof(ControlResources), "CjsMultilineTextBoxProxy_Props_FontSize_Category"), Bindable, Editable(false)]
		public override int FontSize
		{
			get { return fontSize; }
			set
			{
				if (object.Equals(value, fontSize))
					return;
				fontSize = value;
				NotifyChange(nameof(FontSize));
			}
		}

		[DisplayName("Border Size"), Bindable, Category(typeof(ControlResources), "CjsMultilineTextBoxProxy_Props_BorderSize_Category"), Editable(false), Saved]
		public override int BorderSize
		{
			get { return borderSize; }
			set
			{
				if (object.Equals(value, borderSize))
					return;
				borderSize = value;
				NotifyChange(nameof(BorderSize));
			}
		}

		[Saved, DisplayName("Border Color"), Bindable, Category(typeof(ControlResources), "CjsMultilineTextBoxProxy_Props_BorderColor_Category"), Editable(false)]
		public override CjsColor BorderColor
		{
			get { return borderColor; }
			set
			{
				if (object.Equals(value, borderColor))
					return;
				borderColor = value;
				NotifyChange(nameof(BorderColor));
			}
		}

		[Saved, DisplayName("Text Alignment"), Bindable, Category(typeof(ControlResources), "CjsMultilineTextBoxProxy_Props_TextAlignment_Category"), Editable(false)]
		public override CjsTextAlignment TextAlignment
		{
			get { return textAlignment; }
			set
			{
				if (object.Equals(value, textAlignment))
					return;
				textAlignment = value;
				NotifyChange(nameof(TextAlignment));
			}
		}

		/// <summary>
		/// The 0 to 65535 range belongs to the property editor; the setter does not clamp, so a
		/// bound or code-assigned value outside that range is stored as given.
		/// </summary>
		[TypeEditor("int", 0, 65535), Editable(false), Saved, Bindable, DisplayName("Max Length"), Category(typeof(ControlResources), "CjsMultilineTextBoxProxy_Props_MaxLength_Category")]
		public int MaxLength
		{
			get { return maxLength; }
			set
			{
				if (object.Equals(value, maxLength))
					return;
				maxLength = value;
				NotifyChange(nameof(MaxLength));
			}
		}

		public CjsMultilineTextBoxProxy()
		{
		}
	}
}
