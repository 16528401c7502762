/*
 * Extends a selection-box proxy with list-box view settings: whether a scrollbar shows, plus font
 * size, family, color and bold. Each setter skips a value equal to the stored one through
 * object.Equals. Otherwise it stores the value and raises NotifyChange with the property's
 * NotifyPropertyName entry, so only actual changes reach listeners. FontFamily is edited through a
 * filtered combo-box editor fed by SafeFontsProvider, yet the setter itself accepts any string.
 */
using System;
using System.Collections.Generic;
using Cognex.Designer.Core;
using System.Diagnostics.CodeAnalysis;

namespace Cognex.Designer
{
    namespace WebHMI.Controls
    {
        [SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1649:FileHeaderFileNameDocumentationMustMatchTypeName",
            Justification = "Proxy paste directive.")]
        [Category("User Inputs")]
        [DisplayName("List Box")]
        [Description(typeof(ControlResources), "CjsListBoxProxy_Description")]
        [DefaultComponentName("ListBox")]
        [TypeName("CjsListBox")]
        public class CjsListBoxProxy : CjsSelectionBoxProxy
        {
            #region Private Fields

            /// <summary>
            /// Fields start at C# defaults (scrollbar flag false, size zero, family null, bold off)
            /// until a setter assigns them.
            /// </summary>
            private bool m_showScrollbar;
            private int m_fontSize;
            private string m_fontFamily;
            private CjsColor m_fontColor;
            private bool m_isBold;

            #endregion

            #region Public Properties

            #region Category: View

            [Category(typeof(Cognex.Designer.WebHMI.Controls.ControlResources), "CjsListBoxProxy_Props_ShowScrollbar_Category")]
            [DisplayName("Show Scrollbar")]
            [Editable(allowRuntimeWrite: false)]
            [Saved]
            [Bindable]
            public bool ShowScrollbar
            {
                get { return m_showScrollbar; }
                set
                {
                    // The bool is boxed for object.Equals, which compares it by value, so
                    // re-setting the same flag raises no notification.
                    if (Object.Equals(value, m_showScrollbar))
                        return;
                    m_showScrollbar = value;
                    NotifyChange(NotifyPropertyName.ShowScrollbar);
                }
            }

            [Category(typeof(Cognex.Designer.WebHMI.Controls.ControlResources), "CjsListBoxProxy_Props_FontSize_Category")]
            [DisplayName("Font Size")]
            [Editable(allowRuntimeWrite: false)]
            [Saved]
            [Bindable]
            public int FontSize
            {
                get { return m_fontSize; }
                set
                {
                    // Values pass unchecked, so a zero or negative font size is stored and
                    // notified like any other.
                    if (Object.Equals(value, m_fontSize))
                        return;
                    m_fontSize = value;
                    NotifyChange(NotifyPropertyName.FontSize);
                }
            }

            [Category(typeof(Cognex.Designer.WebHMI.Controls.ControlResources), "CjsListBoxProxy_Props_FontFamily_Category")]
            [DisplayName("Font Family")]
            [Editable(allowRuntimeWrite: false)]
            [Saved]
            [Bindable]
            [TypeEditor("webhmi_filteredcomboboxeditor", typeof(Cognex.Designer.WebHMI.Controls.DataProviders.SafeFontsProvider))]
            public string FontFamily
            {
                get { return m_fontFamily; }
                set
                {
                    // Choices are limited to the provider's list only inside the editor; code that
                    // assigns the property can still set a name outside it.
                    if (object.Equals(value, m_fontFamily))
                        return;
                    m_fontFamily = value;
                    NotifyChange(NotifyPropertyName.FontFamily);
                }
            }

            [Category(typeof(Cognex.Designer.WebHMI.Controls.ControlResources), "CjsListBoxProxy_Props_FontColor_Category")]
            [DisplayName("Font Color")]
            [Editable(allowRuntimeWrite: false)]
            [Saved]
            [Bindable]
            public CjsColor FontColor
            {
                get { return m_fontColor; }
                set
                {
                    // Matching colors are judged by CjsColor's Equals, so this early return
                    // depends on that type's equality.
                    if (object.Equals(value, m_fontColor))
                        return;
                    m_fontColor = value;
                    NotifyChange(NotifyPropertyName.FontColor);
                }
            }

            [Category(typeof(Cognex.Designer.WebHMI.Controls.ControlResources), "CjsListBoxProxy_Props_Bold_Category")]
            [DisplayName("Bold")]
            [Editable(allowRuntimeWrite: false)]
            [Saved]
            [Bindable]
            public bool Bold
            {
                get { return m_isBold; }
                set
                {
                    if (object.Equals(value, m_isBold))
                        return;
                    // Stored before NotifyChange, so a handler reads the updated Bold value.
                    m_isBold = value;
                    NotifyChange(NotifyPropertyName.Bold);
                }
            }

            #endregion

            #endregion
        }
    }
}
