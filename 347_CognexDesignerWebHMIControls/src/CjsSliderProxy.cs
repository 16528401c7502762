/*
 * Holds a slider control's design-time settings: thumb color, size, corner radius and radius unit,
 * plus the Step, Min and Max numbers and the current Value. Every property follows one pattern. A
 * private backing field is returned by the getter. The setter writes the field and calls
 * NotifyChange with the property's name only when object.Equals reports that the new value
 * differs. No setter reads another property, so they may be assigned in any order.
 */
using System;

using DatabaseProxy = Cognex.Designer.Core.DatabaseProxy;
using ControlBaseProxy = Cognex.Designer.Core.ControlBaseProxy;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.WebHMI.Controls
{
    /// <summary>
    /// Registered as type CjsSlider with Slider as its default component name; it adds only
    /// properties to CjsControlBaseProxy.
    /// </summary>
    [DefaultComponentName("Slider")]
    [DisplayName("Slider")]
    [Category("User Inputs")]
    [Description(typeof(ControlResources), "CjsSliderProxy_Description")]
    [TypeName("CjsSlider")]
    public class CjsSliderProxy : CjsControlBaseProxy
    {
        #region Properties

        [Bindable]
        [Category(typeof(ControlResources), "CjsSliderProxy_Props_ThumbColor_Category")]
        [DisplayName("Thumb Color")]
        [Editable, Saved]
        public CjsColor ThumbColor
        {
            get { return this.thumbColor; }
            set
            {
                // Comparing first means that assigning a color equal to the current one, by
                // whatever Equals CjsColor defines, raises no change notification.
                if (!object.Equals(value, this.thumbColor))
                {
                    this.thumbColor = value;
                    NotifyChange("ThumbColor");
                }
            }
        } private CjsColor thumbColor;

        [Bindable]
        [Category(typeof(ControlResources), "CjsSliderProxy_Props_ThumbSize_Category")]
        [DisplayName("Thumb Size")]
        [Editable, Saved]
        public Int32 ThumbSize
        {
            get { return this.thumbSize; }
            set
            {
                if (!object.Equals(value, this.thumbSize))
                {
                    this.thumbSize = value;
                    NotifyChange("ThumbSize");
                }
            }
        } private Int32 thumbSize;

        [Bindable]
        [Category(typeof(ControlResources), "CjsSliderProxy_Props_ThumbCornerRadius_Category")]
        [DisplayName("Thumb Corner Radius")]
        [Editable, Saved]
        public System.String ThumbCornerRadius
        {
            get { return this.thumbCornerRadius; }
            set
            {
                // Strings compare by content here, so assigning the same text, or null over null,
                // is ignored. The text is stored unparsed, and its unit is held separately in
                // ThumbCornerRadiusUnit.
                if (!object.Equals(value, this.thumbCornerRadius))
                {
                    this.thumbCornerRadius = value;
                    NotifyChange("ThumbCornerRadius");
                }
            }
        } private System.String thumbCornerRadius;

        [Bindable]
        [Category(typeof(ControlResources), "CjsSliderProxy_Props_ThumbCornerRadiusUnit_Category")]
        [DisplayName("Thumb Corner Radius Unit")]
        [Editable, Saved]
        public CjsCornerRadiusUnit ThumbCornerRadiusUnit
        {
            get { return this.thumbCornerRadiusUnit; }
            set
            {
                if (!object.Equals(value, this.thumbCornerRadiusUnit))
                {
                    this.thumbCornerRadiusUnit = value;
                    NotifyChange("ThumbCornerRadiusUnit");
                }
            }
        } private CjsCornerRadiusUnit thumbCornerRadiusUnit;

        [Bindable]
        [Category(typeof(ControlResources), "CjsSliderProxy_Props_Step_Category")]
        [DisplayName("Step")]
        [Editable, Saved]
        public Int32 Step
        {
            get { return this.step; }
            set
            {
                // Step is stored as given; zero or negative steps are not rejected here.
                if (!object.Equals(value, this.step))
                {
                    this.step = value;
                    NotifyChange("Step");
                }
            }
        } private Int32 step;

        [Bindable]
        [Category(typeof(ControlResources), "CjsSliderProxy_Props_Min_Category")]
        [DisplayName("Min")]
        [Editable, Saved]
        public Int32 Min
        {
            get { return this.min; }
            set
            {
                // Min and Max are set independently, so Min may exceed Max; both fields stay at 0
                // until a setter runs.
                if (!object.Equals(value, this.min))
                {
                    this.min = value;
                    NotifyChange("Min");
                }
            }
        } private Int32 min;

        [Bindable]
        [Category(typeof(ControlResources), "CjsSliderProxy_Props_Max_Category")]
        [DisplayName("Max")]
        [Editable, Saved]
        public Int32 Max
        {
            get { return this.max; }
            set
            {
                if (!object.Equals(value, this.max))
                {
                    this.max = value;
                    NotifyChange("Max");
                }
            }
        } private Int32 max;

        [Bindable]
        [Category(typeof(ControlResources), "CjsSliderProxy_Props_Value_Category")]
        [DisplayName("Value")]
        [Editable, Saved,Published]
        public Int32 Value
        {
            get { return this.sliderValue; }
            set
            {
                // Value is not checked against Min, Max or Step, and it is the only slider
                // property also marked Published. For example, with Min 0 and Max 10, assigning 25
                // stores 25 and notifies Value.
                if (!object.Equals(value, this.sliderValue))
                {
                    this.sliderValue = value;
                    NotifyChange("Value");
                }
            }
        } private Int32 sliderValue;

        #endregion Properties
    }
}
