/*
 * Holds the design-time state of a slider control: thumb appearance, the step, the Min and Max
 * bounds and the current value. Each setter stores a new value and calls NotifyChange with the
 * property name, but only when the static Equals reports a difference. Repeated assignment of the
 * same value therefore raises nothing. The properties are independent of one another, so setting
 * Min, Max or Step never adjusts Value, and they can be assigned in any order. Of these
 * properties, only Value is marked Published with read-write tag creation.
 */
using System.Composition;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Resources;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.WebHMI.Controls
{
    [DisplayName("Slider")]
    [Category("Controls")]
    [TypeName("CjsSlider")]
    [Description(typeof(ControlResources), "CjsSliderProxy_Description")]
    [DefaultComponentName("Slider")]
    public class CjsSliderProxy : CjsControlBaseProxy
    {
        private CjsColor _thumbColor;
        private int _thumbSize;
        /// <summary>
        /// Kept as text rather than as an int, and stored without any parsing or validation.
        /// </summary>
        private string _thumbCornerRadius;
        private CjsCornerRadiusUnit _thumbCornerRadiusUnit;
        private int _step;
        private int _min;
        private int _max;
        private int _value;

        #region Properties

        /// <summary>
        /// Gets or sets the thumb color of the slider component.
        /// </summary>
        [Editable(true)]
        [Bindable]
        [Saved]
        [DisplayName("Thumb Color")]
        [Category(typeof(ControlResources), "CjsSliderProxy_Props_ThumbColor_Category")]
        public CjsColor ThumbColor {
            get
            {
                return _thumbColor;
            }

            set
            {
                // Comparing two CjsColor values defers to that type's own Equals. Whether an
                // equal-looking color counts as unchanged, and so raises no notification, depends
                // on how CjsColor defines equality.
                if (!Equals(value, _thumbColor))
                {
                    _thumbColor = value;
                    NotifyChange(nameof(ThumbColor));
                }
            }
        }

        [Editable(true)]
        [Bindable]
        [Saved]
        [DisplayName("Thumb Size")]
        [Category(typeof(ControlResources), "CjsSliderProxy_Props_ThumbSize_Category")]
        public int ThumbSize {
            get {
                return _thumbSize;
            }

            set
            {
                // Any int is accepted here, including zero or negative sizes.
                if (!Equals(value, _thumbSize))
                {
                    _thumbSize = value;
                    NotifyChange(nameof(ThumbSize));
                }
            }
        }

        [Editable(true)]
        [Bindable]
        [Saved]
        [DisplayName("Thumb Corner Radius")]
        [Category(typeof(ControlResources), "CjsSliderProxy_Props_ThumbCornerRadius_Category")]
        public string ThumbCornerRadius {
            get
            {
                return _thumbCornerRadius;
            }

            set
            {
                if (!Equals(value, _thumbCornerRadius))
                {
                    _thumbCornerRadius = value;
                    NotifyChange(nameof(ThumbCornerRadius));
                }
            }

        }

        /// <summary>
        /// Unlike the other thumb properties, this one carries no Bindable attribute.
        /// </summary>
        [Editable(true)]
        [Saved]
        [DisplayName("Thumb Corner Radius Unit")]
        [Category(typeof(ControlResources), "CjsSliderProxy_Props_ThumbCornerRadiusUnit_Category")]
        public CjsCornerRadiusUnit ThumbCornerRadiusUnit {
            get
            {
                return _thumbCornerRadiusUnit;
            }

            set
            {
                if (!Equals(value, _thumbCornerRadiusUnit))
                {
                    _thumbCornerRadiusUnit = value;
                    NotifyChange(nameof(ThumbCornerRadiusUnit));
                }
            }
        }

        [Editable(true)]
        [Bindable]
        [Saved]
        [DisplayName("Step")]
        [Category(typeof(ControlResources), "CjsSliderProxy_Props_Step_Category")]
        public int Step {
            get
            {
                return _step;
            }

            set
            {
                // Step is stored without checking that it is positive or that it fits the range
                // from Min to Max. A step of 0 is accepted.
                if (!Equals(value, _step))
                {
                    _step = value;
                    NotifyChange(nameof(Step));
                }
            }
        }

        [Editable(true)]
        [Bindable]
        [Saved]
        [DisplayName("Min")]
        [Category(typeof(ControlResources), "CjsSliderProxy_Props_Min_Category")]
        public int Min {
            get
            {
                return _min;
            }

            set
            {
                // Min and Max are set independently, so Min can end up above Max. For example,
                // setting Min to 50 while Max is 10 stores both values unchanged.
                if (!Equals(value, _min))
                {
                    _min = value;
                    NotifyChange(nameof(Min));
                }
            }
        }

        [Editable(true)]
        [Bindable]
        [Saved]
        [DisplayName("Max")]
        [Category(typeof(ControlResources), "CjsSliderProxy_Props_Max_Category")]
        public int Max {
            get
            {
                return _max;
            }

            set
            {
                if (!Equals(value, _max))
                {
                    _max = value;
                    NotifyChange(nameof(Max));
                }
            }
        }

        [Editable(true)]
        [Bindable]
        [Saved]
        [DisplayName("Value")]
        [Category(typeof(ControlResources), "CjsSliderProxy_Props_Value_Category")]
        [Published(TagCreationOption.ReadWrite)]
        public int Value {
            get
            {
                return _value;
            }

            set
            {
                // Value is not clamped to the bounds: with Min 0 and Max 100, assigning 150 stores
                // 150 and raises a notification. It is the only slider property marked for
                // read-write tag creation.
                if (!Equals(value, _value))
                {
                    _value = value;
                    NotifyChange(nameof(Value));
                }
            }
        }

        #endregion Properties

}
}
