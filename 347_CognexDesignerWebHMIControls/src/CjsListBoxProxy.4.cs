/*
 * Adds text and scrollbar settings to a list box proxy built on the selection box proxy, each as a
 * bindable, saved property over a private field declared here. Every setter follows the same
 * pattern: it compares the incoming value with the field through Object.Equals and, only on a
 * difference, stores the value and calls NotifyChange with the property's name. The properties are
 * independent of each other, so they may be set in any order.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Implementation;
using System;
using System.ComponentModel.Design;
using Cognex.Designer.WebHMI.Controls.DataProviders;
namespace Cognex.Designer.WebHMI.Controls
{
    using Cognex.Designer.WebServices;
	
    [TypeName("CjsListBox")]
    [DefaultComponentName("ListBox")]
    [Description(typeof(ControlResources),"CjsListBoxProxy_Description")]
    [DisplayName("ListBox")]
    [Category("Controls")]
    public partial class CjsListBoxProxy :  CjsSelectionBoxProxy
    {
        /// <summary>
        /// These fields start at their language defaults (false, 0, and null for the string), so
        /// for example FontSize reads 0 until a setter assigns it.
        /// </summary>
        private bool mShowScrollbar;
        private int mFontSize;
        private string mFontFamily;
        private CjsColor mFontColor;
        private bool mBold;

        #region Compatability properties

        /// <summary>
        /// whether to show the vertical scrollbar
        /// </summary>
        [Category("Appearance")]
        [DisplayName("Show Scrollbar")]
        [Editable(false), Bindable, Saved()]
        public bool ShowScrollbar
        {
            get
            {
                return this.mShowScrollbar;
            }

            set
            {
                if (!Object.Equals(value, this.mShowScrollbar))
                {
                    this.mShowScrollbar = value;
                    NotifyChange("ShowScrollbar");
                }
            }
        }

        /// <summary>
        /// font size of the text in the control
        /// </summary>
        [Category("Text")]
        [DisplayName("Font Size")]
        [Editable(false), Bindable, Saved()]
        public int FontSize
        {
            get
            {
                return this.mFontSize;
            }

            set
            {
                // Any int is stored, zero and negatives included; no range is enforced here.
                if (!Object.Equals(value, this.mFontSize))
                {
                    this.mFontSize = value;
                    NotifyChange("FontSize");
                }
            }
        }

        /// <summary>
        /// font used for the text
        /// </summary>
        [Category("Text")]
        [DisplayName("Font Family")]
        [Editable(false), Bindable, Saved()]
        [TypeEditor("webhmi_filteredcomboboxeditor", new object[] {typeof(SafeFontsProvider)})]
        public string FontFamily
        {
            get
            {
                return this.mFontFamily;
            }

            set
            {
                // The setter does not check the value against SafeFontsProvider; any string, null
                // included, is stored.
                if (!Object.Equals(value, this.mFontFamily))
                {
                    this.mFontFamily = value;
                    NotifyChange("FontFamily");
                }
            }
        }

        /// <summary>
        /// the font color of text in the list box
        /// </summary>
        [Category("Text")]
        [DisplayName("Font Color")]
        [Editable(false), Bindable, Saved()]
        public CjsColor FontColor
        {
            get
            {
                return this.mFontColor;
            }

            set
            {
                // Equality here is whatever CjsColor's Equals defines; two distinct instances that
                // compare equal raise no notification.
                if (!Object.Equals(value, this.mFontColor))
                {
                    this.mFontColor = value;
                    NotifyChange("FontColor");
                }
            }
        }

        /// <summary>
        /// if the text is bold
        /// </summary>
        [Category("Text")]
        [DisplayName("Bold")]
        [Editable(false), Bindable, Saved()]
        public bool Bold
        {
            get
            {
                return this.mBold;
            }

            set
            {
                // Only a change from false to true or back notifies.
                if (!Object.Equals(value, this.mBold))
                {
                    this.mBold = value;
                    NotifyChange("Bold");
                }
            }
        }

        #endregion
    }
}
