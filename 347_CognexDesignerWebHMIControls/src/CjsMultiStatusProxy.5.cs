/*
 * Exposes the design-time settings of a multi-status display control as properties: a
 * reverse-order flag, a start bit, on and off colors, on and off texts, and a count. Each property
 * keeps its own private backing field. Its setter writes the field and calls NotifyChange with the
 * property's name only when the new value differs, so assigning an unchanged value raises nothing.
 * Every property carries Editable(true), Saved and Bindable, and the class-level attributes supply
 * its display name, category, type name and default component name.
 */
#pragma warning disable 108

namespace Cognex.Designer.WebHMI.Controls
{
    using Cognex.Designer.Core;

    [DisplayName("Multi Status")]
    [Category("Status")]
    [TypeName("CjsMultiStatus")]
    [DefaultComponentName("MultiStatus")]
    [Description(typeof(ControlResources), "CjsMultiStatusProxy_Description")]
    public class CjsMultiStatusProxy : CjsStatusBaseProxy
    {
        /// <summary>
        /// Backing fields for the properties below, written in this class only by the matching
        /// setters; each keeps its type's default until a setter assigns it.
        /// </summary>
        private bool reverseOrder;
        private int startBit;
        private CjsColor onColor;
        private CjsColor offColor;
        private string onText;
        private string offText;
        private int count;

        [Editable(true)]
        [Saved]
        [Bindable]
        [DisplayName("Reverse Order")]
        [Category(typeof(ControlResources), "CjsMultiStatusProxy_Props_ReverseOrder_Category")]
        public bool ReverseOrder
        {
            get => reverseOrder;
            set
            {
                // Comparing before assigning keeps NotifyChange from firing for a repeated value;
                // the name passed is the property's own name, so renaming a property means
                // updating this literal too.
                if (value != reverseOrder)
                {
                    reverseOrder = value;
                    NotifyChange("ReverseOrder");
                }
            }
        }

        [Editable(true)]
        [Saved]
        [Bindable]
        [DisplayName("Start Bit")]
        [Category(typeof(ControlResources), "CjsMultiStatusProxy_Props_StartBit_Category")]
        public int StartBit
        {
            get => startBit;
            set
            {
                // int.Equals compares by value, so setting StartBit from 3 to 3 stores nothing and
                // sends no notification.
                if (!value.Equals(startBit))
                {
                    startBit = value;
                    NotifyChange("StartBit");
                }
            }
        }

        [Editable(true)]
        [Saved]
        [Bindable]
        [DisplayName("Color: On")]
        [Category(typeof(ControlResources), "CjsMultiStatusProxy_Props_OnColor_Category")]
        public CjsColor OnColor
        {
            get => onColor;
            set
            {
                // The static Equals accepts null on either side: it returns true when both are
                // null and false when only one is, and otherwise defers to the value's own Equals.
                if (!Equals(value, onColor))
                {
                    onColor = value;
                    NotifyChange("OnColor");
                }
            }
        }

        [Editable(true)]
        [Saved]
        [Bindable]
        [DisplayName("Color: Off")]
        [Category(typeof(ControlResources), "CjsMultiStatusProxy_Props_OffColor_Category")]
        public CjsColor OffColor
        {
            get => offColor;
            set
            {
                if (!Equals(value, offColor))
                {
                    offColor = value;
                    NotifyChange("OffColor");
                }
            }
        }

        [Editable(true)]
        [Saved]
        [Bindable]
        [DisplayName("Text: On")]
        [Category(typeof(ControlResources), "CjsMultiStatusProxy_Props_OnText_Category")]
        public string OnText
        {
            get => onText;
            set
            {
                // Strings compare by content here, so assigning a different string instance with
                // the same characters does not notify.
                if (!Equals(value, onText))
                {
                    onText = value;
                    NotifyChange("OnText");
                }
            }
        }

        [Editable(true)]
        [Saved]
        [Bindable]
        [DisplayName("Text: Off")]
        [Category(typeof(ControlResources), "CjsMultiStatusProxy_Props_OffText_Category")]
        public string OffText
        {
            get => offText;
            set
            {
                if (!Equals(value, offText))
                {
                    offText = value;
                    NotifyChange("OffText");
                }
            }
        }

        [Editable(true)]
        [Saved]
        [Bindable]
        [DisplayName("Count")]
        [TypeEditor("int", 1, 128, 1)]
        [Category(typeof(ControlResources), "CjsMultiStatusProxy_Props_Count_Category")]
        public int Count
        {
            get => count;
            set
            {
                // The setter accepts any int without clamping; the only limits on Count come from
                // the arguments given to the TypeEditor attribute.
                if (!Equals(value, count))
                {
                    count = value;
                    NotifyChange("Count");
                }
            }
        }
    }
}
