/*
 * Exposes a radio button's settings as properties, each backed by one of the private fields
 * declared at the top of the class. Every setter follows the same path. It compares the incoming
 * value with the stored one through object.Equals. Only when they differ does it store the value
 * and call NotifyChange with the property's own name. Assigning an equal value therefore leaves
 * the field untouched and raises no notification. The setters share no state with one another and
 * need no particular call order.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;
using System;

namespace Cognex.Designer.WebHMI.Controls
{
    /// <summary>
    /// Beyond these radio-button properties, everything the class relies on, including
    /// NotifyChange, is inherited from CjsControlWithFontProxy.
    /// </summary>
    [TypeName("CjsRadioButton")]
    [DefaultComponentName("RadioButton")]
    [Description(typeof(ControlResources), "CjsRadioButtonProxy_Description")]
    [DisplayName("RadioButton")]
    [Category("Controls")]
    public class CjsRadioButtonProxy : CjsControlWithFontProxy
    {
        /// <summary>
        /// Until a setter runs, the fields keep their C# defaults: the bool fields start false, the
        /// int fields start at 0 and the string fields start null.
        /// </summary>
        private bool checkedProp;
        private CjsColor markColor;
        private CjsColor circleBorderColor;
        private CjsColor circleBackgroundColor;
        private bool txtToRight;
        private CjsBorderStyle border;
        private int borderSize;
        /// <summary>
        /// Because textStr and groupName start null, a first assignment of an empty string counts
        /// as a change and notifies, while a first assignment of null does not.
        /// </summary>
        private string textStr;
        private int fontSize;
        private CjsTextAlignment textAlignment;
        private int textPadding;
        private string groupName;

        //Frequently used
        [DisplayName("Checked")]
        [Category("Frequently Used")]
        [Bindable]
        [Saved]
        [Editable(false)]
        [Published(TagCreationOption.AdvancedProperty)]
        public bool Checked
        {
            // Checked is the only property in this class marked Published, with
            // TagCreationOption.AdvancedProperty.
            get { return checkedProp; }
            set
            {
                // Boxing both operands lets one comparison pattern serve the bool, int, string and
                // CjsColor properties alike. For example, with checkedProp false, setting Checked
                // to true fails the equality test, stores true and notifies "Checked". Setting
                // true again finds the values equal and does nothing.
                if (!object.Equals((object)value, (object)this.checkedProp))
                {
                    this.checkedProp = value;
                    // The string passed here is the property name itself, so renaming a property
                    // means updating its literal alongside it.
                    this.NotifyChange("Checked");
                }
            }
        }

        [DisplayName("Mark Color")]
        [Category("Radio Button")]
        [Bindable]
        [Saved]
        [Editable(false)]
        public CjsColor MarkColor
        {
            get { return this.markColor; }
            set
            {
                // When neither value is null, object.Equals defers to the CjsColor Equals method,
                // so whether two colors count as the same follows that type's rules.
                if (!object.Equals((object)value, (object)this.markColor))
                {
                    this.markColor = value;
                    this.NotifyChange("MarkColor");
                }
            }
        }

        [DisplayName("Circle Border Color")]
        [Category("Radio Button")]
        [Bindable]
        [Saved]
        [Editable(false)]
        public CjsColor CircleBorderColor
        {
            get { return this.circleBorderColor; }
            set
            {
                if (!object.Equals((object)value, (object)this.circleBorderColor))
                {
                    this.circleBorderColor = value;
                    this.NotifyChange("CircleBorderColor");
                }
            }
        }

        [DisplayName("Circle Background Color")]
        [Category("Radio Button")]
        [Bindable]
        [Saved]
        [Editable(false)]
        public CjsColor CircleBackgroundColor
        {
            get { return this.circleBackgroundColor; }
            set
            {
                if (!object.Equals((object)value, (object)this.circleBackgroundColor))
                {
                    this.circleBackgroundColor = value;
                    this.NotifyChange("CircleBackgroundColor");
                }
            }
        }

        [DisplayName("Text To Right")]
        [Category("Radio Button")]
        [Bindable]
        [Saved]
        [Editable(false)]
        public bool TextToRight
        {
            get { return this.txtToRight; }
            set
            {
                if (!object.Equals((object)value, (object)this.txtToRight))
                {
                    this.txtToRight = value;
                    this.NotifyChange("TextToRight");
                }
            }
        }

        //Appearance
        [DisplayName("Border Style")]
        [Category("Appearance")]
        [Bindable]
        [Saved]
        [Editable(false)]
        public CjsBorderStyle BorderStyle
        {
            get { return this.border; }
            set
            {
                if (!object.Equals((object)value, (object)this.border))
                {
                    this.border = value;
                    this.NotifyChange("BorderStyle");
                }
            }
        }

        [DisplayName("Border Size")]
        [Category("Appearance")]
        [Bindable]
        [Saved]
        [Editable(false)]
        public int BorderSize
        {
            get { return this.borderSize; }
            set
            {
                // No range check applies, so a zero or negative border size is stored and notified
                // like any other value. The same holds for the FontSize and TextPadding setters.
                if (!object.Equals((object)value, (object)this.borderSize))
                {
                    this.borderSize = value;
                    this.NotifyChange("BorderSize");
                }
            }
        }

        //Text
        [DisplayName("Text")]
        [Category("Frequently Used")]
        [Bindable]
        [Editable(false)]
        [Saved]
        public string Text
        {
            get { return textStr; }
            set
            {
                // Strings compare by content here, so assigning a different string instance with
                // the same characters does not notify.
                if (!object.Equals((object)value, (object)this.textStr))
                {
                    this.textStr = value;
                    this.NotifyChange("Text");
                }
            }
        }

        [DisplayName("Font Size")]
        [Category("Text")]
        [Bindable]
        [Saved]
        [Editable(false)]
        public int FontSize
        {
            get { return this.fontSize; }
            set
            {
                if (!object.Equals((object)value, (object)this.fontSize))
                {
                    this.fontSize = value;
                    this.NotifyChange("FontSize");
                }
            }
        }

        [DisplayName("Text Alignment")]
        [Category("Text")]
        [Bindable]
        [Saved]
        [Editable(false)]
        public CjsTextAlignment TextAlignment
        {
            get { return this.textAlignment; }
            set
            {
                if (!object.Equals((object)value, (object)this.textAlignment))
                {
                    this.textAlignment = value;
                    this.NotifyChange("TextAlignment");
                }
            }
        }

        [DisplayName("Text Padding")]
        [Category("Text")]
        [Bindable]
        [Saved]
        [Editable(false)]
        public int TextPadding
        {
            get { return this.textPadding; }
            set
            {
                if (!object.Equals((object)value, (object)this.textPadding))
                {
                    this.textPadding = value;
                    this.NotifyChange("TextPadding");
                }
            }
        }

        [DisplayName("Group Name")]
        [Category("Frequently Used")]
        [Bindable]
        [Saved]
        [Editable(false)]
        public string GroupName
        {
            get { return this.groupName; }
            set
            {
                // Any string, including null or empty, is accepted as the group name without
                // validation.
                if (!object.Equals((object)value, (object)this.groupName))
                {
                    this.groupName = value;
                    this.NotifyChange("GroupName");
                }
            }
        }

    }
}
