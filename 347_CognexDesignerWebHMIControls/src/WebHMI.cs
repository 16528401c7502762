/*
 * Defines two design-time proxy components, a progress bar and a radio button, whose properties
 * hold the values a designer edits and saves. Every property follows one pattern. The getter
 * returns a private backing field. The setter compares the incoming value with the stored one
 * through Object.Equals and returns early when they match; otherwise it stores the value and calls
 * the inherited NotifyChange with the property's name. A notification therefore fires only on a
 * real change, and each name string must match its property name exactly. The attributes carry
 * naming, grouping and persistence metadata; the setters never read them.
 */
using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.WebHMI.Controls
{
    [Description(typeof(ControlResources), "CjsProgressBarProxy_Description")]
    [DefaultComponentName("ProgressBar")]
    [TypeName("CjsProgressBar")]
    [DisplayName("Progress Bar")]
    [Category("Status")]
    public class CjsProgressBarProxy : CjsControlBaseProxy
    {
        /// <summary>
        /// Backing fields start at their type defaults because the constructor assigns nothing. The
        /// three ints are 0 and the string is null, so a fresh bar has Min, Max and Value all equal
        /// to 0.
        /// </summary>
        private CjsColor m_barColor;
        private String m_barCornerRadius;
        private CjsCornerRadiusUnit m_barCornerRadiusUnit;
        private int m_min;
        private int m_max;
        private int m_value;

        [Category(typeof(ControlResources), "CjsProgressBarProxy_Props_BarColor_Category")]
        [Editable(0)]
        [DisplayName("Bar Color")]
        [Saved]
        [Bindable]
        public CjsColor BarColor
        {
            get => this.m_barColor;
            set 
            {
                // Object.Equals returns true at once when both arguments are the same reference or
                // both are null, and otherwise defers to the value's own Equals. Assigning an
                // equal color therefore raises no notification.
                if (Object.Equals(value, this.m_barColor))
                    return;
                this.m_barColor = value;
                this.NotifyChange("BarColor");
            }
        }
    
        [Category(typeof(ControlResources), "CjsProgressBarProxy_Props_BarCornerRadius_Category")]
        [Editable(0)]
        [DisplayName("Bar Corner Radius")]
        [Saved]
        [Bindable]
        public String BarCornerRadius
        {
            get => this.m_barCornerRadius;
            set 
            {
                // For strings Object.Equals compares characters ordinally and case-sensitively.
                // Assigning a different string instance with the same text is a no-op, but
                // changing "a" to "A" stores and notifies. Null and the empty string count as
                // different values.
                if (Object.Equals(value, this.m_barCornerRadius))
                    return;
                this.m_barCornerRadius = value;
                this.NotifyChange("BarCornerRadius");
            }
        }
    
        /// <summary>
        /// Unlike the other properties of this class, the unit has no Bindable attribute, though
        /// its setter notifies in the same way.
        /// </summary>
        [Category(typeof(ControlResources), "CjsProgressBarProxy_Props_BarCornerRadiusUnit_Category")]
        [Editable(0)]
        [DisplayName("Bar Corner Radius Unit")]
        [Saved]
        public CjsCornerRadiusUnit BarCornerRadiusUnit
        {
            get => this.m_barCornerRadiusUnit;
            set 
            {
                if (Object.Equals(value, this.m_barCornerRadiusUnit))
                    return;
                this.m_barCornerRadiusUnit = value;
                this.NotifyChange("BarCornerRadiusUnit");
            }
        }
    
        [Category(typeof(ControlResources), "CjsProgressBarProxy_Props_Min_Category")]
        [Editable(0)]
        [DisplayName("Min")]
        [Saved]
        [Bindable]
        public int Min
        {
            get => this.m_min;
            set 
            {
                // Any int is accepted here and in Max and Value. Nothing in this class keeps Min
                // at or below Max or Value between them, so Min 10 with Max 5 is stored as given,
                // with one notification per assignment.
                if (Object.Equals(value, this.m_min))
                    return;
                this.m_min = value;
                this.NotifyChange("Min");
            }
        }
    
        [Category(typeof(ControlResources), "CjsProgressBarProxy_Props_Max_Category")]
        [Editable(0)]
        [DisplayName("Max")]
        [Saved]
        [Bindable]
        public int Max
        {
            get => this.m_max;
            set 
            {
                if (Object.Equals(value, this.m_max))
                    return;
                this.m_max = value;
                this.NotifyChange("Max");
            }
        }
    
        /// <summary>
        /// Value is the only property of the progress bar marked Published.
        /// </summary>
        [Category(typeof(ControlResources), "CjsProgressBarProxy_Props_Value_Category")]
        [Editable(0)]
        [Published]
        [DisplayName("Value")]
        [Saved]
        [Bindable]
        public int Value
        {
            get => this.m_value;
            set 
            {
                // The int arguments are boxed and compared by value. On a fresh bar, setting 0
                // returns early without notifying, while setting 1 stores it and notifies "Value".
                if (Object.Equals(value, this.m_value))
                    return;
                this.m_value = value;
                this.NotifyChange("Value");
            }
        }

        /// <summary>
        /// Only chains to the base constructor, so all initial state comes from the field defaults.
        /// </summary>
        public CjsProgressBarProxy() : base()
        {
        }
    }
        
    /// <summary>
    /// The AutoTagBindTarget attribute refers to the Checked property by name and to Boolean as its
    /// type. It has to be kept in step with that property if Checked is renamed or retyped.
    /// </summary>
    [Category("User Inputs")]
    [DefaultComponentName("RadioButton")]
    [DisplayName("Radio Button")]
    [TypeName("CjsRadioButton")]
    [AutoTagBindTarget("Radio Button",true,"Checked", typeof(System.Boolean))]
    [Description(typeof(ControlResources), "CjsRadioButtonProxy_Description")]
    public class CjsRadioButtonProxy : CjsControlWithFontProxy
    {
        /// <summary>
        /// The constructor leaves every field at its default. Checked and TextToRight start false,
        /// the int sizes and padding start at 0, and Text and GroupName start null.
        /// </summary>
        private Boolean m_checked;
        private CjsColor m_markColor;
        private CjsColor m_circleBorderColor;
        private CjsColor m_circleBackgroundColor;
        private Boolean m_textToRight;
        private CjsBorderStyle m_borderStyle;
        private int m_borderSize;
        private string m_text;
        private int m_fontSize;
        private CjsTextAlignment m_textAlignment;
        private int m_textPadding;
        private String m_groupName;

        /// <summary>
        /// Checked is the only property of this class marked Published.
        /// </summary>
        [Category(typeof(ControlResources), "CjsRadioButtonProxy_Props_Checked_Category")]
        [Editable(0)]
        [Published]
        [DisplayName("Checked")]
        [Saved]
        [Bindable]
        public Boolean Checked
        {
            get => this.m_checked;
            set 
            {
                // The setter changes only this instance. Nothing in this class clears other radio
                // buttons that share the same GroupName. Setting true twice in a row raises one
                // notification, not two.
                if (Object.Equals(value, this.m_checked))
                    return;
                this.m_checked = value;
                this.NotifyChange("Checked");
            }
        }
    
        [Category(typeof(ControlResources), "CjsRadioButtonProxy_Props_MarkColor_Category")]
        [Editable(0)]
        [DisplayName("Mark Color")]
        [Saved]
        [Bindable]
        public CjsColor MarkColor
        {
            get => this.m_markColor;
            set 
            {
                if (Object.Equals(value, this.m_markColor))
                    return;
                this.m_markColor = value;
                // Some setters call NotifyChange without the this qualifier. It is the same
                // inherited method either way.
                NotifyChange("MarkColor");
            }
        }
    
        [Category(typeof(ControlResources), "CjsRadioButtonProxy_Props_CircleBorderColor_Category")]
        [Editable(0)]
        [DisplayName("Circle Border Color")]
        [Saved]
        [Bindable]
        public CjsColor CircleBorderColor
        {
            get => this.m_circleBorderColor;
            set 
            {
                if (Object.Equals(value, this.m_circleBorderColor))
                    return;
                this.m_circleBorderColor = value;
                this.NotifyChange("CircleBorderColor");
            }
        }
    
        [Category(typeof(ControlResources), "CjsRadioButtonProxy_Props_CircleBackgroundColor_Category")]
        [Editable(0)]
        [DisplayName("Circle Background Color")]
        [Saved]
        [Bindable]
        public CjsColor CircleBackgroundColor
        {
            get => this.m_circleBackgroundColor;
            set 
            {
                if (Object.Equals(value, this.m_circleBackgroundColor))
                    return;
                this.m_circleBackgroundColor = value;
                NotifyChange("CircleBackgroundColor");
            }
        }
    
        [Category(typeof(ControlResources), "CjsRadioButtonProxy_Props_TextToRight_Category")]
        [Editable(0)]
        [DisplayName("Text To Right")]
        [Saved]
        [Bindable]
        public Boolean TextToRight
        {
            get => this.m_textToRight;
            set 
            {
                if (Object.Equals(value, this.m_textToRight))
                    return;
                this.m_textToRight = value;
                NotifyChange("TextToRight");
            }
        }
    
        [Category(typeof(ControlResources), "CjsRadioButtonProxy_Props_BorderStyle_Category")]
        [Editable(0)]
        [DisplayName("Border Style")]
        [Saved]
        [Bindable]
        public CjsBorderStyle BorderStyle
        {
            get => this.m_borderStyle;
            set 
            {
                if (Object.Equals(value, this.m_borderStyle))
                    return;
                this.m_borderStyle = value;
                NotifyChange("BorderStyle");
            }
        }
    
        [Category(typeof(ControlResources), "CjsRadioButtonProxy_Props_BorderSize_Category")]
        [Editable(0)]
        [DisplayName("Border Size")]
        [Saved]
        [Bindable]
        public int BorderSize
        {
            get => this.m_borderSize;
            set 
            {
                // Any int is stored, including 0 or negative sizes. No range check is made before
                // notifying.
                if (Object.Equals(value, this.m_borderSize))
                    return;
                this.m_borderSize = value;
                NotifyChange("BorderSize");
            }
        }
    
        [Category(typeof(ControlResources), "CjsRadioButtonProxy_Props_Text_Category")]
        [Editable(0)]
        [DisplayName("Text")]
        [Saved]
        [Bindable]
        public string Text
        {
            get => this.m_text;
            set 
            {
                // Text follows the string rule used for BarCornerRadius. Null and "" are distinct,
                // so replacing null with "" raises a "Text" notification.
                if (Object.Equals(value, this.m_text))
                    return;
                this.m_text = value;
                NotifyChange("Text");
            }
        }
        
        [Category(typeof(ControlResources), "CjsRadioButtonProxy_Props_FontSize_Category")]
        [Editable(0)]
        [DisplayName("Font Size")]
        [Saved]
        [Bindable]
        public int FontSize
        {
            get => this.m_fontSize;
            set 
            {
                // FontSize is declared on this class with its own field. Like the other ints, it
                // accepts any value without a range check.
                if (Object.Equals(value, this.m_fontSize))
                    return;
                this.m_fontSize = value;
                NotifyChange("FontSize");
            }
        }
    
        [Category(typeof(ControlResources), "CjsRadioButtonProxy_Props_TextAlignment_Category")]
        [Editable(0)]
        [DisplayName("Text Alignment")]
        [Saved]
        [Bindable]
        public CjsTextAlignment TextAlignment
        {
            get => this.m_textAlignment;
            set 
            {
                if (Object.Equals(value, this.m_textAlignment))
                    return;
                this.m_textAlignment = value;
                NotifyChange("TextAlignment");
            }
        }
    
        [Category(typeof(ControlResources), "CjsRadioButtonProxy_Props_TextPadding_Category")]
        [Editable(0)]
        [DisplayName("Text Padding")]
        [Saved]
        [Bindable]
        public int TextPadding
        {
            get => this.m_textPadding;
            set 
            {
                if (Object.Equals(value, this.m_textPadding))
                    return;
                this.m_textPadding = value;
                NotifyChange("TextPadding");
            }
        }
    
        [Category(typeof(ControlResources), "CjsRadioButtonProxy_Props_GroupName_Category")]
        [Editable(0)]
        [DisplayName("Group Name")]
        [Saved]
        [Bindable]
        public String GroupName
        {
            get => this.m_groupName;
            set 
            {
                // Group names are compared by content and case-sensitively. Moving from "Group1"
                // to "group1" is treated as a change and notifies "GroupName".
                if (Object.Equals(value, this.m_groupName))
                    return;
                this.m_groupName = value;
                NotifyChange("GroupName");
            }
        }

        /// <summary>
        /// Like the progress bar, this only chains to the base constructor and relies on the field
        /// defaults.
        /// </summary>
        public CjsRadioButtonProxy() : base()
        {
        }
    }
}
