using Cognex.Designer.Core;
using Cognex.Designer.WebHMI.Controls.Properties;

namespace Cognex.Designer.WebHMI.Controls
{
    /// <summary>
    /// Represents an interface element that displays the value of a
    /// bound DateTime expressed according to a user-defined format.
    /// </summary>
    [TypeName("CjsDateTimePicker")]
    [DefaultComponentName("DateTimeEntry")]
    [DisplayName("DateTime Entry")]
    [Category("Controls")]
    [Description(typeof(ControlResources), nameof(ControlResources.CjsDateTimePickerProxy_Description))]
    public class CjsDateTimePickerProxy : CjsControlWithFontProxy
    {
        /// <summary>
        /// Both fields start as their type's default value until a saved or bound value arrives
        /// through the setters.
        /// </summary>
        private CjsDateTimeFormat format;
        private CjsDateTime value;

        /// <summary>
        /// Initializes a new instance of the CjsDateTimePickerProxy class.
        /// </summary>
        public CjsDateTimePickerProxy() : base() { }

        /// <summary>
        /// Gets or sets the format to use to render the <see cref="Value"/> of the control.
        /// </summary>
        /// <value>
        /// It is a CjsDateTimeFormat object that specifies the format to use to render the
        /// <see cref="Value"/> of the control.
        /// <para>Note: This property is bindable.</para>
        /// </value>
        [DisplayName("Format")]
        [Category(typeof(ControlResources), nameof(ControlResources.CjsDateTimePickerProxy_Props_Format_Category))]
        [PublishedAttribute(Core.Tags.TagCreationOption.Read, new string[] { })]
        [Bindable]
        [Saved]
        [Editable(0)]
        public CjsDateTimeFormat Format
        {
            get => format;
            set
            {
                // The static Equals compares without throwing on null. A format that compares
                // equal to the current one, even a different instance, does not raise a
                // notification.
                if (!Equals(value, format))
                {
                    format = value;
                    NotifyChange(nameof(Format));
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of the DateTime.
        /// </summary>
        /// <value>
        /// It is a CjsDateTime object that holds the date and time shown by the control.
        /// <para>Note: This property is bindable.</para>
        /// </value>
        [DisplayName("Value")]
        [Category(typeof(ControlResources), nameof(ControlResources.CjsDateTimePickerProxy_Props_Value_Category))]
        [PublishedAttribute(Core.Tags.TagCreationOption.Read, new string[] { })]
        [Bindable]
        [Saved]
        [Editable(0)]
        public CjsDateTime Value
        {
            get { return value; }
            set
            {
                // The parameter named value hides the field of the same name, so the field must be
                // reached through this. Dropping the prefix would compare the argument with
                // itself, so no change would ever be stored.
                if (!Equals(value, this.value))
                {
                    // Stores the new value before raising the notification. Listeners that read
                    // Value while handling the change then see the new value.
                    this.value = value;
                    NotifyChange(nameof(Value));
                }
            }
        }
    }
}
