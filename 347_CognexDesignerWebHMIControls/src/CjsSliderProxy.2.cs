/*
 * Describes a slider control for the Web HMI designer through its thumb appearance (color, size,
 * corner radius and its unit) and the numeric Step, Min, Max and Value, each stored in a private
 * field. Every setter compares the new value with the stored one and calls the inherited
 * NotifyChange with the property's name only when they differ, so repeated identical assignments
 * stay silent. The setters are independent of one another. None clamps Value to Min..Max, checks
 * that Min is below Max, or rejects a zero Step, and the int fields hold 0 until assigned.
 */
using System;
using Cognex.Designer.Core;


namespace Cognex.Designer.WebHMI.Controls
{
    [Description(typeof(ControlResources), "CjsSliderProxy_Description")]
    [Category("Controls")]
    [TypeName("CjsSlider")]
    [DefaultComponentName("Slider")]
    [DisplayName("Slider")]
    public class CjsSliderProxy : CjsControlBaseProxy
    {
        private CjsColor _thumbColor;
        private int _thumbSize;
        private string _thumbCornerRadius;
        private CjsCornerRadiusUnit _thumbCornerRadiusUnit;
        private int _step;
        private int _min;
        private int _max;
        private int _value;

        [Saved]
        [DisplayName("Thumb Color")]
        [Category(typeof(ControlResources), "CjsSliderProxy_Props_ThumbColor_Category")]
        [Editable(Editable.True)]
        [Bindable]
        public CjsColor ThumbColor
        {
            get
            {
                return _thumbColor;
            }
            set
            {
                // Static object.Equals accepts null on either side. Whether two CjsColor values
                // count as equal follows that type's own Equals.
                if (!Equals(value, _thumbColor))
                {
                    _thumbColor = value;
                    // Each NotifyChange literal must stay identical to its property name, so a
                    // rename has to update both.
                    NotifyChange("ThumbColor");
                }
            }
        }

    
        [DisplayName("Thumb Size")]
        [Category(typeof(ControlResources), "CjsSliderProxy_Props_ThumbSize_Category")]
        [Saved]
        [Editable(Editable.True)]
        [Bindable]
        public int ThumbSize
        {
            get
            {
                return _thumbSize;
            }
            set
            {
                if (value != _thumbSize)
                {
                    _thumbSize = value;
                    NotifyChange("ThumbSize");
                }
            }
        }

        
        
        [Bindable]
        [Category(typeof(ControlResources), "CjsSliderProxy_Props_ThumbCornerRadius_Category")]
        [DisplayName("Thumb Corner Radius")]
        [Editable(Editable.True)]
        [Saved]
        public string ThumbCornerRadius
        {
            get
            {
                return _thumbCornerRadius;
            }
            set
            {
                // The radius is held as a string, not a number. Static object.Equals on strings
                // compares content, giving the same result as != would.
                if (!Equals(value, _thumbCornerRadius))
                {
                    _thumbCornerRadius = value;
                    NotifyChange("ThumbCornerRadius");
                }
            }
        }

        
        /// <summary>
        /// Unlike the other thumb properties, this one carries no [Bindable] attribute.
        /// </summary>
        [Editable(Editable.True)]
        [Category(typeof(ControlResources), "CjsSliderProxy_Props_ThumbCornerRadiusUnit_Category")]
        [Saved]
        [DisplayName("Thumb Corner Radius Unit")]
        public CjsCornerRadiusUnit ThumbCornerRadiusUnit
        {
            get
            {
                return _thumbCornerRadiusUnit;
            }
            set
            {
                // Equals is called on the stored field here rather than through static
                // object.Equals as in the other setters.
                if (!_thumbCornerRadiusUnit.Equals(value))
                {
                    _thumbCornerRadiusUnit = value;
                    NotifyChange("ThumbCornerRadiusUnit");
                }
            }
        }
        
        
        [DisplayName("Step")]
        [Editable(Editable.True)]
        [Category(typeof(ControlResources), "CjsSliderProxy_Props_Step_Category")]
        [Bindable]
        [Saved]
        public int Step
        {
            get
            {
                return _step;
            }
            set
            {
                // A Step of 0 or a negative step is stored as given.
                if (value != _step)
                {
                    _step = value;
                    NotifyChange("Step");
                }
            }
        }

        
        [Bindable]
        [Saved]
        [Category(typeof(ControlResources), "CjsSliderProxy_Props_Min_Category")]
        [DisplayName("Min")]
        [Editable(Editable.True)]
        public int Min
        {
            get
            {
                return _min;
            }
            set
            {
                // Min and Max are stored independently. For example, setting Min=20 while Max=10
                // leaves both values exactly as assigned.
                if (value != _min)
                {
                    _min = value;
                    NotifyChange("Min");
                }
            }
        }
        
        
        [Editable(Editable.True)]
        [Bindable]
        [Category(typeof(ControlResources), "CjsSliderProxy_Props_Max_Category")]
        [Saved]
        [DisplayName("Max")]
        public int Max
        {
            get
            {
                return _max;
            }
            set
            {
                // Lowering Max below the current Value does not move Value. With Value=8, setting
                // Max=5 still leaves Value at 8.
                if (value != _max)
                {
                    _max = value;
                    NotifyChange("Max");
                }
            }
        }

        
        [Editable(Editable.True)]
        [Bindable]
        [Saved]
        [DisplayName("Value")]
        [Category(typeof(ControlResources), "CjsSliderProxy_Props_Value_Category")]
        [Published(Cognex.Designer.Core.Tags.TagCreationOption.Required)]
        public int Value
        {
            get
            {
                return _value;
            }
            set
            {
                // Value is not clamped. With Min=0 and Max=10, assigning 15 stores 15 and raises
                // NotifyChange("Value"). It is the only slider property marked [Published] with a
                // required tag.
                if (value != _value)
                {
                    _value = value;
                    NotifyChange("Value");
                }
            }
        }
    }
}
