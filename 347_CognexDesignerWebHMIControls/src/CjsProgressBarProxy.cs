/*
 * Exposes a progress bar's settings to the designer as six properties, each stored in its own
 * private field. Every setter compares the incoming value with the stored one and, only when they
 * differ, stores it and calls NotifyChange with the property's name, so assigning an equal value
 * raises no notification. All six properties are Saved and Editable, five are Bindable, and Value
 * alone carries Published with TagCreationOption.Create. Each setter stores its value as given,
 * with no check that ties Value to Min and Max or orders Min below Max.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;
using System;

namespace Cognex.Designer.WebHMI.Controls
{
    [DefaultComponentName("ProgressBar")]
    [TypeName("CjsProgressBar")]
    [Description(typeof(ControlResources), "CjsProgressBarProxy_Description")]
    [DisplayName("ProgressBar")]
    [Category("Controls")]
    public class CjsProgressBarProxy : CjsControlBaseProxy
    {
        private CjsColor _BarColor;
        /// <summary>
        /// The radius is kept as text, and its unit is held apart in _BarCornerRadiusUnit, so the
        /// two are set and saved separately.
        /// </summary>
        private string _BarCornerRadius;
        private CjsCornerRadiusUnit _BarCornerRadiusUnit;
        private int _Min;
        private int _Max;
        private int _Value;

        /// <summary>
        /// The bar fill color.
        /// </summary>
        [DisplayName("Bar Color")]
        [Bindable]
        [Category(typeof(ControlResources), "CjsProgressBarProxy_Props_BarColor_Category")]
        [Saved]
        [Editable(true)]
        public CjsColor BarColor
        {
            get
            {
                return this._BarColor;
            }
            set
            {
                // Whether a change is seen depends on CjsColor's Equals; object.Equals also treats
                // two nulls as equal, so clearing an already null color sends nothing.
                if (!object.Equals(value, this._BarColor))
                {
                    this._BarColor = value;
                    // The string passed must match the property name exactly, because it
                    // identifies which property changed.
                    NotifyChange("BarColor");
                }
            }
        }

        /// <summary>
        /// The corner radius of the bar.
        /// </summary>
        [DisplayName("Bar Corner Radius")]
        [Bindable]
        [Category(typeof(ControlResources), "CjsProgressBarProxy_Props_BarCornerRadius_Category")]
        [Saved]
        [Editable(true)]
        public string BarCornerRadius
        {
            get
            {
                return this._BarCornerRadius;
            }
            set
            {
                // For strings object.Equals compares content, so setting "4" over an existing "4"
                // stores nothing and notifies nothing, while "4" over "4.0" counts as a change.
                if (!object.Equals(value, this._BarCornerRadius))
                {
                    this._BarCornerRadius = value;
                    NotifyChange("BarCornerRadius");
                }
            }
        }

        /// <summary>
        /// The Unit of the bar corner radius.
        /// </summary>
        [DisplayName("Bar Corner Radius Unit")]
        [Category(typeof(ControlResources), "CjsProgressBarProxy_Props_BarCornerRadiusUnit_Category")]
        [Saved]
        [Editable(true)]
        public CjsCornerRadiusUnit BarCornerRadiusUnit
        {
            get
            {
                return this._BarCornerRadiusUnit;
            }
            set
            {
                // Enum values compare by their underlying value, so re-selecting the current unit
                // leaves the field and listeners untouched.
                if (!object.Equals(value, this._BarCornerRadiusUnit))
                {
                    this._BarCornerRadiusUnit = value;
                    NotifyChange("BarCornerRadiusUnit");
                }
            }
        }

        /// <summary>
        /// The minimum value represented by the ProgressBar
        /// </summary>
        [DisplayName("Min")]
        [Bindable]
        [Category(typeof(ControlResources), "CjsProgressBarProxy_Props_Min_Category")]
        [Saved]
        [Editable(true)]
        public int Min
        {
            get
            {
                return this._Min;
            }
            set
            {
                // Both ints are boxed and compared by value, which gives the same result as value
                // != _Min.
                if (!object.Equals(value, this._Min))
                {
                    this._Min = value;
                    NotifyChange("Min");
                }
            }
        }

        /// <summary>
        /// The maximum value represented by the ProgressBar.
        /// </summary>
        [DisplayName("Max")]
        [Bindable]
        [Category(typeof(ControlResources), "CjsProgressBarProxy_Props_Max_Category")]
        [Saved]
        [Editable(true)]
        public int Max
        {
            get
            {
                return this._Max;
            }
            set
            {
                if (!object.Equals(value, this._Max))
                {
                    // Max may be set below Min; the setter stores it either way.
                    this._Max = value;
                    NotifyChange("Max");
                }
            }
        }

        /// <summary>
        /// The value represented by the progress bar.
        /// </summary>
        [DisplayName("Value")]
        [Bindable]
        [Category(typeof(ControlResources), "CjsProgressBarProxy_Props_Value_Category")]
        [Saved]
        [Editable(true)]
        [Published(TagCreationOption.Create)]
        public int Value
        {
            get
            {
                return this._Value;
            }
            set
            {
                // Because Value is published with tag creation, an equal assignment here produces
                // no change notification for that value.
                if (!object.Equals(value, this._Value))
                {
                    this._Value = value;
                    NotifyChange("Value");
                }
            }
        }
    }
}
