/*
 * Declares the designer-editable, saved and bindable properties of the multiline text box proxy:
 * its text, maximum length, and overrides of font size, border size, border color and text
 * alignment from CjsControlWithFontProxy. Each setter stores a value only when it differs from the
 * current one and then calls NotifyChange with the property name, so repeated identical
 * assignments stay silent. Text alone is also published with the ReadWrite tag-creation option, so
 * it is exposed as a tag that can be both read and written.
 */
using System;
using System.Composition;

using Cognex.Designer.Core;


namespace Cognex.Designer.WebHMI.Controls
{
    [DefaultComponentName("MultilineTextBox")]
    [DisplayNameAttribute("MultilineTextBox")]
    [CategoryAttribute("Controls")]
    [DescriptionAttribute(typeof(ControlResources), nameof(ControlResources.CjsMultilineTextBoxProxy_Description))]
    [TypeName("CjsMultilineTextBox")]
    public partial class CjsMultilineTextBoxProxy : CjsControlWithFontProxy
    {
        [EditableAttribute(EditMode.Designer)] // in Designer
        [CategoryAttribute(typeof(ControlResources), nameof(ControlResources.CjsMultilineTextBoxProxy_Props_Text_Category))]
        [PublishedAttribute(Tags.TagCreationOption.ReadWrite)]
        [SavedAttribute()]
        [BindableAttribute()]
        [DisplayNameAttribute("Text")]
        public string Text
        {
            get
            {
                return m_text;
            }
            set
            {
                // Under Object.Equals a null Text and an empty Text are unequal, so replacing null
                // with "" still raises a Text change.
                if (!Object.Equals(value, m_text))
                {
                    m_text = value;
                    NotifyChange("Text");
                }
            }
        }

        /// <summary>
        /// Overriding the base member lets this control attach its own category, display name and
        /// editing attributes while the value lives in m_FontSize.
        /// </summary>
        [CategoryAttribute(typeof(ControlResources), nameof(ControlResources.CjsMultilineTextBoxProxy_Props_FontSize_Category))]
        [EditableAttribute(EditMode.Designer)] // in Designer
        [DisplayNameAttribute("Font Size")]
        [Bindable()]
        [Saved()]
        public override int FontSize
        {
            get
            {
                return m_FontSize;
            }
            set
            {
                // Uses != rather than Object.Equals, which gives the same result for an int: 12
                // onto 12 raises nothing, while 12 onto 14 raises FontSize.
                if (value != m_FontSize)
                {
                    m_FontSize = value;
                    NotifyChange("FontSize");
                }
            }
        }


        [EditableAttribute(EditMode.Designer)] // in Designer
        [Bindable()]
        [Saved()]
        [DisplayNameAttribute("Border Size")]
        [CategoryAttribute(typeof(ControlResources), nameof(ControlResources.CjsMultilineTextBoxProxy_Props_BorderSize_Category))]
        public override int BorderSize
        {
            get
            {
                return m_borderSize;
            }
            set
            {
                // Assigning the same border size again is ignored, so bindings that push an
                // unchanged value do not trigger redundant notifications.
                if (!Object.Equals(value, m_borderSize))
                {
                    m_borderSize = value;
                    NotifyChange("BorderSize");
                }
            }
        }


        [Bindable()]
        [Saved()]
        [DisplayNameAttribute("Border Color")]
        [CategoryAttribute(typeof(ControlResources), nameof(ControlResources.CjsMultilineTextBoxProxy_Props_BorderColor_Category))]
        [EditableAttribute(EditMode.Designer)] // in Designer
        public override CjsColor BorderColor
        {
            get
            {
                return m_borderColor;

            }
            set
            {
                if (!Object.Equals(value, m_borderColor))
                {
                    // The field is updated before NotifyChange so that anything reacting to
                    // BorderColor reads the new color, not the old one.
                    m_borderColor = value;
                    NotifyChange("BorderColor");
                }
            }
        }


        [DisplayNameAttribute("Text Alignment")]
        [Saved()]
        [Bindable()]
        [EditableAttribute(EditMode.Designer)] // in Designer
        [CategoryAttribute(typeof(ControlResources), nameof(ControlResources.CjsMultilineTextBoxProxy_Props_TextAlignment_Category))]
        public override CjsTextAlignment TextAlignment
        {
            get
            {
                return m_TextAlignment;
            }
            set
            {
                // CjsTextAlignment values are compared through Object.Equals, so reassigning the
                // alignment already in place sends no notification.
                if (!Object.Equals(value, m_TextAlignment))
                {
                    m_TextAlignment = value;
                    NotifyChange("TextAlignment");
                }
            }
        }


        /// <summary>
        /// The 0 and 65535 in the TypeEditor attribute bound only the designer editor; the setter
        /// keeps any int it receives, including negatives, and announces it.
        /// </summary>
        [Bindable()]
        [Saved()]
        [TypeEditor("int", 0, 65535)]
        [DisplayNameAttribute("Max Length")]
        [CategoryAttribute(typeof(ControlResources), nameof(ControlResources.CjsMultilineTextBoxProxy_Props_MaxLength_Category))]
        [EditableAttribute(EditMode.Designer)] // in Designer
        public int MaxLength
        {
            get
            {
                return m_MaxLength;
            }
            set
            {
                if (!Object.Equals(value, m_MaxLength))
                {
                    m_MaxLength = value;
                    NotifyChange("MaxLength");
                }
            }
        }


    }
}
