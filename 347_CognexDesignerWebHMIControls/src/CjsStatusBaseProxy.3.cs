/*
 * Holds the settings shared by status-style controls as an abstract layer over
 * CjsControlWithFontProxy, so it is used only through a derived class such as CjsStatusProxy. Each
 * of its seven properties keeps a private field and follows one pattern. The getter returns the
 * field, and the setter compares, stores and then calls NotifyChange with the property name, so
 * the new value is already in place when that call runs. A setter given the value already held
 * does nothing.
 */
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.WebHMI.Controls.DataProviders;

namespace Cognex.Designer.WebHMI.Controls
{
    [TypeName("CjsStatusBase")]
    [DisplayName(ControlResources.CjsStatusBaseProxy_Category)]
    [Category(ControlResources.CjsStatusBaseProxy_Category)]
    [Description(typeof(ControlResources), "CjsStatusBaseProxy_Description")]
    public abstract class CjsStatusBaseProxy : CjsControlWithFontProxy
    {
        /// <summary>
        /// All the int fields start at 0 and TextToRight starts false, so before anything is
        /// assigned Value, IconType, TextPadding, IconLineSize and BorderSize all read 0.
        /// </summary>
        private int _value;
        private int _iconType;
        private bool _textToRight;
        private int _textPadding;
        private CjsColor _iconLineColor;
        private int _iconLineSize;
        private int _borderSize;

        [DisplayName("Value")]
        [Category(typeof(ControlResources), "CjsStatusBaseProxy_Props_Value_Category")]
        [Bindable]
        [Editable(EditBehavior.Inherit)]
        [Saved]
        public int Value
        {
            get
            {
                return _value;
            }
            set
            {
                // int.Equals compares without the boxing that object.Equals needs. With _value at
                // 0, setting 0 is ignored, while setting -1 stores it and calls NotifyChange for
                // Value once.
                if (!value.Equals(_value))
                {
                    // The field is written before NotifyChange, so anything that reads Value
                    // during that call gets the new number rather than the old one.
                    _value = value;
                    NotifyChange(nameof(Value));
                }
            }
        }

        /// <summary>
        /// IconType is held as a plain int although its editor attribute names CjsStatusIconType.
        /// The setter accepts and saves any int, and C# needs an explicit cast to pass a member of
        /// that enum in.
        /// </summary>
        [DisplayName("Icon Type")]
        [Category(typeof(ControlResources), "CjsStatusBaseProxy_Props_IconType_Category")]
        [Bindable]
        [Editable(EditBehavior.Inherit)]
        [Saved]
        [TypeEditor("webhmi_filteredcomboboxeditor", new object[]
        {
            typeof(EnumProvider),
            typeof(CjsStatusIconType)
        })]
        public int IconType
        {
            get
            {
                return _iconType;
            }
            set
            {
                if (!value.Equals(_iconType))
                {
                    _iconType = value;
                    NotifyChange(nameof(IconType));
                }
            }
        }

        [DisplayName("Text To Right")]
        [Category(typeof(ControlResources), "CjsStatusBaseProxy_Props_TextToRight_Category")]
        [Bindable]
        [Editable(EditBehavior.Inherit)]
        [Saved]
        public bool TextToRight
        {
            get
            {
                return _textToRight;
            }
            set
            {
                // bool is compared directly with !=, so assigning true over true is silent and
                // changing false to true notifies once.
                if (value != _textToRight)
                {
                    _textToRight = value;
                    NotifyChange(nameof(TextToRight));
                }
            }
        }

        [DisplayName("Text Padding")]
        [Category(typeof(ControlResources), "CjsStatusBaseProxy_Props_TextPadding_Category")]
        [Bindable]
        [Editable(EditBehavior.Inherit)]
        [Saved]
        public int TextPadding
        {
            get
            {
                return _textPadding;
            }
            set
            {
                if (!object.Equals(value, _textPadding))
                {
                    _textPadding = value;
                    NotifyChange(nameof(TextPadding));
                }
            }
        }

        [DisplayName("Icon Line Color")]
        [Category(typeof(ControlResources), "CjsStatusBaseProxy_Props_IconLineColor_Category")]
        [Bindable]
        [Editable(EditBehavior.Inherit)]
        [Saved]
        public CjsColor IconLineColor
        {
            get
            {
                return _iconLineColor;
            }
            set
            {
                if (!object.Equals(value, _iconLineColor))
                {
                    _iconLineColor = value;
                    NotifyChange(nameof(IconLineColor));
                }
            }
        }

        [DisplayName("Icon Line Size")]
        [Category(typeof(ControlResources), "CjsStatusBaseProxy_Props_IconLineSize_Category")]
        [Bindable]
        [Editable(EditBehavior.Inherit)]
        [Saved]
        public int IconLineSize
        {
            get
            {
                return _iconLineSize;
            }
            set
            {
                if (!object.Equals(value, _iconLineSize))
                {
                    _iconLineSize = value;
                    NotifyChange(nameof(IconLineSize));
                }
            }
        }

        [DisplayName("Border Size")]
        [Category(typeof(ControlResources), "CjsStatusBaseProxy_Props_BorderSize_Category")]
        [Bindable]
        [Editable(EditBehavior.Inherit)]
        [Saved]
        public int BorderSize
        {
            get
            {
                return _borderSize;
            }
            set
            {
                // The value lives in this class's own _borderSize field and is not forwarded, so
                // the getter returns whatever was last assigned through this property.
                if (!value.Equals(_borderSize))
                {
                    _borderSize = value;
                    NotifyChange(nameof(BorderSize));
                }
            }
        }
    }
}
