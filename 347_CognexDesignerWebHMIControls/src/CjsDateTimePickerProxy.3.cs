/*
 * Describes a date-time entry control that inherits the font, color, alignment and bold properties
 * from CjsControlWithFontProxy. It adds a display format and a current value. Both setters store
 * the new value and call NotifyChange with the property name only when Object.Equals reports a
 * difference.
 */
namespace Cognex.Designer.WebHMI.Controls
{
    using System;
    using System.CodeDom;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Tags;

    [DefaultComponentName("DateTimeEntry")]
    [Category("Controls")]
    [DisplayName("DateTime Entry")]
    [Description(typeof(ControlResources), "CjsDateTimePickerProxy_Description")]
    [TypeName("CjsDateTimePicker")]
    public class CjsDateTimePickerProxy : CjsControlWithFontProxy
    {
        #region Fields

        /// <summary>
        /// Neither field is set by the constructor, so both start at their type's default until
        /// assigned.
        /// </summary>
        private CjsDateTimeFormat pFormat;
        private CjsDateTime pValue;

        #endregion

        #region Properties

        [Category(typeof(ControlResources), "CjsDateTimePickerProxy_Props_Format_Category")]
        [DisplayName("Format")]
        [Editable]
        [Bindable]
        [Saved]
        [Published(TagCreationOption.List)]
        public CjsDateTimeFormat Format
        {
            get { return pFormat; }
            set
            {
                // CjsDateTimeFormat's Equals decides the comparison after null handling, so
                // reassigning an equal format raises no change.
                if (!Object.Equals(value, pFormat))
                {
                    pFormat = value;

                    this.NotifyChange(nameof(Format));
                }
            }
        }

        [Category(typeof(ControlResources), "CjsDateTimePickerProxy_Props_Value_Category")]
        [Editable]
        [Bindable]
        [Saved]
        [DisplayName("Value")]
        [Published(TagCreationOption.List)]
        public CjsDateTime Value
        {
            get { return pValue; }
            set
            {
                // A second assignment of an equal date-time is ignored, which gives one
                // NotifyChange per actual change of Value.
                if (!Object.Equals(value, pValue))
                {
                    pValue = value;

                    this.NotifyChange(nameof(Value));
                }
            }
        }

        #endregion

        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CjsDateTimePickerProxy()
        {

        }

        #endregion
    }
}
