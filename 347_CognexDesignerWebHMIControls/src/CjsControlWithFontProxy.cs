/*
 * Extends the base control proxy with text-styling settings. Each property keeps the base class's
 * pattern: the setter stores a value only when object.Equals finds it differs from the current
 * one, then reports the change through NotifyChange with the property's name. These properties are
 * independent of each other and of the inherited ones, and they can be assigned in any order.
 */
using Cognex.Designer.Core;
using Cognex.Designer.WebHMI.Controls.DataProviders;

namespace Cognex.Designer.WebHMI.Controls
{
	[Description(typeof(ControlResources), "CjsControlWithFontProxy_Description")]
	[Category(typeof(ControlResources), "WebControlElementCategory")]
	[DisplayName(typeof(ControlResources), "CjsControlWithFontProxy_DisplayName")]
	[TypeName("CjsControlWithFont")]
	public abstract class CjsControlWithFontProxy : CjsControlBaseProxy
	{
		/// <summary>
		/// Fields start at their type defaults: FontSize 0, FontFamily null and Bold false until
		/// assigned.
		/// </summary>
		private int _fontSize;
		private string _fontFamily;
		private CjsColor _fontColor;
		private CjsTextAlignment _textAlignment;
		private bool _bold;

		[Saved]
		[DisplayName("Font Size")]
		[Category(typeof(ControlResources), "CjsControlWithFontProxy_Props_FontSize_Category")]
		[Editable(EditorVisibility.Default)]
		[Bindable]
		public virtual int FontSize
		{
			get { return _fontSize; }
			set
			{
				if (!Equals(value, _fontSize))
				{
					_fontSize = value;
					NotifyChange(nameof(FontSize));
				}
			}
		}

		/// <summary>
		/// The filtered combobox editor draws its choices from SafeFontsProvider, but the setter
		/// accepts any string, including null or a name outside that list.
		/// </summary>
		[Category(typeof(ControlResources), "CjsControlWithFontProxy_Props_FontFamily_Category")]
		[DisplayName("Font Family")]
		[Editable(EditorVisibility.Default)]
		[Saved]
		[Bindable]
		[TypeEditor("webhmi_filteredcomboboxeditor", typeof(SafeFontsProvider))]
		public string FontFamily
		{
			get { return _fontFamily; }
			set
			{
				if (!Equals(value, _fontFamily))
				{
					_fontFamily = value;
					NotifyChange(nameof(FontFamily));
				}
			}
		}

		[Category(typeof(ControlResources), "CjsControlWithFontProxy_Props_FontColor_Category")]
		[DisplayName("Font Color")]
		[Editable(EditorVisibility.Default)]
		[Saved]
		[Bindable]
		public CjsColor FontColor
		{
			get { return _fontColor; }
			set
			{
				if (!Equals(value, _fontColor))
				{
					_fontColor = value;
					NotifyChange(nameof(FontColor));
				}
			}
		}

		/// <summary>
		/// FontSize and TextAlignment are virtual, so derived proxies can override them; FontColor
		/// and Bold are not.
		/// </summary>
		[Category(typeof(ControlResources), "CjsControlWithFontProxy_Props_TextAlignment_Category")]
		[DisplayName("Text Alignment")]
		[Editable(EditorVisibility.Default)]
		[Saved]
		[Bindable]
		public virtual CjsTextAlignment TextAlignment
		{
			get { return _textAlignment; }
			set
			{
				if (!Equals(value, _textAlignment))
				{
					_textAlignment = value;
					NotifyChange(nameof(TextAlignment));
				}
			}
		}

		[Category(typeof(ControlResources), "CjsControlWithFontProxy_Props_Bold_Category")]
		[DisplayName("Bold")]
		[Editable(EditorVisibility.Default)]
		[Saved]
		[Bindable]
		public bool Bold
		{
			get { return _bold; }
			set
			{
				if (!Equals(value, _bold))
				{
					_bold = value;
					NotifyChange(nameof(Bold));
				}
			}
		}

		/// <summary>
		/// Protected: only derived proxies can construct this type.
		/// </summary>
		protected CjsControlWithFontProxy()
		{
		}
	}
}
