/*
 * Declares the font and text styling settings that date-time entry controls and other font-bearing
 * controls inherit: size, family, color, alignment and bold. Each property reads from and writes
 * to its own backing field. A setter only stores the value and calls NotifyChange with the
 * property's name when the new value differs from the stored one. Setting the same value again
 * therefore raises no notification.
 */
using System;
using Cognex.Designer.Core;
using ControllerCore = Cognex.Designer.Remote;
using Cognex.Designer.WebHMI.Controls.DataProviders;
using Cognex.Designer.Database;

namespace Cognex.Designer.WebHMI.Controls
{
    [TypeName("CjsControlWithFont")]
    [Description(typeof(ControlResources), "CjsControlWithFontProxy_Description")]
    [DisplayName("parse_error")]
    [Category("parse_error")]
    public abstract partial class CjsControlWithFontProxy : CjsControlBaseProxy
    {
        /// <summary>
        /// Virtual, so a derived control can override how the font size is read or stored.
        /// Overrides that skip the comparison or the NotifyChange call change when notifications
        /// fire.
        /// </summary>
        [Category(typeof(ControlResources), "CjsControlWithFontProxy_Props_FontSize_Category")]
        [DisplayName("Font Size")]
        [Editable(0)]
        [Saved]
        [Bindable]
        virtual public Int32 FontSize
        {
            get
            {
                return this._FontSize;
            }
            set
            {
                // Object.Equals unboxes and compares the Int32 values, so assigning 12 when 12 is
                // stored does nothing.
                if (!Object.Equals(value, this._FontSize))
                {
                    this._FontSize = value;
                    NotifyChange("FontSize");
                }
            }
        }

        /// <summary>
        /// The editor attribute pairs the filtered combo box editor key with SafeFontsProvider as
        /// the type it is given for this property.
        /// </summary>
        [TypeEditor("webhmi_filteredcomboboxeditor", typeof(SafeFontsProvider))]
        [Category(typeof(ControlResources), "CjsControlWithFontProxy_Props_FontFamily_Category")]
        [DisplayName("Font Family")]
        [Editable(0)]
        [Saved]
        [Bindable]
        public String FontFamily
        {
            get
            {
                return this._FontFamily;
            }
            set
            {
                // Object.Equals compares strings by content and treats two nulls as equal, so
                // clearing an already-null family sends no notification.
                if (!Object.Equals(value, this._FontFamily))
                {
                    this._FontFamily = value;
                    NotifyChange("FontFamily");
                }
            }
        }

        [Category(typeof(ControlResources), "CjsControlWithFontProxy_Props_FontColor_Category")]
        [DisplayName("Font Color")]
        [Editable(0)]
        [Saved]
        [Bindable]
        public CjsColor FontColor
        {
            get
            {
                return this._FontColor;
            }
            set
            {
                // This test uses CjsColor's own Equals. Two colors count as the same only if that
                // Equals says they are.
                if (!Object.Equals(value, this._FontColor))
                {
                    this._FontColor = value;
                    NotifyChange("FontColor");
                }
            }
        }

        [Category(typeof(ControlResources), "CjsControlWithFontProxy_Props_TextAlignment_Category")]
        [DisplayName("Text Alignment")]
        [Editable(0)]
        [Saved]
        [Bindable]
        virtual public CjsTextAlignment TextAlignment
        {
            get
            {
                return this._TextAlignment;
            }
            set
            {
                // The boxed enum values compare by value, so only a real change of alignment
                // notifies.
                if (!Object.Equals(value, this._TextAlignment))
                {
                    this._TextAlignment = value;
                    NotifyChange("TextAlignment");
                }
            }
        }

        [Category(typeof(ControlResources), "CjsControlWithFontProxy_Props_Bold_Category")]
        [DisplayName("Bold")]
        [Editable(0)]
        [Saved]
        [Bindable]
        public Boolean Bold
        {
            get
            {
                return this._Bold;
            }
            set
            {
                // Toggling Bold notifies once per flip. Repeating true or false is ignored.
                if (!Object.Equals(value, this._Bold))
                {
                    this._Bold = value;
                    NotifyChange("Bold");
                }
            }
        }


    }
} // Cognex.Designer.WebHMI.Controls
