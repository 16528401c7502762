/*
 * Describes the date-time entry control for the designer. It inherits the font styling and adds a
 * display format and a current date-time value. Both are saved, bindable and published as
 * read-write tags. Each setter skips when object.Equals reports no change; otherwise it stores the
 * value and then calls NotifyChange with the result of
 * btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA.
 */
using System.Runtime.CompilerServices;

namespace Cognex.Designer.WebHMI.Controls
{
    using System.Diagnostics.CodeAnalysis;
    using Cognex.Designer;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Tags;
    using Cognex.Designer.WebHMI.Controls;

    [TypeName("CjsDateTimePicker")]
    [Description(typeof(ControlResources), "CjsDateTimePickerProxy_Description")]
    [Category("Controls")]
    [DefaultComponentName("DateTimeEntry")]
    [DisplayName("DateTime Entry")]
    public class CjsDateTimePickerProxy : CjsControlWithFontProxy
    {
        /// <summary>
        /// Both fields stay at their type defaults until a setter assigns them.
        /// </summary>
        private CjsDateTimeFormat _format;

        private CjsDateTime _value;

        /// <summary>
        ///     Gets or sets the active DateTimeFormat.
        /// </summary>
        [DisplayName("Format")]
        [Category("Frequently Used")]
        [Editable(false)]
        [Bindable]
        [Saved]
        [Published(TagCreationOption.ReadWrite)]
        public CjsDateTimeFormat Format
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._format;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // An equal format returns early, so rebinding the same format does not cause a
                // redundant notification.
                if (object.Equals(value, this._format))
                {
                    return;
                }
                this._format = value;
                NotifyChange(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(1150));
            }
        }

        /// <summary>
        ///     Gets or sets the Value.
        /// </summary>
        [DisplayName("Value")]
        [Category("Frequently Used")]
        [Editable(false)]
        [Bindable]
        [Saved]
        [Published(TagCreationOption.ReadWrite)]
        public CjsDateTime Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (object.Equals(value, this._value))
                {
                    return;
                }
                // The store comes before NotifyChange so listeners reading Value get the new
                // date-time.
                this._value = value;
                NotifyChange(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(1166));
            }
        }
    }
}
