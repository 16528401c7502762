#pragma warning disable

using System;
using System.CodeDom;
using Cognex.Designer.Core;
using Cognex.Designer.Remote;
using Cognex.Designer.Resources;
using Cognex.Designer.Scripting;

namespace Cognex.Designer.WebHMI.Controls
{
    // CjsStatusBase
    [TypeName("CjsStatusBase")]
    [DisplayName("parse_error")]
    [Description(typeof(ControlResources), "CjsStatusBaseProxy_Description")]
    [Category("parse_error")]
    public abstract class CjsStatusBaseProxy : CjsControlWithFontProxy
    {
        /// <summary>
        /// Integer fields start at 0 and the Boolean starts at false, so on a new instance
        /// assigning 0 or false is seen as unchanged and raises no notification.
        /// </summary>
        private Int32 _Value;
        private Int32 _IconType;
        private Boolean _TextToRight;
        private Int32 _TextPadding;
        private CjsColor _IconLineColor;
        private Int32 _IconLineSize;
        private Int32 _BorderSize;

        [DisplayName("Value")]
        [Category(typeof(ControlResources), "CjsStatusBaseProxy_Props_Value_Category")]
        [Editable(false)]
        [Bindable]
        [Saved]
        public Int32 Value
        {
            get
            {
                
                return _Value;
            }
            set
            {
                // Both integers are boxed for object.Equals, which still compares them by value,
                // so assigning 5 when 5 is stored returns at once.
                if (Equals(value, _Value)) return;
                // Any Int32 is accepted here, including negative numbers and int.MinValue or
                // int.MaxValue.
                _Value = value;
                NotifyChange("Value");
            }
        }
        [DisplayName("Icon Type")]
        [Category(typeof(ControlResources), "CjsStatusBaseProxy_Props_IconType_Category")]
        [Editable(false)]
        [Bindable]
        [Saved]
        [TypeEditor("webhmi_filteredcomboboxeditor", typeof(Cognex.Designer.WebHMI.Controls.DataProviders.EnumProvider), typeof (CjsStatusIconType))]
        public Int32 IconType
        {
            get
            {

                return _IconType;
            }
            set
            {
                // The setter does not check that the number matches a member of CjsStatusIconType,
                // so any integer assigned in code is stored and reported.
                if (Equals(value, _IconType)) return;
                _IconType = value;
                NotifyChange("IconType");
                
            }
        }
        [DisplayName("Text To Right")]
        [Category(typeof(ControlResources), "CjsStatusBaseProxy_Props_TextToRight_Category")]
        [Editable(false)]
        [Bindable]
        [Saved]
        public Boolean TextToRight
        {
            get
            {
                
                return _TextToRight;
            }
            set
            {
                // A Boolean has only two states, so any assignment of the opposite value always
                // stores it and notifies.
                if (Equals(value, _TextToRight)) return;
                _TextToRight = value;
                NotifyChange("TextToRight");
            }
        }
        [DisplayName("Text Padding")]
        [Category(typeof(ControlResources), "CjsStatusBaseProxy_Props_TextPadding_Category")]
        [Editable(false)]
        [Bindable]
        [Saved]
        public Int32 TextPadding
        {
            get
            {
                
                return _TextPadding;
            }
            set
            {
                // Negative padding is stored as given; nothing here limits it.
                if (Equals(value, _TextPadding)) return;
                _TextPadding = value;
                NotifyChange("TextPadding");
            }
        }
        [DisplayName("Icon Line Color")]
        [Category(typeof(ControlResources), "CjsStatusBaseProxy_Props_IconLineColor_Category")]
        [Editable(false)]
        [Bindable]
        [Saved]
        public CjsColor IconLineColor
        {
            get
            {
                
                return _IconLineColor;
            }
            set
            {
                // The color is compared with object.Equals, so whether two colors count as equal
                // depends on how CjsColor defines equality.
                if (Equals(value, _IconLineColor)) return;
                _IconLineColor = value;
                NotifyChange("IconLineColor");
            }
        }
        [DisplayName("Icon Line Size")]
        [Category(typeof(ControlResources), "CjsStatusBaseProxy_Props_IconLineSize_Category")]
        [Editable(false)]
        [Bindable]
        [Saved]
        public Int32 IconLineSize
        {
            get
            {
                
                return _IconLineSize;
            }
            set
            {
                // As with the other sizes, 0 or a negative number is accepted and reported without
                // adjustment.
                if (Equals(value, _IconLineSize)) return;
                _IconLineSize = value;
                NotifyChange("IconLineSize");
            }
        }
        [DisplayName("Border Size")]
        [Category(typeof(ControlResources), "CjsStatusBaseProxy_Props_BorderSize_Category")]
        [Editable(false)]
        [Bindable]
        [Saved]
        public Int32 BorderSize
        {
            get
            {
                
                return _BorderSize;
            }
            set
            {
                // A border size of 0 on a fresh instance matches the default and produces no
                // change notification.
                if (Equals(value, _BorderSize)) return;
                _BorderSize = value;
                NotifyChange("BorderSize");
            }
        }
    }
}
#pragma warning restore
