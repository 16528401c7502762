/*
 * Holds the properties of a numeric entry control. The appearance settings are background color,
 * border style and size, font size, and text alignment, and the numeric settings are step, maximum
 * decimals, minimum, maximum and the value itself. Each setter compares the incoming value with
 * its backing field through the static Equals and, only on a difference, stores it and calls
 * NotifyChange with the property's name. Every property here carries Editable(false) along with
 * Saved and Bindable. The class-level AutoTagBindTarget attribute and the Published attribute both
 * point at Value, which the binding attribute lists with the types double and int.
 */
#pragma warning disable 108

namespace Cognex.Designer.WebHMI.Controls
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;

    [TypeName("CjsNumericEntry")]
    [Category("User Inputs")]
    [DisplayName("Numeric Entry")]
    [DefaultComponentName("NumericEntry")]
    [AutoTagBindTarget("Numeric Entry", true, "Value", typeof(double), typeof(int))]
    [Description(typeof(ControlResources), "CjsNumericEntryProxy_Description")]
    public class CjsNumericEntryProxy : CjsControlWithFontProxy
    {
        /// <summary>
        /// Private backing fields, one per property below; in this class only the setters write
        /// them, and no setter checks one field against another.
        /// </summary>
        private CjsColor backgroundColor;
        private CjsBorderStyle borderStyle;
        private int borderSize;
        private int fontSize;
        private CjsTextAlignment textAlignment;
        private double step;
        private int maxDecimals;
        private double min;
        private double max;
        private double value;

        /// <summary>
        /// This overrides a base-class property but stores into this class's own field, so reads
        /// and writes made through the base type land here.
        /// </summary>
        [Editable(false)]
        [Saved]
        [Bindable]
        [DisplayName("Background Color")]
        [Category(typeof(ControlResources), "CjsNumericEntryProxy_Props_BackgroundColor_Category")]
        public override CjsColor BackgroundColor
        {
            get => backgroundColor;
            set
            {
                if (!Equals(value, backgroundColor))
                {
                    backgroundColor = value;
                    NotifyChange("BackgroundColor");
                }
            }
        }

        [Editable(false)]
        [Saved]
        [Bindable]
        [DisplayName("Border Style")]
        [Category(typeof(ControlResources), "CjsNumericEntryProxy_Props_BorderStyle_Category")]
        public CjsBorderStyle BorderStyle
        {
            get => borderStyle;
            set
            {
                if (!Equals(value, borderStyle))
                {
                    borderStyle = value;
                    NotifyChange("BorderStyle");
                }
            }
        }

        [Editable(false)]
        [Saved]
        [Bindable]
        [DisplayName("Border Size")]
        [Category(typeof(ControlResources), "CjsNumericEntryProxy_Props_BorderSize_Category")]
        public int BorderSize
        {
            get => borderSize;
            set
            {
                // Boxed ints compare by value through the static Equals, so reassigning the same
                // border size, such as 2 after 2, sends no change.
                if (!Equals(value, borderSize))
                {
                    borderSize = value;
                    NotifyChange("BorderSize");
                }
            }
        }

        [Editable(false)]
        [Saved]
        [Bindable]
        [DisplayName("Font Size")]
        [Category(typeof(ControlResources), "CjsNumericEntryProxy_Props_FontSize_Category")]
        public int FontSize
        {
            get => fontSize;
            set
            {
                if (!Equals(value, fontSize))
                {
                    fontSize = value;
                    NotifyChange("FontSize");
                }

            }
        }

        [Editable(false)]
        [Saved]
        [Bindable]
        [DisplayName("Text Alignment")]
        [Category(typeof(ControlResources), "CjsNumericEntryProxy_Props_TextAlignment_Category")]
        public CjsTextAlignment TextAlignment
        {
            get => textAlignment;
            set
            {
                if (!Equals(value, textAlignment))
                {
                    textAlignment = value;
                    NotifyChange("TextAlignment");
                }
            }
        }

        [Editable(false)]
        [Saved]
        [Bindable]
        [DisplayName("Step")]
        [Category(typeof(ControlResources), "CjsNumericEntryProxy_Props_Step_Category")]
        public double Step
        {
            get => step;
            set
            {
                // For doubles the static Equals defers to Double.Equals, which counts NaN as equal
                // to NaN and 0.0 as equal to -0.0. Setting Step to NaN twice, or from 0.0 to -0.0,
                // therefore leaves the field unchanged and notifies nothing.
                if (!Equals(value, step))
                {
                    step = value;
                    NotifyChange("Step");
                }
            }
        }

        [Editable(false)]
        [Saved]
        [Bindable]
        [DisplayName("Max Decimals")]
        [Category(typeof(ControlResources), "CjsNumericEntryProxy_Props_MaxDecimals_Category")]
        public int MaxDecimals
        {
            get => maxDecimals;
            set
            {
                if (!Equals(value, maxDecimals))
                {
                    maxDecimals = value;
                    NotifyChange("MaxDecimals");
                }
            }
        }

        [Editable(false)]
        [Saved]
        [Bindable]
        [DisplayName("Min")]
        [Category(typeof(ControlResources), "CjsNumericEntryProxy_Props_Min_Category")]
        public double Min
        {
            get => min;
            set
            {
                // Min and Max are stored independently: neither setter compares them with each
                // other or with Value, so Min can be set above Max and Value outside both.
                if (!Equals(value, min))
                {
                    min = value;
                    NotifyChange("Min");
                }
            }
        }

        [Editable(false)]
        [Saved]
        [Bindable]
        [DisplayName("Max")]
        [Category(typeof(ControlResources), "CjsNumericEntryProxy_Props_Max_Category")]
        public double Max
        {
            get => max;
            set
            {
                if (!Equals(value, max))
                {
                    max = value;
                    NotifyChange("Max");
                }
            }
        }

        /// <summary>
        /// The Published attribute and the class's AutoTagBindTarget both name this property, so
        /// renaming Value means changing the string in AutoTagBindTarget and the NotifyChange
        /// literal as well.
        /// </summary>
        [Editable(false)]
        [Saved]
        [Bindable]
        [DisplayName("Value")]
        [Published(Cognex.Designer.Core.Tags.TagCreationOption.OptionalCreate)]
        [Category(typeof(ControlResources), "CjsNumericEntryProxy_Props_Value_Category")]
        public double Value
        {
            // A getter has no implicit value parameter, so this name resolves to the field.
            get => value;
            set
            {
                // Inside the setter the implicit value parameter hides the field, so this.value is
                // the stored number and value is the incoming one. Without this., the code would
                // compare and assign the parameter to itself and never notify.
                if (!Equals(value, this.value))
                {
                    this.value = value;
                    NotifyChange("Value");
                }
            }
        }

    }
}
