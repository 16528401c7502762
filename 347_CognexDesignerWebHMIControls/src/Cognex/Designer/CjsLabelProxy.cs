/*
 * Holds the design-time state of a label control: its text plus font size, border size, border
 * color and text alignment. Each setter follows one pattern. It compares the incoming value with
 * the stored field through object.Equals and returns with no effect when they match. Otherwise it
 * stores the value and calls NotifyChange with the property's name, so listeners hear only real
 * changes. The class does no validation or range checking of its own; any value that differs from
 * the current one is accepted.
 */
using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer
{
    namespace WebHMI.Controls
    {
        /// <summary>
        /// The auto-bind attribute names Text as the property a tag binds to and lists four
        /// accepted value types: String, Double, Boolean and Int32.
        /// </summary>
        [AutoTagBindTarget("Label", true, "Text", new System.Type[] { typeof(String), typeof(Double), typeof(Boolean), typeof(Int32) })]
        [DefaultComponentName("Label")]
        [TypeName("CjsLabel")]
        [Category("Data Display")]
        [DisplayName("Label")]
        [Description(typeof(ControlResources), "CjsLabelProxy_Description")]
        public class CjsLabelProxy : CjsControlWithFontProxy
        {
            #region Private Fields

            // Backing fields start at the C# defaults (null text, zero sizes) until a setter
            // assigns them.
            private string m_text;
            private int m_fontSize;
            private int m_borderSize;
            private CjsColor m_borderColor;
            private CjsTextAlignment m_textAlignment;

            #endregion

            #region Public Properties

            [Category(typeof(Cognex.Designer.WebHMI.Controls.ControlResources), "CjsLabelProxy_Props_Text_Category")]
            [DisplayName("Text")]
            [Editable(allowRuntimeWrite: false)]
            [Saved]
            [Bindable]
            public string Text
            {
                get { return m_text; }
                set
                {
                    // object.Equals returns true when both are null, so setting null over null
                    // raises nothing, while going from null to an empty string counts as a change
                    // and notifies.
                    if (object.Equals(value, m_text))
                        return;
                    m_text = value;
                    // Notification comes after the field is written, so a handler that reads Text
                    // sees the new value.
                    NotifyChange(NotifyPropertyName.Text);
                }
            }

            [Category(typeof(Cognex.Designer.WebHMI.Controls.ControlResources), "CjsLabelProxy_Props_FontSize_Category")]
            [DisplayName("Font Size")]
            [Editable(allowRuntimeWrite: false)]
            [Saved]
            [Bindable]
            public override int FontSize
            {
                get { return m_fontSize; }
                set
                {
                    // The int is boxed for object.Equals, which still compares by value; zero or
                    // negative sizes are stored without any check.
                    if (Object.Equals(value, m_fontSize)) return;
                    m_fontSize = value;
                    NotifyChange(NotifyPropertyName.FontSize);
                }
            }

            [Category(typeof(Cognex.Designer.WebHMI.Controls.ControlResources), "CjsLabelProxy_Props_BorderSize_Category")]
            [DisplayName("Border Size")]
            [Editable(allowRuntimeWrite: false)]
            [Saved]
            [Bindable]
            public override int BorderSize
            {
                get { return m_borderSize; }
                set
                {
                    // Same early return as FontSize: re-setting the current border size does not
                    // reach NotifyChange.
                    if (Object.Equals(value, m_borderSize))
                        return;
                    m_borderSize = value;
                    NotifyChange(NotifyPropertyName.BorderSize);
                }
            }

            [Category(typeof(Cognex.Designer.WebHMI.Controls.ControlResources), "CjsLabelProxy_Props_BorderColor_Category")]
            [DisplayName("Border Color")]
            [Editable(allowRuntimeWrite: false)]
            [Saved]
            [Bindable]
            public override CjsColor BorderColor
            {
                get { return m_borderColor; }
                set
                {
                    // Whether two colors match is decided by CjsColor's own Equals, so this early
                    // return depends on that type's equality.
                    if (object.Equals(value, m_borderColor))
                        return;
                    m_borderColor = value;
                    NotifyChange(NotifyPropertyName.BorderColor);
                }
            }

            [Category(typeof(Cognex.Designer.WebHMI.Controls.ControlResources), "CjsLabelProxy_Props_TextAlignment_Category")]
            [DisplayName("Text Alignment")]
            [Editable(allowRuntimeWrite: false)]
            [Saved]
            [Bindable]
            public override CjsTextAlignment TextAlignment
            {
                get { return m_textAlignment; }
                set
                {
                    if (object.Equals(value, m_textAlignment))
                        return;
                    m_textAlignment = value;
                    // The notification name is given as a plain string, so renaming the property
                    // does not update it.
                    NotifyChange("TextAlignment");
                }
            }

            #endregion
        }
    }
}
