/*
 * Defines the Status control proxy, which adds to CjsStatusBaseProxy three colour properties and
 * three text properties named for the positive, zero and negative cases. This class only stores
 * them. Each setter keeps its value in its own field and calls NotifyChange with the property name
 * when the value differs, and nothing here reads Value to choose among the cases.
 */
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.WebHMI.Controls.DataProviders;

namespace Cognex.Designer.WebHMI.Controls
{
    [TypeName("CjsStatus")]
    [DisplayName("Status")]
    [Category("Status")]
    [DefaultComponentName("Status")]
    [Description(typeof(ControlResources), "CjsStatusProxy_Description")]
    public class CjsStatusProxy : CjsStatusBaseProxy
    {
        private CjsColor _positiveColor;
        private CjsColor _zeroColor;
        private CjsColor _negativeColor;
        /// <summary>
        /// The text fields begin as null and stay null until assigned, so readers of PositiveText,
        /// ZeroText or NegativeText can get null.
        /// </summary>
        private string _positiveText;
        private string _zeroText;
        private string _negativeText;

        [DisplayName("Color: Positive")]
        [Category(typeof(ControlResources), "CjsStatusProxy_Props_PositiveColor_Category")]
        [Bindable]
        [Editable(EditBehavior.Inherit)]
        [Saved]
        public CjsColor PositiveColor
        {
            get
            {
                return _positiveColor;
            }
            set
            {
                // object.Equals treats an equal colour as unchanged, so only a real change reaches
                // NotifyChange.
                if (!object.Equals(value, _positiveColor))
                {
                    _positiveColor = value;
                    NotifyChange(nameof(PositiveColor));
                }
            }
        }

        [DisplayName("Color: Zero")]
        [Category(typeof(ControlResources), "CjsStatusProxy_Props_ZeroColor_Category")]
        [Bindable]
        [Editable(EditBehavior.Inherit)]
        [Saved]
        public CjsColor ZeroColor
        {
            get
            {
                return _zeroColor;
            }
            set
            {
                // Each colour has its own field and notification name, so changing ZeroColor
                // notifies ZeroColor alone and leaves PositiveColor and NegativeColor untouched.
                if (!object.Equals(value, _zeroColor))
                {
                    _zeroColor = value;
                    NotifyChange(nameof(ZeroColor));
                }
            }
        }

        [DisplayName("Color: Negative")]
        [Category(typeof(ControlResources), "CjsStatusProxy_Props_NegativeColor_Category")]
        [Bindable]
        [Editable(EditBehavior.Inherit)]
        [Saved]
        public CjsColor NegativeColor
        {
            get
            {
                return _negativeColor;
            }
            set
            {
                if (!object.Equals(value, _negativeColor))
                {
                    _negativeColor = value;
                    NotifyChange(nameof(NegativeColor));
                }
            }
        }

        [DisplayName("Text: Positive")]
        [Category(typeof(ControlResources), "CjsStatusProxy_Props_PositiveText_Category")]
        [Bindable]
        [Editable(EditBehavior.Inherit)]
        [Saved]
        public string PositiveText
        {
            get
            {
                return _positiveText;
            }
            set
            {
                // For strings object.Equals compares contents rather than references. Setting
                // PositiveText to "OK" when it already holds an equal "OK" built elsewhere is
                // ignored, while going from null to "OK" stores the text and notifies.
                if (!object.Equals(value, _positiveText))
                {
                    _positiveText = value;
                    NotifyChange(nameof(PositiveText));
                }
            }
        }

        [DisplayName("Text: Zero")]
        [Category(typeof(ControlResources), "CjsStatusProxy_Props_ZeroText_Category")]
        [Bindable]
        [Editable(EditBehavior.Inherit)]
        [Saved]
        public string ZeroText
        {
            get
            {
                return _zeroText;
            }
            set
            {
                if (!object.Equals(value, _zeroText))
                {
                    _zeroText = value;
                    NotifyChange(nameof(ZeroText));
                }
            }
        }

        [DisplayName("Text: Negative")]
        [Category(typeof(ControlResources), "CjsStatusProxy_Props_NegativeText_Category")]
        [Bindable]
        [Editable(EditBehavior.Inherit)]
        [Saved]
        public string NegativeText
        {
            get
            {
                return _negativeText;
            }
            set
            {
                // As with the other text setters, assigning null to a text that is already null
                // counts as no change.
                if (!object.Equals(value, _negativeText))
                {
                    _negativeText = value;
                    NotifyChange(nameof(NegativeText));
                }
            }
        }
    }
}
