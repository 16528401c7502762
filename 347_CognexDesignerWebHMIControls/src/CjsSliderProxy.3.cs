/*
 * Describes a slider control for the designer as eight attributed properties, each stored in its
 * own private field. Every setter follows one pattern: compare with object.Equals, and only on a
 * difference store the value and then call the inherited NotifyChange with the property name.
 * Because the setters are independent, Min, Max, Step and Value are stored exactly as given and
 * nothing here relates them to one another. Value is the only property published as a writable
 * tag, and ThumbCornerRadiusUnit is the only one without Bindable.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.WebHMI.Controls
{
    [Category("Controls")]
    [DefaultComponentName("Slider")]
    [DisplayName("Slider")]
    [Description(typeof(ControlResources), "CjsSliderProxy_Description")]
    [TypeName("CjsSlider")]
    public class CjsSliderProxy : CjsControlBaseProxy
    {
        /// <summary>
        /// All fields start at their defaults, so a fresh proxy has Min, Max, Step, Value and
        /// ThumbSize at 0 and ThumbCornerRadius null.
        /// </summary>
        private CjsColor _ThumbColor;
        private int _ThumbSize;
        private string _ThumbCornerRadius;
        private CjsCornerRadiusUnit _ThumbCornerRadiusUnit;
        private int _Step;
        private int _Min;
        private int _Max;
        private int _Value;

        #region Properties

        #region ThumbColor
        [Bindable]
        [Category(typeof(ControlResources), "CjsSliderProxy_Props_ThumbColor_Category")]
        [DisplayName("Thumb Color")]
        [Editable]
        [Saved]
        public CjsColor ThumbColor
        {
            get => _ThumbColor;
            set
            {
                // CjsColor is compared through object.Equals, so whether assigning a color equal
                // to the current one raises a notification depends on that type's Equals.
                if (!object.Equals(value, _ThumbColor))
                {
                    _ThumbColor = value;

                    NotifyChange(nameof(ThumbColor));
                }
            }
        }
        #endregion ThumbColor

        #region ThumbSize
        [Bindable]
        [Category(typeof(ControlResources), "CjsSliderProxy_Props_ThumbSize_Category")]
        [DisplayName("Thumb Size")]
        [Editable]
        [Saved]
        public int ThumbSize
        {
            get => _ThumbSize;
            set
            {
                // ThumbSize accepts any int, including zero or negative numbers; only a different
                // value triggers the store and notification.
                if (!object.Equals(value, _ThumbSize))
                {
                    _ThumbSize = value;

                    NotifyChange(nameof(ThumbSize));
                }
            }
        }
        #endregion ThumbSize

        #region ThumbCornerRadius
        [Bindable]
        [Category(typeof(ControlResources), "CjsSliderProxy_Props_ThumbCornerRadius_Category")]
        [DisplayName("Thumb Corner Radius")]
        [Editable]
        [Saved]
        public string ThumbCornerRadius
        {
            // The radius is held as a string, unlike the int CornerRadius of the base control, and
            // no parsing or format check is made here.
            get => _ThumbCornerRadius;
            set
            {
                if (!object.Equals(value, _ThumbCornerRadius))
                {
                    _ThumbCornerRadius = value;

                    NotifyChange(nameof(ThumbCornerRadius));
                }
            }
        }
        #endregion ThumbCornerRadius

        #region ThumbCornerRadiusUnit
        /// <summary>
        /// This property has no Bindable attribute, unlike every other property in this class,
        /// although it is still editable and saved.
        /// </summary>
        [Category(typeof(ControlResources), "CjsSliderProxy_Props_ThumbCornerRadiusUnit_Category")]
        [DisplayName("Thumb Corner Radius Unit")]
        [Editable]
        [Saved]
        public CjsCornerRadiusUnit ThumbCornerRadiusUnit
        {
            get => _ThumbCornerRadiusUnit;
            set
            {
                if (!object.Equals(value, _ThumbCornerRadiusUnit))
                {
                    _ThumbCornerRadiusUnit = value;

                    NotifyChange(nameof(ThumbCornerRadiusUnit));
                }
            }
        }
        #endregion ThumbCornerRadiusUnit

        #region Step
        [Bindable]
        [Category(typeof(ControlResources), "CjsSliderProxy_Props_Step_Category")]
        [DisplayName("Step")]
        [Editable]
        [Saved]
        public int Step
        {
            get => _Step;
            set
            {
                // Step is stored without checking that it is positive or that it divides Max minus
                // Min.
                if (!object.Equals(value, _Step))
                {
                    _Step = value;

                    NotifyChange(nameof(Step));
                }
            }
        }
        #endregion Step

        #region Min
        [Bindable]
        [Category(typeof(ControlResources), "CjsSliderProxy_Props_Min_Category")]
        [DisplayName("Min")]
        [Editable]
        [Saved]
        public int Min
        {
            get => _Min;
            set
            {
                // Setting Min above the current Max, or above Value, is accepted; the three fields
                // are not adjusted together.
                if (!object.Equals(value, _Min))
                {
                    _Min = value;

                    NotifyChange(nameof(Min));
                }
            }
        }
        #endregion Min

        #region Max
        [Bindable]
        [Category(typeof(ControlResources), "CjsSliderProxy_Props_Max_Category")]
        [DisplayName("Max")]
        [Editable]
        [Saved]
        public int Max
        {
            get => _Max;
            set
            {
                // Max is likewise stored independently, so assigning Min 10 and then Max 5 leaves
                // both values as given.
                if (!object.Equals(value, _Max))
                {
                    _Max = value;

                    NotifyChange(nameof(Max));
                }
            }
        }
        #endregion Max

        #region Value
        /// <summary>
        /// Value is the one slider property marked Published with MustBeWritable, making it the
        /// property exposed for tag writes.
        /// </summary>
        [Bindable]
        [Category(typeof(ControlResources), "CjsSliderProxy_Props_Value_Category")]
        [DisplayName("Value")]
        [Editable]
        [Published(TagCreationOption.MustBeWritable)]
        [Saved]
        public int Value
        {
            get => _Value;
            set
            {
                // Setting 5 when Value is 5 does nothing; setting 6 stores 6 and then calls
                // NotifyChange with "Value", even if 6 lies outside Min and Max.
                if (!object.Equals(value, _Value))
                {
                    _Value = value;

                    NotifyChange(nameof(Value));
                }
            }
        }
        #endregion Value
        #endregion Properties
    }
}
