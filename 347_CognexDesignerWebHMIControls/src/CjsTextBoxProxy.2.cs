/*
 * Describes a text-box control as a set of properties, each held in a private field that its
 * getter returns directly. Every setter compares the incoming value with the stored one through
 * object.Equals. Only when they differ does it store the value and call NotifyChange with a fixed
 * upper-case key for that property. Four of the properties override members of
 * CjsControlWithFontProxy, while Text, Password and MaxLength are declared here. The empty
 * constructor leaves every field at its default, so Text starts null, the numeric properties start
 * at zero and Password starts false.
 */
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.WebHMI.Controls
{
    [DefaultComponentName("TextBox")]
    [Cognex.Designer.Core.TypeName("CjsTextBox")]
    [DisplayName("TextBox")]
    [Category("Controls")]
    [Description(typeof(ControlResources), "CjsTextBoxProxy_Description")]
    public class CjsTextBoxProxy : CjsControlWithFontProxy
    {
        /// <summary>
        /// There is one backing field per property below, and each is written only by its own
        /// property's setter after the equality check passes.
        /// </summary>
        private string m_text;
        private int m_fontSize;
        private int m_borderSize;
        private CjsColor m_borderColor;
        private CjsTextAlignment m_textAlignment;
        private bool m_password;
        private int m_maxLength;

        [Published]
        [Bindable]
        [Saved]
        [Editable]
        [DisplayName("Text")]
        [Category(typeof(ControlResources), "CjsTextBoxProxy_Props_Text_Category")]
        public string Text
        {
            get
            {
                return this.m_text;
            }
            set
            {
                // object.Equals compares strings by content, so assigning an equal string raises
                // no TEXT notice, while going from null to an empty string counts as a change and
                // notifies.
                if (!object.Equals(value, this.m_text))
                {
                    this.m_text = value;
                    this.NotifyChange("TEXT");
                }
            }
        }

        [Bindable]
        [Saved]
        [Category(typeof(ControlResources), "CjsTextBoxProxy_Props_FontSize_Category")]
        [Editable]
        [DisplayName("Font Size")]
        public override int FontSize
        {
            get
            {
                return this.m_fontSize;
            }
            set
            {
                // The ints are boxed and compared by value, so setting 12 when 12 is already
                // stored sends no FONTSIZE notice and leaves the field untouched.
                if (!object.Equals((object)value, (object)this.m_fontSize))
                {
                    this.m_fontSize = value;
                    this.NotifyChange("FONTSIZE");
                }
            }
        }

        [Bindable]
        [Saved]
        [Editable]
        [DisplayName("Border Size")]
        [Category(typeof(ControlResources), "CjsTextBoxProxy_Props_BorderSize_Category")]
        public override int BorderSize
        {
            get
            {
                return this.m_borderSize;
            }
            set
            {
                if (!object.Equals((object)value, (object)this.m_borderSize))
                {
                    this.m_borderSize = value;
                    this.NotifyChange("BORDERSIZE");
                }
            }
        }

        [Bindable]
        [Saved]
        [Editable]
        [DisplayName("Border Color")]
        [Category(typeof(ControlResources), "CjsTextBoxProxy_Props_BorderColor_Category")]
        public override CjsColor BorderColor
        {
            get
            {
                return this.m_borderColor;
            }
            set
            {
                // This comparison defers to CjsColor's own Equals, so whether an equal-looking
                // color counts as unchanged depends on how that type defines equality.
                if (!object.Equals(value, this.m_borderColor))
                {
                    this.m_borderColor = value;
                    this.NotifyChange("BORDERCOLOR");
                }
            }
        }

        [Bindable]
        [Saved]
        [Editable]
        [DisplayName("Text Alignment")]
        [Category(typeof(ControlResources), "CjsTextBoxProxy_Props_TextAlignment_Category")]
        public override CjsTextAlignment TextAlignment
        {
            get
            {
                return this.m_textAlignment;
            }
            set
            {
                if (!object.Equals((object)value, (object)this.m_textAlignment))
                {
                    this.m_textAlignment = value;
                    this.NotifyChange("TEXTALIGNMENT");
                }
            }
        }

        [Bindable]
        [Saved]
        [Editable]
        [DisplayName("Password")]
        [Category(typeof(ControlResources), "CjsTextBoxProxy_Props_Password_Category")]
        public bool Password
        {
            get
            {
                return this.m_password;
            }
            set
            {
                if (!object.Equals((object)value, (object)this.m_password))
                {
                    // Password is stored and announced like the other properties; nothing in this
                    // class changes how Text is held when Password is true.
                    this.m_password=value;
                    this.NotifyChange("PASSWORD");
                }
            }
        }

        /// <summary>
        /// No field is assigned here, so every property keeps its language default until something
        /// sets it.
        /// </summary>
        public CjsTextBoxProxy()
        {
            
        }

        [Bindable]
        [Saved]
        [TypeEditor("int", new object[] {(object) 0, (object) 65535})]
        [DisplayName("Max Length")]
        [Category(typeof(ControlResources), "CjsTextBoxProxy_Props_MaxLength_Category")]
        [Editable]
        public int MaxLength
        {
            get
            {
                return this.m_maxLength;
            }
            set
            {
                // The 0 to 65535 range appears only in the TypeEditor attribute, and this setter
                // stores any int it receives, such as -1, notifying whenever the value differs.
                if (!object.Equals((object) value, (object) this.m_maxLength))
                {
                    this.m_maxLength = value;
                    this.NotifyChange("MAXLENGTH");
                }
            }
        }
    }
}
