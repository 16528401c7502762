/*
 * Holds the designer-side settings of a numeric entry control as appearance, text and value
 * properties, each backed by a private field. Every setter stores the new value and calls
 * NotifyChange with the property name only when object.Equals says it differs from the stored one.
 * Only Value carries a Published attribute with TagCreationOption.PublishTag in addition to the
 * Saved, Editable and Bindable attributes the others share. Min, Max, Step, MaxDecimals and Value
 * are stored independently, so no setter clamps Value into Min..Max or rounds it to MaxDecimals,
 * and they may be assigned in any order.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;
using Cognex.ServiceLocator;
using Cognex.Diagnostics;

namespace Cognex.Designer.WebHMI.Controls
{
    [DefaultComponentName("NumericEntry")]
    [DisplayName("Numeric Entry")]
    [Description(typeof(ControlResources), "CjsNumericEntryProxy_Description")]
    [TypeName("CjsNumericEntry")]
    [CategoryAttribute("Controls")]
    public class CjsNumericEntryProxy : CjsControlWithFontProxy
    {
        private CjsColor _BackgroundColor;
        private CjsBorderStyle _BorderStyle;
        private int _BorderSize;
        private int _FontSize;
        private CjsTextAlignment _TextAlignment;
        private double _Step;
        private int _MaxDecimals;
        private double _Min;
        private double _Max;
        private double _Value;

        [Editable(true)][Bindable(true)][Saved][Category("Appearance")][DisplayName("Background Color")]
        public CjsColor BackgroundColor { 
            get => _BackgroundColor;
            set
            {
                if (Equals(value, _BackgroundColor))
                    return;
                _BackgroundColor = value;
                NotifyChange(nameof(BackgroundColor));
            }				
        }

        [Editable(true)][Bindable(true)][Saved][Category("Appearance")][DisplayName("Border Style")]
        public CjsBorderStyle BorderStyle { 
            get => _BorderStyle;
            set
            {
                // Boxed enums compare by type and underlying value, so assigning the same
                // CjsBorderStyle member twice produces at most one notification.
                if (Equals(value, _BorderStyle))
                    return;
                _BorderStyle = value;
                NotifyChange(nameof(BorderStyle));
            }				
        }

        [Editable(true)][Bindable(true)][Saved][Category("Appearance")][DisplayName("Border Size")]
        public int BorderSize { 
            get => _BorderSize;
            set
            {
                if (Equals(value, _BorderSize))
                    return;
                _BorderSize = value;
                NotifyChange(nameof(BorderSize));
            }				
        }

        [Editable(true)][Bindable(true)][Saved][Category("Text")][DisplayName("Font Size")]
        public int FontSize { 
            get => _FontSize;
            set
            {
                if (Equals(value, _FontSize))
                    return;
                _FontSize = value;
                NotifyChange(nameof(FontSize));
            }				
        }

        [Editable(true)][Bindable(true)][Saved][Category("Text")][DisplayName("Text Alignment")]
        public CjsTextAlignment TextAlignment { 
            get => _TextAlignment;
            set
            {
                if (Equals(value, _TextAlignment))
                    return;
                _TextAlignment = value;
                NotifyChange(nameof(TextAlignment));
            }				
        }

        [Editable(true)][Bindable(true)][Saved][Category("Frequently Used")][DisplayName("Step")]
        public double Step { 
            get => _Step;
            set
            {
                // Boxed doubles compare with double.Equals, which treats 0.0 and -0.0 as equal and
                // NaN as equal to NaN, so switching Step from 0.0 to -0.0 or reassigning NaN makes
                // no NotifyChange call.
                if (Equals(value, _Step))
                    return;
                _Step = value;
                NotifyChange(nameof(Step));
            }				
        }

        [Editable(true)][Bindable(true)][Saved][Category("Value")][DisplayName("Max Decimals")]
        public int MaxDecimals { 
            get => _MaxDecimals;
            set
            {
                // MaxDecimals accepts any int, including negatives, and nothing in this class
                // applies it to Value.
                if (Equals(value, _MaxDecimals))
                    return;
                _MaxDecimals = value;
                NotifyChange(nameof(MaxDecimals));
            }				
        }

        [Editable(true)][Bindable(true)][Saved][Category("Frequently Used")][DisplayName("Min")]
        public double Min { 
            get => _Min;
            set
            {
                // Min is not compared with Max: setting Min to 10 while Max is 5 stores both
                // unchanged.
                if (Equals(value, _Min))
                    return;
                _Min = value;
                NotifyChange(nameof(Min));
            }				
        }

        [Editable(true)][Bindable(true)][Saved][Category("Frequently Used")][DisplayName("Max")]
        public double Max { 
            get => _Max;
            set
            {
                if (Equals(value, _Max))
                    return;
                _Max = value;
                NotifyChange(nameof(Max));
            }				
        }

        [Published(TagCreationOption.PublishTag, new string[] { })][Saved][Editable(true)][Bindable(true)][Category("Frequently Used")][DisplayName("Value")]
        public double Value { 
            get => _Value;
            set
            {
                // Equality is exact, so assigning 0.1 + 0.2 after 0.3 counts as a change, because
                // the sum is 0.30000000000000004, and NotifyChange is called.
                if (Equals(value, _Value))
                    return;
                _Value = value;
                NotifyChange(nameof(Value));
            }				
        }
	}
}
