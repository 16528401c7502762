/*
 * Exposes seven designer-editable, saved and bindable settings of the multi-status control proxy:
 * ordering, start bit, on and off colors, on and off texts, and count. Every property follows one
 * pattern. The getter returns its backing field. The setter compares the incoming value with the
 * stored one through Object.Equals, and only when they differ does it write the field and call
 * NotifyChange with the property's name. Nothing else here reads or combines these values; each
 * one is stored and announced on its own.
 */
using System;
using System.Composition;

using Cognex.Designer.Core;


namespace Cognex.Designer.WebHMI.Controls
{
    [TypeName("CjsMultiStatus")]
    [DisplayName("MultiStatus")]
    [Category("Controls")]
    [Description(typeof(ControlResources), nameof(ControlResources.CjsMultiStatusProxy_Description))]
    [DefaultComponentName("MultiStatus")]
    public partial class CjsMultiStatusProxy : CjsStatusBaseProxy
    {

        [DisplayName("Reverse Order")]
        [Category(typeof(ControlResources), nameof(ControlResources.CjsMultiStatusProxy_Props_ReverseOrder_Category))]
        [EditableAttribute(EditMode.Designer)] // in Designer
        [Saved()]
        [Bindable()]
        public bool ReverseOrder
        {
            get
            {
                return this.m_ReverseOrder;
            }
            set
            {
                // Object.Equals boxes both bools and compares them, so assigning the current value
                // (true onto true) returns without a notification; only a real change reaches
                // NotifyChange.
                if (!Object.Equals(value, m_ReverseOrder))
                {
                    // The field is written before NotifyChange so that a listener reading
                    // ReverseOrder during the notification already sees the new value.
                    this.m_ReverseOrder = value;
                    // The literal must match the property name exactly; if the property is renamed
                    // and this string is not, the change is announced under a name that no longer
                    // matches any property.
                    this.NotifyChange("ReverseOrder");
                }
            }
        }



        [DisplayName("Start Bit")]
        [Category(typeof(ControlResources), nameof(ControlResources.CjsMultiStatusProxy_Props_StartBit_Category))]
        [EditableAttribute(EditMode.Designer)] // in Designer
        [Saved()]
        [Bindable()]
        public int StartBit
        {
            get
            {
                return this.m_StartBit;
            }
            set
            {
                // Any int is accepted here, including negative values, and unlike Count no editor
                // range is declared for StartBit.
                if (!Object.Equals(value, m_StartBit))
                {
                    this.m_StartBit = value;
                    this.NotifyChange("StartBit");
                }
            }
        }




        [DisplayName("Color: On")]
        [Category(typeof(ControlResources), nameof(ControlResources.CjsMultiStatusProxy_Props_OnColor_Category))]
        [EditableAttribute(EditMode.Designer)] // in Designer
        [Saved()]
        [Bindable()]
        public CjsColor OnColor
        {
            get
            {
                return this.m_OnColor;
            }
            set
            {
                // Equality is decided by CjsColor's own Equals, so assigning a color that compares
                // equal to the stored one raises no change.
                if (!Object.Equals(value, m_OnColor))
                {
                    this.m_OnColor = value;
                    this.NotifyChange("OnColor");
                }
            }
        }


        [DisplayName("Color: Off")]
        [Category(typeof(ControlResources), nameof(ControlResources.CjsMultiStatusProxy_Props_OffColor_Category))]
        [EditableAttribute(EditMode.Designer)] // in Designer
        [Saved()]
        [Bindable()]
        public CjsColor OffColor
        {
            get
            {
                return this.m_OffColor;
            }
            set
            {
                if (!Object.Equals(value, m_OffColor))
                {
                    this.m_OffColor = value;
                    this.NotifyChange("OffColor");
                }

            }
        }



        [DisplayName("Text: On")]
        [Category(typeof(ControlResources), nameof(ControlResources.CjsMultiStatusProxy_Props_OnText_Category))]
        [EditableAttribute(EditMode.Designer)] // in Designer
        [Saved()]
        [Bindable()]
        public string OnText
        {
            get
            {
                return this.m_OnText;
            }
            set
            {
                // For strings Object.Equals compares content and treats two nulls as equal, so
                // "ON" onto "ON" is ignored, but going from null to an empty string counts as a
                // change and notifies.
                if (!Object.Equals(value, m_OnText))
                {
                    this.m_OnText = value;
                    this.NotifyChange("OnText");
                }
            }
        }



        [DisplayName("Text: Off")]
        [Category(typeof(ControlResources), nameof(ControlResources.CjsMultiStatusProxy_Props_OffText_Category))]
        [EditableAttribute(EditMode.Designer)] // in Designer
        [Saved()]
        [Bindable()]
        public string OffText
        {
            get
            {
                return this.m_OffText;
            }
            set
            {
                if (!Object.Equals(value, m_OffText))
                {
                    this.m_OffText = value;
                    this.NotifyChange("OffText");
                }

            }
        }



        /// <summary>
        /// The bounds in the TypeEditor attribute govern only the designer editor; the setter
        /// stores any int it is given, such as 0 or 500, and announces it like any other change.
        /// </summary>
        [DisplayName("Count")]
        [Category(typeof(ControlResources), nameof(ControlResources.CjsMultiStatusProxy_Props_Count_Category))]
        [TypeEditor("int", 1, 128, 1)]
        [EditableAttribute(EditMode.Designer)] // in Designer
        [Saved()]
        [Bindable()]
        public int Count
        {
            get
            {
                return this.m_Count;
            }
            set
            {
                if (!Object.Equals(value, m_Count))
                {
                    this.m_Count = value;
                    this.NotifyChange("Count");
                }
            }
        }


    }
}
