/*
 * Declares the multiline text box proxy's designer properties: its text, a maximum length, and
 * overrides of font size, border size, border color and text alignment from
 * CjsControlWithFontProxy. Every setter stores a new value only when object.Equals reports a
 * difference, then calls NotifyChange with a path such as Text, Font.FontSize or Shape.BorderSize.
 * Text is also marked Published with the RecommendedWrite tag creation option.
 */
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls
{
    [DisplayName("MultilineTextBox")]
    [TypeName("CjsMultilineTextBox")]
    [DefaultComponentName("MultilineTextBox")]
    [Category("Controls")]
    [Description(typeof(ControlResources), "CjsMultilineTextBoxProxy_Description")]
    public partial class CjsMultilineTextBoxProxy : CjsControlWithFontProxy
    {
        [Bindable]
        [Saved]
        [Published(Cognex.Designer.Core.Tags.TagCreationOption.RecommendedWrite)]
        [DisplayName("Text")]
        [Category(typeof(ControlResources), "CjsMultilineTextBoxProxy_Props_Text_Category")]
        [Editable(false)]
        public string Text
        {
            get => text;
            set
            {
                if(!Equals(value, text))
                {
                    text = value;
                    NotifyChange("Text");
                }
            }
        }

        [Bindable]
        [Editable(false)]
        [DisplayName("Font Size")]
        [Saved]
        [Category(typeof(ControlResources), "CjsMultilineTextBoxProxy_Props_FontSize_Category")]
        public override int FontSize
        {
            get => fontSize; 
            // This override does not call the base accessors. It reads and writes fontSize
            // directly and raises Font.FontSize itself.
            set
            {
                if (!Equals(value, fontSize))
                {
                    fontSize = value;
                    NotifyChange("Font.FontSize");
                }
            }
        }

        [Saved]
        [Bindable]
        [Category(typeof(ControlResources), "CjsMultilineTextBoxProxy_Props_BorderSize_Category")]
        [Editable(false)]
        [DisplayName("Border Size")]
        public override int BorderSize
        {
            get => borderSize;
            // Both border properties report under the Shape prefix, so a listener matching Shape
            // paths sees changes to border size and border color.
            set
            {
                if (!Equals(value, borderSize))
                {
                    borderSize = value;
                    NotifyChange("Shape.BorderSize");
                }
            }
        }

        [Bindable]
        [Saved]
        [DisplayName("Border Color")]
        [Category(typeof(ControlResources), "CjsMultilineTextBoxProxy_Props_BorderColor_Category")]
        [Editable(false)]
        public override CjsColor BorderColor
        {
            get => borderColor;
            set
            {
                if (!Equals(value, borderColor))
                {
                    borderColor = value;
                    NotifyChange("Shape.BorderColor");
                }
            }
        }

        [Bindable]
        [Saved]
        [DisplayName("Text Alignment")]
        [Category(typeof(ControlResources), "CjsMultilineTextBoxProxy_Props_TextAlignment_Category")]
        [Editable(false)]
        public override CjsTextAlignment TextAlignment
        {
            get => textAlignment;
            set
            {
                if(!Equals(value, textAlignment))
                {
                    textAlignment = value;
                    NotifyChange("TextAlignment");
                }
            }
        }

        [Saved]
        [DisplayName("Max Length")]
        [Category(typeof(ControlResources), "CjsMultilineTextBoxProxy_Props_MaxLength_Category")]
        [Bindable]
        [Editable(false)]
        [TypeEditor("int", 0, 65535)]
        public int MaxLength
        {
            get => maxLength;
            set
            {
                if (!Equals(value, maxLength))
                {
                    maxLength = value;
                    NotifyChange("MaxLength");
                }
            }
        }
    }
}
