/*
 * Defines the designer-side proxy for a status control that adds three colors and three texts,
 * named for positive, zero and negative cases, to the shared settings inherited from
 * CjsStatusBaseProxy. Each property stores its value in a private field. Its setter compares the
 * new value with the stored one and returns early when they match. Only a real change is stored
 * and reported through NotifyChange under the property's own name. Which color or text is shown
 * for a given state is not decided in this class.
 */
using System.CodeDom;
using Cognex.Designer.Core;
using Cognex.Designer.Resources;
using Cognex.Designer.Scripting;

namespace Cognex.Designer.WebHMI.Controls
{
    [TypeName("CjsStatus")]
    [DisplayName("Status")]
    [DefaultComponentName("Status")]
    [Category("Controls")]
    [Description(typeof (ControlResources), "CjsStatusProxy_Description")]
    public class CjsStatusProxy : CjsStatusBaseProxy
    {
        /// <summary>
        /// The color fields start at their type's default and the text fields start as null until
        /// something assigns them.
        /// </summary>
        private CjsColor _PositiveColor;
        private CjsColor _ZeroColor;
        private CjsColor _NegativeColor;
        /// <summary>
        /// Text fields are compared by string content, so assigning an equal string held in a
        /// different instance counts as no change.
        /// </summary>
        private string _PositiveText;
        private string _ZeroText;
        private string _NegativeText;

        [Category(typeof(ControlResources), "CjsStatusProxy_Props_PositiveColor_Category")]
        [DisplayName("Color: Positive")]
        [Saved]
        [Bindable]        
        [Editable(false)]
        public CjsColor PositiveColor
        {
            get => _PositiveColor;
            set
            {
                // The static object.Equals is used, so null is handled without throwing: if the
                // field is null and null is assigned, the values match and no notification is
                // raised.
                if (Equals(value, _PositiveColor))
                    return;
                _PositiveColor = value;
                // The name passed must match the property name exactly, because it is the only
                // link between this change and the bound property.
                NotifyChange("PositiveColor");
            }
        }

        [Saved]
        [Bindable]        
        [Editable(false)]
        [Category(typeof(ControlResources), "CjsStatusProxy_Props_ZeroColor_Category")]
        [DisplayName("Color: Zero")]
        public CjsColor ZeroColor
        {
            get => _ZeroColor;
            set
            {
                if (Equals(value, _ZeroColor))
                    return;
                _ZeroColor = value;
                NotifyChange("ZeroColor");
            }
        }

        [DisplayName("Color: Negative")]
        [Saved]
        [Bindable]        
        [Editable(false)]
        [Category(typeof(ControlResources), "CjsStatusProxy_Props_NegativeColor_Category")]
        public CjsColor NegativeColor
        {
            get => _NegativeColor;
            set
            {
                if (Equals(value, _NegativeColor))
                    return;
                _NegativeColor = value;
                NotifyChange("NegativeColor");
            }
        }

        [DisplayName("Text: Positive")]
        [Editable(false)]
        [Bindable]
        [Saved]
        [Category(typeof(ControlResources), "CjsStatusProxy_Props_PositiveText_Category")]
        public string PositiveText
        {
            get => _PositiveText;
            set
            {
                // For example, if the field holds "OK" and "OK" is assigned again, Equals returns
                // true and NotifyChange is skipped; assigning "FAIL" stores it and notifies
                // "PositiveText".
                if (Equals(value, _PositiveText))
                    return;
                _PositiveText = value;
                NotifyChange("PositiveText");
            }
        }

        [Category(typeof(ControlResources), "CjsStatusProxy_Props_ZeroText_Category")]
        [Editable(false)]
        [DisplayName("Text: Zero")]
        [Saved]
        [Bindable]        
        public string ZeroText
        {
            get => _ZeroText;
            set
            {
                // Assigning null while the field is already null, as on a fresh instance, is
                // treated as unchanged and raises nothing.
                if (Equals(value, _ZeroText))
                    return;
                _ZeroText = value;
                NotifyChange("ZeroText");
            }
        }

        [Bindable]        
        [Editable(false)]
        [Saved]
        [Category(typeof(ControlResources), "CjsStatusProxy_Props_NegativeText_Category")]
        [DisplayName("Text: Negative")]
        public string NegativeText
        {
            get => _NegativeText;
            set
            {
                if (Equals(value, _NegativeText))
                    return;
                _NegativeText = value;
                // Each of the six setters follows the same order: compare, then store, then
                // notify, so listeners never see a notification before the new value is readable.
                NotifyChange("NegativeText");
            }
        }
    }
}
