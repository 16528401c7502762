/*
 * Describes the designer-side radio button control as a set of saved, bindable, editable settings.
 * Each property keeps its value in a private field with an initial default. On assignment it
 * compares the new value with the stored one, stores it, and calls NotifyChange with the
 * property's name only when the value changed. The constructor runs RegisterSequences after the
 * field initializers have set those defaults. Checked is the property named by the class-level
 * AutoTagBindTarget attribute and the only one marked Published.
 */
using System;
using System.CodeDom;
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.Resources;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Implementation;
using Cognex.Designer.Devices;
using Cognex.Designer.Utils;
using System.Diagnostics.CodeAnalysis;
using Cognex.Designer.Sequences;
using Deserialize = Cognex.Designer.WebHMI.Controls.Migrations.Deserialize;
using Serialize = Cognex.Designer.WebHMI.Controls.Migrations.Serialize;


namespace Cognex.Designer.WebHMI.Controls
{
    [CategoryAttribute("User Inputs")]
    [DescriptionAttribute(typeof(ControlResources), "CjsRadioButtonProxy_Description")]
    [DisplayName("Radio Button")]
    [TypeName("CjsRadioButton")]
    [DefaultComponentName("RadioButton")]
    [AutoTagBindTarget("Radio Button", true, "Checked", typeof(bool))]
    public partial class CjsRadioButtonProxy : CjsControlWithFontProxy
    {
#pragma warning disable CS0169, IDE0044, IDE0051, IDE0060
        #region Constructor


        /// <summary>
        /// Field initializers run before this body, so RegisterSequences sees every property at its
        /// default, for example FontSize 15 and TextAlignment Center.
        /// </summary>
        public CjsRadioButtonProxy()
        {
            RegisterSequences();
        }


        #endregion // Constructors


        #region Properties


        /// <summary>
        /// The class attribute refers to this property by the string "Checked" with type bool, so
        /// renaming it or changing its type means updating that attribute too; PublishedAttribute
        /// here asks for a read-write tag.
        /// </summary>
        [EditableAttribute(0)]
        [CategoryAttribute(typeof(ControlResources), "CjsRadioButtonProxy_Props_Checked_Category")]
        [BindableAttribute]
        [SavedAttribute]
        [PublishedAttribute(Cognex.Designer.Core.Tags.TagCreationOption.ReadWrite)]
        [DisplayName("Checked")]
        public bool Checked
        {
            get { return m_checked; }
            set
            {
                // object.Equals boxes both bools and compares their values, so writing true when
                // the value is already true returns here and raises no notification.
                if (object.Equals(value, m_checked)) return;

                m_checked = value;

                // The name passed must match the property name exactly; it is a plain string, so
                // renaming the property does not update it.
                NotifyChange("Checked");
            }
        }
        private bool m_checked = false;


        [EditableAttribute(0)]
        [DisplayName("Mark Color")]
        [SavedAttribute]
        [BindableAttribute]
        [CategoryAttribute(typeof(ControlResources), "CjsRadioButtonProxy_Props_MarkColor_Category")]
        public CjsColor MarkColor
        {
            get { return m_markColor; }
            set
            {
                // Whether two colors count as equal here depends on CjsColor's own Equals; an
                // equal color is skipped without notifying.
                if (object.Equals(value, m_markColor)) return;

                m_markColor = value;

                NotifyChange("MarkColor");
            }
        }
        private CjsColor m_markColor = CjsColor.DimGray;


        [EditableAttribute(0)]
        [BindableAttribute]
        [CategoryAttribute(typeof(ControlResources), "CjsRadioButtonProxy_Props_CircleBorderColor_Category")]
        [DisplayName("Circle Border Color")]
        [SavedAttribute]
        public CjsColor CircleBorderColor
        {
            get { return m_circleBorderColor; }
            set
            {
                if (object.Equals(value, m_circleBorderColor)) return;

                m_circleBorderColor = value;

                NotifyChange("CircleBorderColor");
            }
        }
        private CjsColor m_circleBorderColor = CjsColor.DarkGray;


        [EditableAttribute(0)]
        [BindableAttribute]
        [CategoryAttribute(typeof(ControlResources), "CjsRadioButtonProxy_Props_CircleBackgroundColor_Category")]
        [SavedAttribute]
        [DisplayName("Circle Background Color")]
        public CjsColor CircleBackgroundColor
        {
            get { return m_circleBackgroundColor; }
            set
            {
                if (object.Equals(value, m_circleBackgroundColor)) return;

                m_circleBackgroundColor = value;

                NotifyChange("CircleBackgroundColor");
            }
        }
        private CjsColor m_circleBackgroundColor = CjsColor.White;


        /// <summary>
        /// Stored and saved like the other settings, but unlike Checked it has no Published
        /// attribute, so it is bindable yet not marked for tag creation.
        /// </summary>
        [SavedAttribute]
        [EditableAttribute(0)]
        [BindableAttribute]
        [CategoryAttribute(typeof(ControlResources), "CjsRadioButtonProxy_Props_TextToRight_Category")]
        [DisplayName("Text To Right")]
        public bool TextToRight
        {
            get { return m_textToRight; }
            set
            {
                if (object.Equals(value, m_textToRight)) return;

                m_textToRight = value;

                NotifyChange("TextToRight");
            }
        }
        private bool m_textToRight = false;


        [EditableAttribute(0)]
        [SavedAttribute]
        [BindableAttribute]
        [DisplayName("Border Style")]
        [CategoryAttribute(typeof(ControlResources), "CjsRadioButtonProxy_Props_BorderStyle_Category")]
        public CjsBorderStyle BorderStyle
        {
            get { return m_borderStyle; }
            set
            {
                if (object.Equals(value, m_borderStyle)) return;

                m_borderStyle = value;

                NotifyChange("BorderStyle");
            }
        }
        private CjsBorderStyle m_borderStyle = CjsBorderStyle.None;


        [SavedAttribute]
        [BindableAttribute]
        [EditableAttribute(0)]
        [CategoryAttribute(typeof(ControlResources), "CjsRadioButtonProxy_Props_BorderSize_Category")]
        [DisplayName("Border Size")]
        public int BorderSize
        {
            get { return m_borderSize; }
            set
            {
                // No range check is made, so zero or negative sizes are stored and notified as
                // given.
                if (object.Equals(value, m_borderSize)) return;

                m_borderSize = value;

                NotifyChange("BorderSize");
            }
        }
        private int m_borderSize = 0;


        [EditableAttribute(0)]
        [BindableAttribute]
        [SavedAttribute]
        [DisplayName("Text")]
        [CategoryAttribute(typeof(ControlResources), "CjsRadioButtonProxy_Props_Text_Category")]
        public string Text
        {
            get { return m_text; }
            set
            {
                // For strings object.Equals compares content, so an equal string from another
                // source is ignored; null and "" are different values, so changing "" to null
                // stores null and notifies.
                if (object.Equals(value, m_text)) return;

                m_text = value;

                NotifyChange("Text");
            }
        }
        /// <summary>
        /// Starts as an empty string, not null, so Text reads back "" until null is explicitly
        /// assigned.
        /// </summary>
        private string m_text = "";


        [EditableAttribute(0)]
        [BindableAttribute]
        [SavedAttribute]
        [DisplayName("Font Size")]
        [CategoryAttribute(typeof(ControlResources), "CjsRadioButtonProxy_Props_FontSize_Category")]
        public int FontSize
        {
            get { return m_fontSize; }
            set
            {
                // Like the other int settings, any value is accepted, including 0 or negatives;
                // only a change from the current value raises NotifyChange.
                if (object.Equals(value, m_fontSize)) return;

                m_fontSize = value;

                NotifyChange("FontSize");
            }
        }
        private int m_fontSize = 15;


        [BindableAttribute]
        [DisplayName("Text Alignment")]
        [SavedAttribute]
        [EditableAttribute(0)]
        [CategoryAttribute(typeof(ControlResources), "CjsRadioButtonProxy_Props_TextAlignment_Category")]
        public CjsTextAlignment TextAlignment
        {
            get { return m_textAlignment; }
            set
            {
                if (object.Equals(value, m_textAlignment)) return;

                m_textAlignment = value;

                NotifyChange("TextAlignment");
            }
        }
        private CjsTextAlignment m_textAlignment = CjsTextAlignment.Center;


        [CategoryAttribute(typeof(ControlResources), "CjsRadioButtonProxy_Props_TextPadding_Category")]
        [DisplayName("Text Padding")]
        [EditableAttribute(0)]
        [SavedAttribute]
        [BindableAttribute]
        public int TextPadding
        {
            get { return m_textPadding; }
            set
            {
                if (object.Equals(value, m_textPadding)) return;

                m_textPadding = value;

                NotifyChange("TextPadding");
            }
        }
        private int m_textPadding = 0;


        [BindableAttribute]
        [DisplayName("Group Name")]
        [EditableAttribute(0)]
        [CategoryAttribute(typeof(ControlResources), "CjsRadioButtonProxy_Props_GroupName_Category")]
        [SavedAttribute]
        public string GroupName
        {
            get { return m_groupName; }
            set
            {
                // Uses the same case-sensitive content comparison as Text, so group names that
                // differ only in case are distinct and each change notifies.
                if (object.Equals(value, m_groupName)) return;

                m_groupName = value;

                NotifyChange("GroupName");
            }
        }
        private string m_groupName = "";


        #endregion // CjsRadioButtonProxy properties
#pragma warning restore CS0169, IDE0044, IDE0051, IDE0060
    }
}
