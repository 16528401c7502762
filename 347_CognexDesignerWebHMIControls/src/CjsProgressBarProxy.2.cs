/*
 * Backs a progress bar control in the designer with six fields whose properties are editable and
 * saved. Each setter compares the new value with its field using the static Equals and, only when
 * they differ, stores it and calls NotifyChange with the property's name, so assigning the same
 * value again raises no notification. The class attributes set the display name, category and
 * resource-based description, and TypeName gives the name CjsProgressBar.
 */
namespace Cognex.Designer.WebHMI.Controls
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Tags;

    [DefaultComponentName("ProgressBar")]
    [Category("Controls")]
    [DisplayName("ProgressBar")]
    [TypeName("CjsProgressBar")]
    [Description(typeof(ControlResources), "CjsProgressBarProxy_Description")]
    public class CjsProgressBarProxy : CjsControlBaseProxy
    {
        /// <summary>
        /// These fields start at the C# defaults before any assignment: 0 for the ints, null for
        /// the string. On a fresh instance, setting Value to 0 therefore finds it equal and raises
        /// no notification.
        /// </summary>
        private int max;
        private int min;
        private CjsCornerRadiusUnit barCornerRadiusUnit;
        private string barCornerRadius;
        private CjsColor barColor;
        private int value;

        [Editable(EditableState.On)]
        [Bindable]
        [Saved]
        [DisplayName("Value")]
        [Category(typeof(ControlResources), "CjsProgressBarProxy_Props_Value_Category")]
        [Published(TagCreationOption.Optional)]
        public int Value
        {
            get
            {
                return this.value;
            }
            set
            {
                // The setter does not check Value against Min or Max, so any int is stored as
                // given; for example, -5 is kept even when Min is 0.
                if (!Equals(value, this.value))
                {
                    this.value = value;
                    this.NotifyChange(nameof(this.Value));
                }
            }
        }

        [Editable(EditableState.On)]
        [Saved]
        [Bindable]
        [Category(typeof(ControlResources), "CjsProgressBarProxy_Props_Max_Category")]
        [DisplayName("Max")]
        public int Max
        {
            get
            {
                return this.max;
            }
            set
            {
                if (!Equals(value, this.max))
                {
                    this.max = value;
                    this.NotifyChange(nameof(this.Max));
                }
            }
        }

        [Editable(EditableState.On)]
        [Saved]
        [Bindable]
        [Category(typeof(ControlResources), "CjsProgressBarProxy_Props_Min_Category")]
        [DisplayName("Min")]
        public int Min
        {
            get
            {
                return this.min;
            }
            set
            {
                if (!Equals(value, this.min))
                {
                    this.min = value;
                    this.NotifyChange(nameof(this.Min));
                }
            }
        }

        /// <summary>
        /// Unlike the other five properties, this one carries no Bindable attribute and is marked
        /// only as editable and saved.
        /// </summary>
        [Editable(EditableState.On)]
        [Saved]
        [DisplayName("Bar Corner Radius Unit")]
        [Category(typeof(ControlResources), "CjsProgressBarProxy_Props_BarCornerRadiusUnit_Category")]
        public CjsCornerRadiusUnit BarCornerRadiusUnit
        {
            get
            {
                return this.barCornerRadiusUnit;
            }
            set
            {
                if (!Equals(value, this.barCornerRadiusUnit))
                {
                    this.barCornerRadiusUnit = value;
                    this.NotifyChange(nameof(this.BarCornerRadiusUnit));
                }
            }
        }

        [Editable(EditableState.On)]
        [Saved]
        [Bindable]
        [DisplayName("Bar Corner Radius")]
        [Category(typeof(ControlResources), "CjsProgressBarProxy_Props_BarCornerRadius_Category")]
        public string BarCornerRadius
        {
            get
            {
                return this.barCornerRadius;
            }
            set
            {
                // For strings, the static Equals treats two nulls as equal and otherwise compares
                // the characters, so assigning identical text again raises no notification.
                if (!Equals(value, this.barCornerRadius))
                {
                    this.barCornerRadius = value;
                    this.NotifyChange(nameof(this.BarCornerRadius));
                }
            }
        }

        [Editable(EditableState.On)]
        [Saved]
        [Bindable]
        [DisplayName("Bar Color")]
        [Category(typeof(ControlResources), "CjsProgressBarProxy_Props_BarColor_Category")]
        public CjsColor BarColor
        {
            get
            {
                return this.barColor;
            }
            set
            {
                if (!Equals(value, this.barColor))
                {
                    this.barColor = value;
                    this.NotifyChange(nameof(this.BarColor));
                }
            }
        }
    }
}
