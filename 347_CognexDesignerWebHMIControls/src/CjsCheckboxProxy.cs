/*
 * Describes a check box control for the designer: its checked state, colors, border, rounded box,
 * text placement and font settings. Every property is saved, editable and bindable, and each
 * setter follows one pattern: compare the incoming value with the stored one, return early when
 * they match, otherwise store it and raise a change notice carrying the property name. Checked is
 * the one property that is also published with automatic tag creation. The class-level auto tag
 * bind attribute names Checked with type bool as its target.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.WebHMI.Controls
{
	/// <summary>
	/// These attributes list the control under User Inputs with the default component name
	/// CheckBox, and pair the Checked property with a bool for automatic tag binding.
	/// </summary>
	[DescriptionAttribute(typeof(ControlResources), "CjsCheckboxProxy_Description")]
	[DefaultComponentNameAttribute("CheckBox")]
	[TypeNameAttribute("CjsCheckbox")]
	[DisplayNameAttribute("Check Box")]
	[CategoryAttribute("User Inputs")]
	[AutoTagBindTarget("Check Box", true, "Checked", typeof(bool))]
	public class CjsCheckboxProxy : CjsControlWithFontProxy
	{
		/// <summary>
		/// Checked starts as false and, alone among these properties, is published as a tag when
		/// the control is created.
		/// </summary>
		bool Checked_field;
		[DisplayNameAttribute("Checked")]
		[CategoryAttribute(typeof(ControlResources), "CjsCheckboxProxy_Props_Checked_Category")]
		[PublishedAttribute(TagCreationOption.Automatic)]
		[SavedAttribute]
		[EditableAttribute(0)]
		[BindableAttribute]
		public bool Checked
		{
			get { return Checked_field; }
			set
			{
				// Setting Checked to its current state raises no change notice, so writing back
				// the same value causes no notification.
				if (Equals(value, Checked_field))
					return;

				this.Checked_field = value;
				NotifyChange("Checked");
			}
		}

		CjsColor TickColor_field;
		[DisplayNameAttribute("Tick Color")]
		[CategoryAttribute(typeof(ControlResources), "CjsCheckboxProxy_Props_TickColor_Category")]
		[SavedAttribute]
		[EditableAttribute(0)]
		[BindableAttribute]
		public CjsColor TickColor
		{
			get { return TickColor_field; }
			set
			{
				if (Equals(value, TickColor_field))
					return;

				this.TickColor_field = value;
				NotifyChange("TickColor");
			}
		}

		CjsColor BoxBorderColor_field;
		[DisplayNameAttribute("Box Border Color")]
		[CategoryAttribute(typeof(ControlResources), "CjsCheckboxProxy_Props_BoxBorderColor_Category")]
		[SavedAttribute]
		[EditableAttribute(0)]
		[BindableAttribute]
		public CjsColor BoxBorderColor
		{
			get { return BoxBorderColor_field; }
			set
			{
				if (Equals(value, BoxBorderColor_field))
					return;

				this.BoxBorderColor_field = value;
				NotifyChange("BoxBorderColor");
			}
		}

		CjsColor BoxBackgroundColor_field;
		[DisplayNameAttribute("Box Background Color")]
		[CategoryAttribute(typeof(ControlResources), "CjsCheckboxProxy_Props_BoxBackgroundColor_Category")]
		[SavedAttribute]
		[EditableAttribute(0)]
		[BindableAttribute]
		public CjsColor BoxBackgroundColor
		{
			get { return BoxBackgroundColor_field; }
			set
			{
				if (Equals(value, BoxBackgroundColor_field))
					return;

				this.BoxBackgroundColor_field = value;
				NotifyChange("BoxBackgroundColor");
			}
		}

		/// <summary>
		/// Like every bool here, BoxRounded is false until something sets it.
		/// </summary>
		bool BoxRounded_field;
		[DisplayNameAttribute("Box Rounded")]
		[CategoryAttribute(typeof(ControlResources), "CjsCheckboxProxy_Props_BoxRounded_Category")]
		[SavedAttribute]
		[EditableAttribute(0)]
		[BindableAttribute]
		public bool BoxRounded
		{
			get { return BoxRounded_field; }
			set
			{
				if (Equals(value, BoxRounded_field))
					return;

				this.BoxRounded_field = value;
				NotifyChange("BoxRounded");
			}
		}

		/// <summary>
		/// False until set, like the other bools in this class.
		/// </summary>
		bool TextToRight_field;
		[DisplayNameAttribute("Text To Right")]
		[CategoryAttribute(typeof(ControlResources), "CjsCheckboxProxy_Props_TextToRight_Category")]
		[SavedAttribute]
		[EditableAttribute(0)]
		[BindableAttribute]
		public bool TextToRight
		{
			get { return TextToRight_field; }
			set
			{
				if (Equals(value, TextToRight_field))
					return;

				this.TextToRight_field = value;
				NotifyChange("TextToRight");
			}
		}

		CjsColor FontColor_field;
		[DisplayNameAttribute("Font Color")]
		[CategoryAttribute(typeof(ControlResources), "CjsCheckboxProxy_Props_FontColor_Category")]
		[SavedAttribute]
		[EditableAttribute(0)]
		[BindableAttribute]
		public CjsColor FontColor
		{
			get { return FontColor_field; }
			set
			{
				if (Equals(value, FontColor_field))
					return;

				this.FontColor_field = value;
				NotifyChange("FontColor");
			}
		}

		CjsBorderStyle BorderStyle_field;
		[DisplayNameAttribute("Border Style")]
		[CategoryAttribute(typeof(ControlResources), "CjsCheckboxProxy_Props_BorderStyle_Category")]
		[SavedAttribute]
		[EditableAttribute(0)]
		[BindableAttribute]
		public CjsBorderStyle BorderStyle
		{
			get { return BorderStyle_field; }
			set
			{
				if (Equals(value, BorderStyle_field))
					return;

				this.BorderStyle_field = value;
				NotifyChange("BorderStyle");
			}
		}

		/// <summary>
		/// Any int is accepted, including zero and negative numbers, because the setter enforces no
		/// range.
		/// </summary>
		int BorderSize_field;
		[DisplayNameAttribute("Border Size")]
		[CategoryAttribute(typeof(ControlResources), "CjsCheckboxProxy_Props_BorderSize_Category")]
		[SavedAttribute]
		[EditableAttribute(0)]
		[BindableAttribute]
		public int BorderSize
		{
			get { return BorderSize_field; }
			set
			{
				// A repeated size, for example 2 set while 2 is stored, returns here without a
				// notice.
				if (Equals(value, BorderSize_field))
					return;

				this.BorderSize_field = value;
				NotifyChange("BorderSize");
			}
		}

		/// <summary>
		/// Equality here treats null and an empty string as different, so changing Text from null
		/// to "" raises a change notice.
		/// </summary>
		string Text_field;
		[DisplayNameAttribute("Text")]
		[CategoryAttribute(typeof(ControlResources), "CjsCheckboxProxy_Props_Text_Category")]
		[SavedAttribute]
		[EditableAttribute(0)]
		[BindableAttribute]
		public string Text
		{
			get { return Text_field; }
			set
			{
				if (Equals(value, Text_field))
					return;

				this.Text_field = value;
				NotifyChange("Text");
			}
		}

		/// <summary>
		/// FontSize, like BorderSize, accepts any int with no range check in the setter.
		/// </summary>
		int FontSize_field;
		[DisplayNameAttribute("Font Size")]
		[CategoryAttribute(typeof(ControlResources), "CjsCheckboxProxy_Props_FontSize_Category")]
		[SavedAttribute]
		[EditableAttribute(0)]
		[BindableAttribute]
		public int FontSize
		{
			get { return FontSize_field; }
			set
			{
				if (Equals(value, FontSize_field))
					return;

				this.FontSize_field = value;
				NotifyChange("FontSize");
			}
		}

		CjsTextAlignment TextAlignment_field;
		[DisplayNameAttribute("Text Alignment")]
		[CategoryAttribute(typeof(ControlResources), "CjsCheckboxProxy_Props_TextAlignment_Category")]
		[SavedAttribute]
		[EditableAttribute(0)]
		[BindableAttribute]
		public CjsTextAlignment TextAlignment
		{
			get { return TextAlignment_field; }
			set
			{
				if (Equals(value, TextAlignment_field))
					return;

				this.TextAlignment_field = value;
				NotifyChange("TextAlignment");
			}
		}

		/// <summary>
		/// TextPadding is stored as given, with no lower or upper bound checked.
		/// </summary>
		int TextPadding_field;
		[DisplayNameAttribute("Text Padding")]
		[CategoryAttribute(typeof(ControlResources), "CjsCheckboxProxy_Props_TextPadding_Category")]
		[SavedAttribute]
		[EditableAttribute(0)]
		[BindableAttribute]
		public int TextPadding
		{
			get { return TextPadding_field; }
			set
			{
				if (Equals(value, TextPadding_field))
					return;

				this.TextPadding_field = value;
				NotifyChange("TextPadding");
			}
		}

		/// <summary>
		/// Nothing is initialized here, so every backing field keeps its type's default value until
		/// assigned.
		/// </summary>
		public CjsCheckboxProxy() { }
	}
}
