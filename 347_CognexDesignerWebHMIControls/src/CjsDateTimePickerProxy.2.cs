/*
 * Defines a date-time entry control that inherits the font properties and adds a display format
 * and a date-time value. Format and Value each keep their own backing field. Each setter notifies
 * under its property's name only when the value differs from the stored one.
 */
using System;
using Cognex.Designer.Core;
using ControllerCore = Cognex.Designer.Remote;
using Cognex.Designer.WebHMI.Controls.DataProviders;
using Cognex.Designer.Database;

namespace Cognex.Designer.WebHMI.Controls
{
    [TypeName("CjsDateTimePicker")]
    [DefaultComponentName("DateTimeEntry")]
    [Description(typeof(ControlResources), "CjsDateTimePickerProxy_Description")]
    [DisplayName("DateTime Entry")]
    [Category("Controls")]
    public partial class CjsDateTimePickerProxy : CjsControlWithFontProxy
    {
        /// <summary>
        /// The display format is both published as a read-only tag and bindable. It follows the
        /// same compare, store and notify pattern as the inherited font properties.
        /// </summary>
        [Published(Cognex.Designer.Core.Tags.TagCreationOption.ReadOnly)]
        [Category(typeof(ControlResources), "CjsDateTimePickerProxy_Props_Format_Category")]
        [DisplayName("Format")]
        [Editable(0)]
        [Saved]
        [Bindable]
        public CjsDateTimeFormat Format
        {
            get
            {
                return this._Format;
            }
            set
            {
                // Because of the equality check, reapplying the current format is a no-op and does
                // not send another notification.
                if (!Object.Equals(value, this._Format))
                {
                    this._Format = value;
                    NotifyChange("Format");
                }
            }
        }

        /// <summary>
        /// The current date-time value is also published read-only, which gives tag consumers the
        /// same value the setter last stored.
        /// </summary>
        [Published(Cognex.Designer.Core.Tags.TagCreationOption.ReadOnly)]
        [Category(typeof(ControlResources), "CjsDateTimePickerProxy_Props_Value_Category")]
        [DisplayName("Value")]
        [Editable(0)]
        [Saved]
        [Bindable]
        public CjsDateTime Value
        {
            get
            {
                return this._Value;
            }
            set
            {
                // Equality here is whatever CjsDateTime.Equals defines. When it reports a match,
                // NotifyChange("Value") is skipped and the stored instance is kept.
                if (!Object.Equals(value, this._Value))
                {
                    this._Value = value;
                    NotifyChange("Value");
                }
            }
        }

    }
} // Cognex.Designer.WebHMI.Controls
