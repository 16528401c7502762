/*
 * Defines an abstract base for controls with text styling: font size, font family, font color,
 * text alignment and a bold flag. Each property keeps its value in a private field. Its setter
 * writes the field and then calls NotifyChange with the property's name, but only when the new
 * value differs from the stored one. The date-time picker proxy further down derives from this
 * class and gets these properties through the protected constructor.
 */
namespace Cognex.Designer.WebHMI.Controls
{
    using System;
    using System.CodeDom;
    using System.Runtime.CompilerServices;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Tags;
    using Cognex.Designer.WebHMI.Controls.DataProviders;

    [Description(typeof(ControlResources), "CjsControlWithFontProxy_Description")]
    [TypeName("CjsControlWithFont")]
    [DisplayName(Constants.Undefined)]
    [Category(Constants.Undefined)]
    public abstract class CjsControlWithFontProxy : CjsControlBaseProxy
    {
        #region Fields

        /// <summary>
        /// Starts at 0, the Int32 default, because the constructor assigns nothing. FontFamily
        /// starts as null.
        /// </summary>
        private Int32 pFontSize;
        private string pFontFamily;
        private CjsColor pFontColor;
        private CjsTextAlignment pTextAlignment;
        private Boolean pBold;

        #endregion

        #region Properties

        [Category(typeof(ControlResources), "CjsControlWithFontProxy_Props_FontSize_Category")]
        [DisplayName("Font Size")]
        [Editable]
        [Bindable]
        [Saved]
        public virtual Int32 FontSize
        {
            get { return pFontSize; }
            set
            {
                // This is a plain integer comparison. Assigning 12 when pFontSize is already 12
                // writes nothing and raises no notification. Going from 12 to 14 stores 14 and
                // notifies once.
                if (value != pFontSize)
                {
                    pFontSize = value;

                    // The field is written before the notification, so anything reading FontSize
                    // during it sees the new size.
                    this.NotifyChange(nameof(FontSize));
                }
            }
        }

        [Saved]
        [Category(typeof(ControlResources), "CjsControlWithFontProxy_Props_FontFamily_Category")]
        [Editable]
        [Bindable]
        [DisplayName("Font Family")]
        [TypeEditor("webhmi_filteredcomboboxeditor", typeof(SafeFontsProvider))]
        public string FontFamily
        {
            get { return pFontFamily; }
            set
            {
                // Object.Equals handles null on either side. Null to null raises nothing, null to
                // a name notifies, and two equal strings count as unchanged.
                if (!Object.Equals(value, pFontFamily))
                {
                    pFontFamily = value;

                    this.NotifyChange(nameof(FontFamily));
                }
            }
        }

        [Category(typeof(ControlResources), "CjsControlWithFontProxy_Props_FontColor_Category")]
        [Editable]
        [Bindable]
        [Saved]
        [DisplayName("Font Color")]
        public CjsColor FontColor
        {
            get { return pFontColor; }
            set
            {
                // After Object.Equals deals with null, CjsColor's own Equals decides whether two
                // colors match.
                if (!Object.Equals(value, pFontColor))
                {
                    pFontColor = value;

                    this.NotifyChange(nameof(FontColor));
                }
            }
        }

        [Category(typeof(ControlResources), "CjsControlWithFontProxy_Props_TextAlignment_Category")]
        [Editable]
        [Saved]
        [Bindable]
        [DisplayName("Text Alignment")]
        public virtual CjsTextAlignment TextAlignment
        {
            get { return pTextAlignment; }
            set
            {
                // TextAlignment is virtual like FontSize, so a subclass can override it.
                // FontFamily, FontColor and Bold cannot be overridden.
                if (!Object.Equals(value, pTextAlignment))
                {
                    pTextAlignment = value;

                    this.NotifyChange(nameof(TextAlignment));
                }
            }
        }

        [Category(typeof(ControlResources), "CjsControlWithFontProxy_Props_Bold_Category")]
        [Editable]
        [Saved]
        [Bindable]
        [DisplayName("Bold")]
        public Boolean Bold
        {
            get { return pBold; }
            set
            {
                // Object.Equals boxes both booleans, and the result is the same as value != pBold.
                if (!Object.Equals(value, pBold))
                {
                    pBold = value;

                    this.NotifyChange(nameof(Bold));
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Only derived classes can call this constructor. It is empty, so every property keeps its
        /// type's default until assigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected CjsControlWithFontProxy()
        {

        }

        #endregion
    }
}
