/*
 * Exposes a checkbox control's settings to the designer: the checked state, box and tick colors,
 * box shape, label text with its font, alignment and padding, and border style and size. Each
 * property keeps its value in a private field. A setter calls NotifyChange with a short key such
 * as "tickColor" only when the value actually changes, so setting the same value again raises
 * nothing. Attributes on each property place it in a designer category and mark it editable,
 * bindable and saved. Only Checked is also published with tag creation.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.WebHMI.Controls
{
	[TypeName("CjsCheckbox")]
	[Category("Controls")]
	[DefaultComponentName("CheckBox")]
	[DisplayName("CheckBox")]
	[Description(typeof(ControlResources), "CjsCheckboxProxy_Description")]
	public class CjsCheckboxProxy : CjsControlWithFontProxy
	{
		#region Fields

		private bool _checked;
		private CjsColor _tickColor;
		private CjsColor _boxBorderColor;
		private CjsColor _boxBackgroundColor;
		private bool _boxRounded;
		private bool _textToRight;
		private CjsColor _fontColor;
		private CjsBorderStyle _borderStyle;
		private int _borderSize;
		private string _text;
		private int _fontSize;
		private CjsTextAlignment _textAlignment;
		private int _textPadding;

		#endregion

		#region Constructors

		/// <summary>
		/// The constructor sets nothing, so every property starts at its field's default (false for
		/// bools, 0 for ints, null for the text) until the designer or a binding assigns it.
		/// </summary>
		public CjsCheckboxProxy()
		{
		}
		#endregion

		#region Properties

		[DisplayName("Checked")]
		[Category("Frequently Used")]
		[Editable(EditableMode.Always)]
		[Bindable, Saved, Published(TagCreationOption.CreateTag, new string[] { })]
		public bool Checked
		{
			get
			{
				return _checked;
			}
			set
			{
				// Equals boxes both booleans and compares their values, so setting the current
				// state again returns before any notification.
				if (Equals(value, _checked)) return;
				
				_checked = value;
        // The key sent here is "_Check", not the lowercase property name the other setters use, so
        // anything listening for this change must match that exact string.
        NotifyChange("_Check");
			}
		}

	  [Category("Checkbox")]
		[DisplayName("Tick Color")]
		[Editable(EditableMode.Always)]
		[Bindable, Saved]

		public CjsColor TickColor
		{
			get
			{
				return _tickColor;
			}
			set
			{
				if (Equals(value, _tickColor)) return;
				
				_tickColor = value;
				NotifyChange("tickColor");
			}
		}

		[Category("Checkbox")]
		[DisplayName("Box Border Color")]
		[Editable(EditableMode.Always)]
		[Bindable, Saved]

		public CjsColor BoxBorderColor
		{
			get
			{
				return _boxBorderColor;
			}
			set
			{
				if (Equals(value, _boxBorderColor)) return;
				
				_boxBorderColor = value;
				NotifyChange("boxBorderColor");
			}
		}

		[Category("Checkbox")]
		[DisplayName("Box Background Color")]
		[Editable(EditableMode.Always)]
		[Bindable, Saved]
		public CjsColor BoxBackgroundColor
		{
			get
			{
				return _boxBackgroundColor;
			}
			set
			{
				if (Equals(value, _boxBackgroundColor)) return;
				_boxBackgroundColor = value;
				NotifyChange("boxBackgroundColor");
			}
		}

		[Category("Checkbox")]
		[DisplayName("Box Rounded")]
		[Editable(EditableMode.Always)]
		[Bindable, Saved]
		public bool BoxRounded
		{
			get
			{
				return _boxRounded;
			}
			set
			{
				if (Equals(value, _boxRounded)) return;
				
				_boxRounded = value;
				NotifyChange("boxRounded");
			}
		}

		[Category("Checkbox")]
		[DisplayName("Text To Right")]
		[Editable(EditableMode.Always)]
		[Bindable, Saved]
		public bool TextToRight
		{
			get
			{
				return _textToRight;
			}
			set
			{
				if (Equals(value, _textToRight)) return;
				
				_textToRight = value;
				NotifyChange("textToRight");
			}
		}

		[Category("Text")]
		[DisplayName("Font Color")]
		[Editable(EditableMode.Always)]
		[Bindable, Saved]

		public CjsColor FontColor
		{
			get
			{
				return _fontColor;
			}
			set
			{
				if (Equals(value, _fontColor)) return;
				
				_fontColor = value;
				NotifyChange("fontColor");
			}
		}
		[Category("Appearance")]
		[DisplayName("Border Style")]
		[Editable(EditableMode.Always)]
		[Bindable, Saved]

		public CjsBorderStyle BorderStyle
		{
			get
			{
				return _borderStyle;
			}
			set
			{
				if (Equals(value, _borderStyle)) return;
				
				_borderStyle = value;
				NotifyChange("borderStyle");
			}
		}

		[Category("Appearance")]
		[DisplayName("Border Size")]
		[Editable(EditableMode.Always)]
		[Bindable, Saved]
		public int BorderSize
		{
			get
			{
				return _borderSize;
			}
			set
			{
				// The size is stored as given with no range check, so zero or negative values
				// still reach the notification.
				if (Equals(value, _borderSize)) return;
				
				_borderSize = value;
				NotifyChange("borderSize");
			}
		}


		[Category("Frequently Used")]
		[DisplayName("Text")]
		[Editable(EditableMode.Always)]
		[Bindable, Saved]
    public string Text
		{
			get
			{
				return _text;
			}
			set
			{
				// The static Equals treats two nulls as equal and compares string contents, so
				// assigning null over null, or an identical string, sends no "text" change.
				if (Equals(value, _text)) return;
				
				_text = value;
				NotifyChange("text");
			}
		}

		[Category("Text")]
		[DisplayName("Font Size")]
		[Editable(EditableMode.Always)]
		[Bindable, Saved]
		public int FontSize
		{
			get
			{
				return _fontSize;
			}
			set
			{
				if (Equals(value, _fontSize)) return;
				
				_fontSize = value;
				NotifyChange("fontSize");
			}
		}

		[Category("Text")]
		[DisplayName("Text Alignment")]
		[Editable(EditableMode.Always)]
		[Bindable, Saved]
		public CjsTextAlignment TextAlignment
		{
			get
			{
				return _textAlignment;
			}
			set
			{
				if (Equals(value, _textAlignment)) return;
				
				_textAlignment = value;
				NotifyChange("textAlignment");
			}
		}

		[Category("Text")]
		[DisplayName("Text Padding")]
		[Editable(EditableMode.Always)]
		[Bindable, Saved]
		public int TextPadding
		{
			get
			{
				return _textPadding;
			}
			set
			{
				if (Equals(value, _textPadding)) return;
				
				_textPadding = value;
				NotifyChange("textPadding");
			}
		}
		#endregion
	}
}
