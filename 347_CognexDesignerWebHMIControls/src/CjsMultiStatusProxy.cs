/*
 * Holds the settings of a multi-status control: indicator count, start bit, display order, and the
 * colors and texts for the on and off states. Each of the seven saved, bindable properties uses
 * the same setter pattern. It compares the new value with the backing field and returns early if
 * they are equal; otherwise it stores the value and calls NotifyChange with the property name. No
 * setter validates or clamps its input, and no property reads another, so they may be assigned in
 * any order.
 */
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls
{
    [TypeName("CjsMultiStatus")]
    [Category("Status")]
    [Description(typeof(ControlResources), "CjsMultiStatusProxy_Description")]
    [DisplayName("Multi Status")]
    [DefaultComponentName("MultiStatus")]
    public class CjsMultiStatusProxy : CjsStatusBaseProxy
    {
        /// <summary>
        /// Backing fields for the properties below. Until set or loaded they hold type defaults:
        /// false, 0, null for the strings, and default(CjsColor) for the colors.
        /// </summary>
        private bool reverseOrder;
        private int startBit;
        private CjsColor onColor;
        private CjsColor offColor;
        private string onText;
        private string offText;
        private int count;

        // Properties

        [Saved]
        [Bindable]
        [Editable(EditorVisibility.Visible)]
        [Category(typeof(ControlResources), "CjsMultiStatusProxy_Props_ReverseOrder_Category")]
        [DisplayName("Reverse Order")]
        public bool ReverseOrder
        {
            get
            {
                return reverseOrder;
            }
            set
            {
                // Both bools are boxed and compared by value, so writing the current value again
                // raises no notification.
                if (object.Equals(value, reverseOrder))
                    return;
                reverseOrder = value;
                NotifyChange(nameof(ReverseOrder));
            }
        }

        // Properties

        [DisplayName("Start Bit")]
        [Category(typeof(ControlResources), "CjsMultiStatusProxy_Props_StartBit_Category")]
        [Saved]
        [Bindable]
        [Editable(EditorVisibility.Visible)]
        public int StartBit
        {
            get
            {
                return startBit;
            }
            set
            {
                // Any int is stored, including a negative one. No relation to Count is checked, so
                // a StartBit of 10 with a Count of 4 is kept exactly as given.
                if (object.Equals(value, startBit))
                    return;
                startBit = value;
                NotifyChange(nameof(StartBit));
            }
        }

        // Properties

        [Bindable]
        [Editable(EditorVisibility.Visible)]
        [DisplayName("Color: On")]
        [Category(typeof(ControlResources), "CjsMultiStatusProxy_Props_OnColor_Category")]
        [Saved]
        public CjsColor OnColor
        {
            get
            {
                return onColor;
            }
            set
            {
                // Whatever Equals CjsColor defines decides whether a reassigned color counts as a
                // change and triggers NotifyChange.
                if (object.Equals(value, onColor))
                    return;
                onColor = value;
                NotifyChange(nameof(OnColor));
            }
        }

        // Properties

        [Saved]
        [Bindable]
        [DisplayName("Color: Off")]
        [Category(typeof(ControlResources), "CjsMultiStatusProxy_Props_OffColor_Category")]
        [Editable(EditorVisibility.Visible)]
        public CjsColor OffColor
        {
            get
            {
                return offColor;
            }
            set
            {
                if (object.Equals(value, offColor))
                    return;
                offColor = value;
                NotifyChange(nameof(OffColor));
            }
        }

        // Properties

        [Bindable]
        [Saved]
        [DisplayName("Text: On")]
        [Category(typeof(ControlResources), "CjsMultiStatusProxy_Props_OnText_Category")]
        [Editable(EditorVisibility.Visible)]
        public string OnText
        {
            get
            {
                return onText;
            }
            set
            {
                // Strings compare by content, so assigning a different instance with the same
                // characters does not notify. Switching between null and an empty string does
                // notify.
                if (object.Equals(value, onText))
                    return;
                onText = value;
                NotifyChange(nameof(OnText));
            }
        }

        // Properties

        [Editable(EditorVisibility.Visible)]
        [Bindable]
        [DisplayName("Text: Off")]
        [Category(typeof(ControlResources), "CjsMultiStatusProxy_Props_OffText_Category")]
        [Saved]
        public string OffText
        {
            get
            {
                return offText;
            }
            set
            {
                if (object.Equals(value, offText))
                    return;
                offText = value;
                NotifyChange(nameof(OffText));
            }
        }

        // Properties

        [Bindable]
        [Editable(EditorVisibility.Visible)]
        [TypeEditor("int", new object[] { 1, 128, 1 })]
        [Category(typeof(ControlResources), "CjsMultiStatusProxy_Props_Count_Category")]
        [DisplayName("Count")]
        [Saved]
        public int Count
        {
            get
            {
                return count;
            }
            set
            {
                // The editor arguments 1, 128, 1 act only in the property editor. This setter
                // accepts any int, so code or a binding can store 0 or 500 unchanged.
                if (object.Equals(value, count))
                    return;
                count = value;
                NotifyChange(nameof(Count));
            }
        }
    }
}
