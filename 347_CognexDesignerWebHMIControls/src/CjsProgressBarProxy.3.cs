/*
 * Defines the designer-side proxy for a progress bar control, exposing six settings: bar colour,
 * corner radius text and unit, Min, Max and Value. Each property is backed by a private field, and
 * its setter raises NotifyChange with the property's own name only when the new value differs from
 * the stored one, so assigning an equal value produces no notification. The attributes mark every
 * property as editable and saved, and all except BarCornerRadiusUnit as bindable. No setter checks
 * one property against another.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;
using System;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.WebHMI.Controls {
    [TypeName("CjsProgressBar")]
    [Description(typeof(ControlResources), "CjsProgressBarProxy_Description")]
    [DefaultComponentName("ProgressBar")]
    [Category("Controls")]
    [DisplayName("ProgressBar")]
    public class CjsProgressBarProxy : CjsControlBaseProxy {
        /// <summary>
        /// Backing fields are written only through their property setters, which keeps each
        /// assignment paired with its change notification.
        /// </summary>
        private CjsColor _barColor;
        /// <summary>
        /// The radius is kept as free text, separate from its unit in _barCornerRadiusUnit, and
        /// neither value is parsed or validated here.
        /// </summary>
        private string _barCornerRadius;
        private CjsCornerRadiusUnit _barCornerRadiusUnit;
        private int _min;
        private int _max;
        private int _value;

        [EditableAttribute()]
        [Category(typeof(ControlResources), "CjsProgressBarProxy_Props_BarColor_Category")]
        [DisplayName("Bar Color")]
        [SavedAttribute()]
        [Bindable()]
        public CjsColor BarColor {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._barColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // The static object.Equals treats two nulls as equal, so setting null over null
                // raises nothing.
                if (!object.Equals(value, this._barColor)) {
                    this._barColor = value;
                    this.NotifyChange("BarColor");
                }
            }
        }

        [EditableAttribute()]
        [Category(typeof(ControlResources), "CjsProgressBarProxy_Props_BarCornerRadius_Category")]
        [DisplayName("Bar Corner Radius")]
        [SavedAttribute()]
        [Bindable()]
        public string BarCornerRadius {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._barCornerRadius; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // For strings, object.Equals compares content, so assigning a different string
                // instance with the same text, such as "4" over "4", does not notify.
                if (!object.Equals(value, this._barCornerRadius)) {
                    this._barCornerRadius = value;
                    this.NotifyChange("BarCornerRadius");
                }
            }
        }

        /// <summary>
        /// Of the six properties, only this one lacks [Bindable()], so the unit can be edited and
        /// saved but not bound.
        /// </summary>
        [EditableAttribute()]
        [Category(typeof(ControlResources), "CjsProgressBarProxy_Props_BarCornerRadiusUnit_Category")]
        [DisplayName("Bar Corner Radius Unit")]
        [SavedAttribute()]
        public CjsCornerRadiusUnit BarCornerRadiusUnit {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._barCornerRadiusUnit; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (!Object.Equals(value, this._barCornerRadiusUnit)) {
                    this._barCornerRadiusUnit = value;
                    this.NotifyChange("BarCornerRadiusUnit");
                }
            }
        }

        [EditableAttribute()]
        [Category(typeof(ControlResources), "CjsProgressBarProxy_Props_Min_Category")]
        [DisplayName("Min")]
        [SavedAttribute()]
        [Bindable()]
        public int Min {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._min; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // The boxed ints compare by value: setting Min to 0 when _min is already 0 takes
                // the empty branch and sends no notification.
                if (object.Equals((object) value, (object) this._min)) {} else {
                    this._min = value;
                    NotifyChange("Min");
                }
            }
        }

        [SavedAttribute()]
        [Bindable()]
        [EditableAttribute()]
        [Category(typeof(ControlResources), "CjsProgressBarProxy_Props_Max_Category")]
        [DisplayName("Max")]
        public int Max {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._max; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // Nothing keeps Max at or above Min; any int is stored as given.
                if (object.Equals((object) value, (object) this._max)) {} else {
                    this._max = value;
                    this.NotifyChange("Max");
                }
            }
        }
        
        /// <summary>
        /// Value is the only property carrying the Published attribute with TagCreationOption.On.
        /// </summary>
        [EditableAttribute()]
        [Category(typeof(ControlResources), "CjsProgressBarProxy_Props_Value_Category")]
        [DisplayName("Value")]
        [SavedAttribute()]
        [Bindable()]
        [Published(TagCreationOption.On)]
        public int Value {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // Value is not clamped to Min..Max, so with Min 0 and Max 100, setting 150 stores
                // 150 and notifies.
                if (object.Equals((object) value, (object) this._value)) {} else {
                    this._value = value;
                    this.NotifyChange("Value");
                }
            }
        }
    }
}
