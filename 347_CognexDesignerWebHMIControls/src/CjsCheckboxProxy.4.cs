/*
 * Holds the designer-side state of a check box control: a checked flag plus tick, box, border and
 * text styling values, each kept in a private field behind a property. Every setter compares the
 * new value with the stored one through object.Equals and returns early when they match, so
 * NotifyChange runs only on a real change and receives the property's name. FontColor, FontSize
 * and TextAlignment override members of CjsControlWithFontProxy and read and write this class's
 * own fields. No setter checks ranges, so negative sizes or padding and a null Text are stored as
 * given.
 */
#pragma warning disable 1591

namespace Cognex.Designer.WebHMI.Controls
{
    using System;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Resources;
    using Cognex.Designer.Core.Internal.Attributes;
    using Cognex.Designer.Core.Tags;

    /// <summary>
    /// The AutoTagBindTarget attribute names the "Checked" member as bool, which matches the
    /// Checked property below, so renaming or retyping that property means updating this string and
    /// type too.
    /// </summary>
    [Category("User Inputs")]
    [DisplayName("Check Box")]
    [Description(typeof(ControlResources), "CjsCheckboxProxy_Description")]
    [AutoTagBindTarget("Check Box", true, "Checked", typeof(bool))]
    [TypeName("CjsCheckbox")]
    [DefaultComponentName("CheckBox")]
    public class CjsCheckboxProxy : CjsControlWithFontProxy
    {
        /// <summary>
        /// Backing field for Checked, named so it does not clash with the property name.
        /// </summary>
        private bool checkedProp;
        private CjsColor tickColor;
        private CjsColor boxBorderColor;
        private CjsColor boxBackgroundColor;
        private bool boxRounded;
        private bool textToRight;
        private CjsColor fontColor;
        private CjsBorderStyle borderStyle;
        private int borderSize;
        private string text;
        private int fontSize;
        private CjsTextAlignment textAlignment;
        private int textPadding;

        /// <summary>
        /// Checked is the only property here that also carries Published with automatic tag
        /// creation, alongside the attributes every other property has.
        /// </summary>
        [Category(typeof(ControlResources), "CjsCheckboxProxy_Props_Checked_Category"), DisplayName("Checked")]
		[Bindable]
        [Editable(EditableAttribute.Scope.Control)]
        [Saved]
        [Published(TagCreationOption.Automatic)]
        public bool Checked
        {
            get
            {
                return checkedProp;
            }
            set
            {
                // Both bools are boxed for object.Equals, which compares their values, so setting
                // true when already true returns without a notification.
                if (object.Equals(value, checkedProp))
                    return;

                checkedProp = value;
                NotifyChange(nameof(Checked));
            }
        }

        [Category(typeof(ControlResources), "CjsCheckboxProxy_Props_TickColor_Category"), DisplayName("Tick Color")]
        [Bindable]
        [Editable(EditableAttribute.Scope.Control)]
        [Saved]
        public CjsColor TickColor
        {
            get
            {
                return tickColor;
            }
            set
            {
                if (object.Equals(value, tickColor))
                    return;

                tickColor = value;
                // The name is passed as a literal rather than nameof, so it will not follow a
                // rename of the property and must be edited by hand.
                NotifyChange("TickColor");
            }
        }

        [Category(typeof(ControlResources), "CjsCheckboxProxy_Props_BoxBorderColor_Category"), DisplayName("Box Border Color")]
        [Bindable]
        [Editable(EditableAttribute.Scope.Control)]
        [Saved]
        public CjsColor BoxBorderColor
        {
            get
            {
                return boxBorderColor;
            }
            set
            {
                if (object.Equals(value, boxBorderColor))
                    return;

                boxBorderColor = value;
                NotifyChange(nameof(BoxBorderColor));
            }
        }

        [Category(typeof(ControlResources), "CjsCheckboxProxy_Props_BoxBackgroundColor_Category"), DisplayName("Box Background Color")]
        [Bindable]
        [Editable(EditableAttribute.Scope.Control)]
        [Saved]
        public CjsColor BoxBackgroundColor
        {
            get
            {
                return boxBackgroundColor;
            }
            set
            {
                // Equality here depends on how CjsColor implements Equals, so two distinct but
                // equal-valued colors count as no change.
                if (object.Equals(value, boxBackgroundColor))
                    return;

                boxBackgroundColor = value;
                // Literal property name as for TickColor, kept in step with the property by hand.
                NotifyChange("BoxBackgroundColor");
            }
        }

        [Category(typeof(ControlResources), "CjsCheckboxProxy_Props_BoxRounded_Category"), DisplayName("Box Rounded")]
        [Bindable]
        [Editable(EditableAttribute.Scope.Control)]
        [Saved]
        public bool BoxRounded
        {
            get
            {
                return boxRounded;
            }
            set
            {
                if (object.Equals(value, boxRounded))
                    return;

                boxRounded = value;
                NotifyChange(nameof(BoxRounded));
            }
        }

        [Category(typeof(ControlResources), "CjsCheckboxProxy_Props_TextToRight_Category"), DisplayName("Text To Right")]
        [Bindable]
        [Editable(EditableAttribute.Scope.Control)]
        [Saved]
        public bool TextToRight
        {
            get
            {
                return textToRight;
            }
            set
            {
                if (object.Equals(value, textToRight))
                    return;

                textToRight = value;
                // Literal property name, likewise kept in step with the property by hand.
                NotifyChange("TextToRight");
            }
        }


		[Category(typeof(ControlResources), "CjsCheckboxProxy_Props_FontColor_Category"), DisplayName("Font Color")]
		[Bindable]
		[Editable(EditableAttribute.Scope.Control)]
		[Saved]
		public override CjsColor FontColor
		{
			get
			{
				return fontColor;
			}
			set
			{
				if (object.Equals(value, fontColor))
					return;

				fontColor = value;
				NotifyChange(nameof(FontColor));
			}
		}

		[Category(typeof(ControlResources), "CjsCheckboxProxy_Props_BorderStyle_Category"), DisplayName("Border Style")]
		[Bindable]
		[Editable(EditableAttribute.Scope.Control)]
		[Saved]
		public CjsBorderStyle BorderStyle
		{
			get
			{
				return borderStyle;
			}
			set
			{
				if (object.Equals(value, borderStyle))
					return;

				borderStyle = value;
				NotifyChange(nameof(BorderStyle));
			}
		}

		[Category(typeof(ControlResources), "CjsCheckboxProxy_Props_BorderSize_Category"), DisplayName("Border Size")]
		[Bindable]
		[Editable(EditableAttribute.Scope.Control)]
		[Saved]
		public int BorderSize
		{
			get
			{
				return borderSize;
			}
			set
			{
				// Any int passes, so zero or a negative border size is stored and notified like
				// any other value.
				if (object.Equals(value, borderSize))
					return;

				borderSize = value;
				NotifyChange(nameof(BorderSize));
			}
		}

		[Category(typeof(ControlResources), "CjsCheckboxProxy_Props_Text_Category"), DisplayName("Text")]
		[Bindable]
		[Editable(EditableAttribute.Scope.Control)]
		[Saved]
		public string Text
		{
			get
			{
				return text;
			}
			set
			{
				// object.Equals on strings compares contents, and two nulls count as equal, but
				// null and an empty string differ, so switching between them raises a
				// notification.
				if (object.Equals(value, text))
					return;

				text = value;
				NotifyChange(nameof(Text));
			}
		}

		[Category(typeof(ControlResources), "CjsCheckboxProxy_Props_FontSize_Category"), DisplayName("Font Size")]
		[Bindable]
		[Editable(EditableAttribute.Scope.Control)]
		[Saved]
		public override int FontSize
		{
			get
			{
				return fontSize;
			}
			set
			{
				if (object.Equals(value, fontSize))
					return;

				fontSize = value;
				NotifyChange(nameof(FontSize));
			}
		}

		[Category(typeof(ControlResources), "CjsCheckboxProxy_Props_TextAlignment_Category"), DisplayName("Text Alignment")]
		[Bindable]
		[Editable(EditableAttribute.Scope.Control)]
		[Saved]
		public override CjsTextAlignment TextAlignment
		{
			get
			{
				return textAlignment;
			}
			set
			{
				if (object.Equals(value, textAlignment))
					return;

				textAlignment = value;
				NotifyChange(nameof(TextAlignment));
			}
		}

		[Category(typeof(ControlResources), "CjsCheckboxProxy_Props_TextPadding_Category"), DisplayName("Text Padding")]
		[Bindable]
		[Editable(EditableAttribute.Scope.Control)]
		[Saved]
		public int TextPadding
		{
			get
			{
				return textPadding;
			}
			set
			{
				// Any int is accepted, so a negative padding is stored unchanged.
				if (object.Equals(value, textPadding))
					return;

				textPadding = value;
				NotifyChange(nameof(TextPadding));
			}
		}
	}
}
#pragma warning restore 1591
