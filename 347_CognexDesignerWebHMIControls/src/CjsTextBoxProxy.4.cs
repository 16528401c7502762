/*
 * Describes a text box control as a set of stored, bindable properties whose setters skip
 * unchanged values and otherwise call NotifyChange with the property's name. The class-level
 * AutoTagBindTarget attribute names Text and the string type, and Text is the only property marked
 * Published. FontSize, BorderSize, BorderColor and TextAlignment override inherited members but
 * keep their own backing fields here.
 */
namespace Cognex.Designer.WebHMI.Controls
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Functions;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.Internal.Attributes;
    using Cognex.Designer.Core.Tags;
    using Cognex.Designer.WebHMI.Controls.DataProviders;
    using System;

    [TypeName("CjsTextBox")]
    [Category("User Inputs")]
    [AutoTagBindTarget("Text Box", true, "Text", typeof(string))]
    [DisplayName("Text Box")]
    [Description(typeof(ControlResources), "CjsTextBoxProxy_Description")]
    [DefaultComponentName("TextBox")]
    public class CjsTextBoxProxy : CjsControlWithFontProxy
    {
        public CjsTextBoxProxy()
        {
        }

        /// <summary>
        /// Until they are set, _text is null, the sizes and _maxLength are 0 and _password is
        /// false.
        /// </summary>
        private string _text;
        private int _fontSize;
        private int _borderSize;
        private CjsColor _borderColor;
        private CjsTextAlignment _textAlignment;
        private bool _password;
        private int _maxLength;

        /// <summary>
        /// object.Equals compares strings by value, so assigning equal text held in a new string
        /// instance raises nothing, while changing null to an empty string does notify.
        /// </summary>
        [Published((TagCreationOption)1)]
        [Editable(0)]
        [Saved]
        [Bindable]
        [Category(typeof(ControlResources), "CjsTextBoxProxy_Props_Text_Category")]
        [DisplayName("Text")]
        public string Text
        {
            get
            {
                return this._text;
            }
            set
            {
                if (object.Equals(value, this._text)) return;
                this._text = value;
                this.NotifyChange("Text");
            }
        }

        [Editable(0)]
        [Saved]
        [Bindable]
        [Category(typeof(ControlResources), "CjsTextBoxProxy_Props_FontSize_Category")]
        [DisplayName("Font Size")]
        public override int FontSize
        {
            get
            {
                return this._fontSize;
            }
            // The override stores into this class's _fontSize, so reads through a base-typed
            // reference also return this field; the base accessors are not used here.
            set
            {
                if (object.Equals(value, this._fontSize)) return;
                this._fontSize = value;
                this.NotifyChange("FontSize");
            }
        }

        [Editable(0)]
        [Saved]
        [Bindable]
        [Category(typeof(ControlResources), "CjsTextBoxProxy_Props_BorderSize_Category")]
        [DisplayName("Border Size")]
        public override int BorderSize
        {
            get
            {
                return this._borderSize;
            }
            // Any int is stored; nothing here stops a negative border size.
            set
            {
                if (object.Equals(value, this._borderSize)) return;
                this._borderSize = value;
                this.NotifyChange("BorderSize");
            }
        }

        [Editable(0)]
        [Saved]
        [Bindable]
        [Category(typeof(ControlResources), "CjsTextBoxProxy_Props_BorderColor_Category")]
        [DisplayName("Border Color")]
        public override CjsColor BorderColor
        {
            get
            {
                return this._borderColor;
            }
            // Whether two separately created colours count as equal depends on CjsColor's Equals,
            // which decides if reassigning one notifies.
            set
            {
                if (object.Equals(value, this._borderColor)) return;
                this._borderColor = value;
                this.NotifyChange("BorderColor");
            }
        }

        [Editable(0)]
        [Saved]
        [Bindable]
        [Category(typeof(ControlResources), "CjsTextBoxProxy_Props_TextAlignment_Category")]
        [DisplayName("Text Alignment")]
        public override CjsTextAlignment TextAlignment
        {
            get
            {
                return this._textAlignment;
            }
            // Same early-return pattern as the other overrides; the change is announced as
            // "TextAlignment".
            set
            {
                if (object.Equals(value, this._textAlignment)) return;
                this._textAlignment = value;
                this.NotifyChange("TextAlignment");
            }
        }

        [Editable(0)]
        [Saved]
        [Bindable]
        [Category(typeof(ControlResources), "CjsTextBoxProxy_Props_Password_Category")]
        [DisplayName("Password")]
        public bool Password
        {
            get
            {
                return this._password;
            }
            // Only a flag that is stored and announced; this class itself leaves Text unchanged
            // whether Password is true or false.
            set
            {
                if (object.Equals(value, this._password)) return;
                this._password = value;
                this.NotifyChange("Password");
            }
        }

        /// <summary>
        /// The 0 to 65535 bounds are passed only to the TypeEditor attribute and govern what that
        /// editor offers.
        /// </summary>
        [Editable(0)]
        [Saved]
        [Bindable]
        [Category(typeof(ControlResources), "CjsTextBoxProxy_Props_MaxLength_Category")]
        [DisplayName("Max Length")]
        [TypeEditor("int", 0, 65535)]
        public int MaxLength
        {
            get
            {
                return this._maxLength;
            }
            // The setter does not clamp, so code that assigns 70000 stores 70000, and 0 is
            // accepted like any other value.
            set
            {
                if (object.Equals(value, this._maxLength)) return;
                this._maxLength = value;
                this.NotifyChange("MaxLength");
            }
        }
    }
}
