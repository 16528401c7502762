using Cognex.Designer.Core;
using Cognex.Designer.WebHMI.Controls.DataProviders;
using Cognex.Designer.WebHMI.Controls.Properties;

namespace Cognex.Designer.WebHMI.Controls
{
    /// <summary>
    /// Provides the shared font and text styling properties for controls that render text.
    /// </summary>
    [CategoryAttribute(Cognex.Designer.Core.Constants.Hidden)]
    [DisplayNameAttribute(Cognex.Designer.Core.Constants.Hidden)]
    [DescriptionAttribute(typeof(ControlResources), nameof(ControlResources.CjsControlWithFontProxy_Description))]
    [TypeNameAttribute("CjsControlWithFont")]
    public abstract class CjsControlWithFontProxy : CjsControlBaseProxy
    {
        /// <summary>
        /// Backing fields for the styling properties. Each is written only through its setter, so
        /// every real change raises exactly one change notification.
        /// </summary>
        private int fontSize;
        private string fontFamily;
        private CjsColor fontColor;
        private CjsTextAlignment textAlignment;
        private bool bold;

        /// <summary>
        /// Creates a proxy instance that mirrors the appearance of the control that has font properties.
        /// </summary>
        protected CjsControlWithFontProxy() : base()
        {
        }

        /// <summary>
        /// Gets or sets the control's <see cref="CjsFontSize">font-size</see>.
        /// </summary>
        /// <value>
        /// <para>Note: This property is bindable.</para>
        /// </value>
        [DisplayName("Font Size")]
        [Category(typeof(ControlResources), nameof(Properties.ControlResources.CjsControlWithFontProxy_Props_FontSize_Category))]
        [Bindable]
        [Saved]
        [Editable(0)]
        public virtual int FontSize
        {
            // Returns the stored size as is. Zero, negative and other out-of-range values are
            // kept, because the setter does no range check.
            get => fontSize;
            set
            {
                // Assigning the current size again raises nothing, so reloading saved values or
                // pushing an unchanged binding value produces no change notification.
                if (value != fontSize)
                {
                    fontSize = value;
                    NotifyChange(nameof(FontSize));
                }
            }
        }

        /// <summary>
        /// Gets or sets the control's <see cref="CjsFontFamily">font-family</see>.
        /// </summary>
        /// <value>
        /// <para>Note: This property is bindable.</para>
        /// </value>
        [DisplayName("Font Family")]
        [Category(typeof(ControlResources), nameof(Properties.ControlResources.CjsControlWithFontProxy_Props_FontFamily_Category))]
        [Saved]
        [Editable(0)]
        [Bindable]
        [TypeEditor("webhmi_filteredcomboboxeditor", new object[] { typeof(SafeFontsProvider) })]
        public string FontFamily
        {
            get => fontFamily;
            set
            {
                // Uses string equality by value, so an equal text from another instance is not
                // reported as a change. Null and an empty string count as different, so switching
                // between them is reported.
                if (value != fontFamily)
                {
                    fontFamily = value;
                    NotifyChange(nameof(FontFamily));
                }
            }
        }

        /// <summary>
        /// Gets or sets the control's <see cref="CjsColor">font-color</see>.
        /// </summary>
        /// <value>
        /// <para>Note: This property is bindable.</para>
        /// </value>
        [DisplayName("Font Color")]
        [Category(typeof(ControlResources), nameof(Properties.ControlResources.CjsControlWithFontProxy_Props_FontColor_Category))]
        [Bindable]
        [Saved]
        [Editable(0)]
        public CjsColor FontColor
        {
            get => fontColor;
            set
            {
                // Uses the static object Equals so that a null on either side does not throw. The
                // comparison then goes to the colour type's own Equals override, if it has one.
                if (!Equals(value, fontColor))
                {
                    fontColor = value;
                    NotifyChange(nameof(FontColor));
                }
            }
        }

        /// <summary>
        /// Gets or sets the control's <see cref="CjsTextAlignment">text-align</see>.
        /// </summary>
        /// <value>
        /// <para>Note: This property is bindable.</para>
        /// </value>
        [DisplayName("Text Alignment")]
        [Category(typeof(ControlResources), nameof(Properties.ControlResources.CjsControlWithFontProxy_Props_TextAlignment_Category))]
        [Bindable]
        [Saved]
        [Editable(0)]
        public virtual CjsTextAlignment TextAlignment
        {
            get => textAlignment;
            set
            {
                // Any enum value is stored, including one outside the defined members, because the
                // setter only checks whether the value changed.
                if (value != textAlignment)
                {
                    textAlignment = value;
                    NotifyChange(nameof(TextAlignment));
                }
            }
        }

        /// <summary>
        /// Gets or sets the control's <see cref="CjsFontWeight">font-weight</see>.
        /// </summary>
        /// <value>
        /// <para>Note: This property is bindable.</para>
        /// </value>
        [DisplayName("Bold")]
        [Category(typeof(ControlResources), nameof(Properties.ControlResources.CjsControlWithFontProxy_Props_Bold_Category))]
        [Bindable]
        [Saved]
        [Editable(0)]
        public bool Bold
        {
            get => bold;
            set
            {
                // Only a real change of the bold flag is reported, so setting the same value
                // repeatedly does not mark the control as changed.
                if (value != bold)
                {
                    bold = value;
                    NotifyChange(nameof(Bold));
                }
            }
        }
    }
}
