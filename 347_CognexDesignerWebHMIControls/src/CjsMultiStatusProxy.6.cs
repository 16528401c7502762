/*
 * Holds the designer-side settings of a multi-status control as seven properties, each kept in its
 * own private field. Every setter follows one pattern: it compares the incoming value with the
 * stored one through object.Equals, returns early if they match, and otherwise stores the value
 * and calls NotifyChange with the property name. No property reads another, so they may be set in
 * any order, and no setter checks a range.
 */
using Cognex.Designer.Core;
using Cognex.ServiceLocator;
using Cognex.Diagnostics;

namespace Cognex.Designer.WebHMI.Controls
{
    [DefaultComponentName("MultiStatus")]
    [Description(typeof(ControlResources), "CjsMultiStatusProxy_Description")]
    [TypeName("CjsMultiStatus")]
    [CategoryAttribute("Controls")]
    [DisplayName("MultiStatus")]
    public class CjsMultiStatusProxy : CjsStatusBaseProxy
    {
        private bool _ReverseOrder;
        private int _StartBit;
        private CjsColor _OnColor;
        private CjsColor _OffColor;
        private string _OnText;
        private string _OffText;
        private int _Count;

        [Editable(true)][Bindable(true)][Saved][Category("Frequently Used")][DisplayName("Reverse Order")]
        public bool ReverseOrder { 
            get => _ReverseOrder;
            set
            {
                // object.Equals compares the boxed bools, so setting true twice in a row calls
                // NotifyChange only on the first assignment.
                if (Equals(value, _ReverseOrder))
                    return;
                _ReverseOrder = value;
                NotifyChange(nameof(ReverseOrder));
            }				
        }

        [Editable(true)][Bindable(true)][Saved][Category("Frequently Used")][DisplayName("Start Bit")]
        public int StartBit { 
            get => _StartBit;
            set
            {
                // StartBit is stored exactly as given, including negative values, and is not
                // compared with Count here.
                if (Equals(value, _StartBit))
                    return;
                _StartBit = value;
                NotifyChange(nameof(StartBit));
            }				
        }

        [Editable(true)][Bindable(true)][Saved][Category("Frequently Used")][DisplayName("Color: On")]
        public CjsColor OnColor { 
            get => _OnColor;
            set
            {
                if (Equals(value, _OnColor))
                    return;
                _OnColor = value;
                NotifyChange(nameof(OnColor));
            }				
        }

        [Editable(true)][Bindable(true)][Saved][Category("Frequently Used")][DisplayName("Color: Off")]
        public CjsColor OffColor { 
            get => _OffColor;
            set
            {
                if (Equals(value, _OffColor))
                    return;
                _OffColor = value;
                NotifyChange(nameof(OffColor));
            }				
        }

        [Editable(true)][Bindable(true)][Saved][Category("Frequently Used")][DisplayName("Text: On")]
        public string OnText { 
            get => _OnText;
            set
            {
                // For strings object.Equals compares contents and treats two nulls as equal, so
                // assigning null to a null OnText, or an equal string built separately, makes no
                // NotifyChange call.
                if (Equals(value, _OnText))
                    return;
                _OnText = value;
                NotifyChange(nameof(OnText));
            }				
        }

        [Editable(true)][Bindable(true)][Saved][Category("Frequently Used")][DisplayName("Text: Off")]
        public string OffText { 
            get => _OffText;
            set
            {
                if (Equals(value, _OffText))
                    return;
                _OffText = value;
                NotifyChange(nameof(OffText));
            }				
        }

        /// <summary>
        /// The TypeEditor arguments 1, 128, 1 reach only the editor; the setter below stores any
        /// int, including zero or negative values.
        /// </summary>
        [Editable(true)][Bindable(true)][Saved][TypeEditor("int", new object[] { 1, 128, 1 })][Category("Frequently Used")][DisplayName("Count")]
        public int Count { 
            get => _Count;
            set
            {
                if (Equals(value, _Count))
                    return;
                _Count = value;
                NotifyChange(nameof(Count));
            }				
        }
	}
}
