/*
 * Describes a multi-line text entry control whose Text property is named as the AutoTagBindTarget
 * for strings and is marked Published with TagCreationOption.All. Besides Text and MaxLength, it
 * overrides four inherited appearance properties (FontSize, BorderSize, BorderColor and
 * TextAlignment) with backing fields of its own. Because they are overrides, even callers holding
 * a base-typed reference reach these accessors. Every setter skips equal values, stores the new
 * one, then calls NotifyChange with the property name. The class is partial, so other declarations
 * may add members.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.WebHMI.Controls
{
    [Category("User Inputs")]
    [TypeName("CjsMultilineTextBox")]
    [AutoTagBindTarget("Multiline Text Box", true, "Text", new System.Type[] { typeof(string) })]
    [DisplayName("Multiline Text Box")]
    [Description(typeof(ControlResources), "CjsMultilineTextBoxProxy_Description")]
    [DefaultComponentName("MultilineTextBox")]
    public partial class CjsMultilineTextBoxProxy : CjsControlWithFontProxy
    {
        // Backing fields. Each starts at its type default, such as null text and a size or length
        // of 0, until a value is set or loaded.
        private string text;
        private int fontSize;
        private int borderSize;
        private CjsColor borderColor;
        private CjsTextAlignment textAlignment;
        private int maxLength;

        // Properties

        [Bindable]
        [Editable(EditorVisibility.Visible)]
        [Published(TagCreationOption.All)]
        [DisplayName("Text")]
        [Category(typeof(ControlResources), "CjsMultilineTextBoxProxy_Props_Text_Category")]
        [Saved]
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                // The class's AutoTagBindTarget attribute refers to Text by name, so renaming this
                // property means updating that string too. The setter neither trims nor truncates
                // to MaxLength: with MaxLength 5, "abcdefgh" is stored with all 8 characters.
                if (object.Equals(value, text))
                    return;
                text = value;
                NotifyChange(nameof(Text));
            }
        }

        // Properties

        [DisplayName("Font Size")]
        [Category(typeof(ControlResources), "CjsMultilineTextBoxProxy_Props_FontSize_Category")]
        [Saved]
        [Editable(EditorVisibility.Visible)]
        [Bindable]
        public override int FontSize
        {
            get
            {
                return fontSize;
            }
            // As an override, this accessor replaces the inherited one for every caller and keeps
            // the value in fontSize. The base implementation is never called.
            set
            {
                if (object.Equals(value, fontSize))
                    return;
                fontSize = value;
                NotifyChange(nameof(FontSize));
            }
        }

        // Properties

        [Bindable]
        [Editable(EditorVisibility.Visible)]
        [DisplayName("Border Size")]
        [Category(typeof(ControlResources), "CjsMultilineTextBoxProxy_Props_BorderSize_Category")]
        [Saved]
        public override int BorderSize
        {
            get
            {
                return borderSize;
            }
            set
            {
                // No lower bound is checked, so a negative border size is stored as given.
                if (object.Equals(value, borderSize))
                    return;
                borderSize = value;
                NotifyChange(nameof(BorderSize));
            }
        }

        // Properties

        [Bindable]
        [Editable(EditorVisibility.Visible)]
        [DisplayName("Border Color")]
        [Category(typeof(ControlResources), "CjsMultilineTextBoxProxy_Props_BorderColor_Category")]
        [Saved]
        public override CjsColor BorderColor
        {
            get
            {
                return borderColor;
            }
            set
            {
                if (object.Equals(value, borderColor))
                    return;
                borderColor = value;
                NotifyChange(nameof(BorderColor));
            }
        }

        // Properties

        [Bindable]
        [Editable(EditorVisibility.Visible)]
        [DisplayName("Text Alignment")]
        [Category(typeof(ControlResources), "CjsMultilineTextBoxProxy_Props_TextAlignment_Category")]
        [Saved]
        public override CjsTextAlignment TextAlignment
        {
            get
            {
                return textAlignment;
            }
            set
            {
                // Equality of CjsTextAlignment values decides whether a change is reported;
                // reassigning the same alignment is silent.
                if (object.Equals(value, textAlignment))
                    return;
                textAlignment = value;
                NotifyChange(nameof(TextAlignment));
            }
        }

        // Properties

        [Bindable]
        [Editable(EditorVisibility.Visible)]
        [TypeEditor("int", new object[] { 0, 65535 })]
        [DisplayName("Max Length")]
        [Category(typeof(ControlResources), "CjsMultilineTextBoxProxy_Props_MaxLength_Category")]
        [Saved]
        public int MaxLength
        {
            get
            {
                return maxLength;
            }
            set
            {
                // The editor arguments 0 and 65535 limit only the property editor. Assignments
                // from code or bindings store any int unchanged.
                if (object.Equals(value, maxLength))
                    return;
                maxLength = value;
                NotifyChange(nameof(MaxLength));
            }
        }
    }
}
