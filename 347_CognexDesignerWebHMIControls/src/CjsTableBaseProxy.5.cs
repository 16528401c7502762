/*
 * Defines an abstract base for table controls that keeps cell border, colour, font and read-only
 * settings as plain stored properties. Every setter follows one pattern. It compares the new value
 * with its backing field through object.Equals and returns early when they match. Otherwise it
 * stores the value and calls the inherited NotifyChange with the property's name, so listeners
 * hear only about real changes. Only subclasses can construct it, and no member here calls another
 * or depends on call order.
 */
namespace Cognex.Designer.WebHMI.Controls
{
    using Cognex.Designer.Core;
    using Cognex.Designer.WebHMI.Controls.DataProviders;
    using System;

    [TypeName("CjsTableBase")]
    [Category("WebHMI")]
    [DisplayName("parse_error")]
    [Description(typeof(ControlResources), "CjsTableBaseProxy_Description")]
    public abstract class CjsTableBaseProxy : CjsControlWithFontProxy
    {
        /// <summary>
        /// Each backing field keeps its type's default until its setter runs: 0 for the two sizes,
        /// false for the two flags and null for _fontFamily.
        /// </summary>
        private CjsBorderStyle _cellBorderStyle;
        private int _cellBorderSize;
        private CjsColor _cellBorderColor;
        private CjsColor _fontColor;
        private CjsColor _headerBackgroundColor;
        private CjsColor _headerFontColor;
        private CjsColor _backgroundColor;
        private string _fontFamily;
        private bool _bold;
        private int _fontSize;
        private bool _readonly;

        /// <summary>
        /// Protected because the class is abstract; it sets nothing, so every field starts at its
        /// default.
        /// </summary>
        protected CjsTableBaseProxy()
        {
        }

        /// <summary>
        /// The category is given as a key into ControlResources, while DisplayName is a fixed
        /// string.
        /// </summary>
        [Editable(0)]
        [Saved]
        [Bindable]
        [Category(typeof(ControlResources), "CjsTableBaseProxy_Props_CellBorderStyle_Category")]
        [DisplayName("Cell Border Style")]
        public CjsBorderStyle CellBorderStyle
        {
            get
            {
                return this._cellBorderStyle;
            }
            // The string passed to NotifyChange must match the property name exactly; a mismatch
            // would still store the value but announce the change under a different name.
            set
            {
                if (object.Equals(value, this._cellBorderStyle)) return;
                this._cellBorderStyle = value;
                this.NotifyChange("CellBorderStyle");
            }
        }

        [Editable(0)]
        [Saved]
        [Bindable]
        [Category(typeof(ControlResources), "CjsTableBaseProxy_Props_CellBorderSize_Category")]
        [DisplayName("Cell Border Size")]
        public int CellBorderSize
        {
            get
            {
                return this._cellBorderSize;
            }
            set
            {
                // object.Equals boxes both ints and compares their values, so assigning 2 when the
                // size is already 2 returns before any notification; negative sizes are stored
                // like any other int.
                if (object.Equals(value, this._cellBorderSize)) return;
                this._cellBorderSize = value;
                this.NotifyChange("CellBorderSize");
            }
        }

        [Editable(0)]
        [Saved]
        [Bindable]
        [Category(typeof(ControlResources), "CjsTableBaseProxy_Props_CellBorderColor_Category")]
        [DisplayName("Cell Border Color")]
        public CjsColor CellBorderColor
        {
            get
            {
                return this._cellBorderColor;
            }
            // Whether two separately created colours count as equal depends on CjsColor's own
            // Equals, which decides if reassigning one raises a change.
            set
            {
                if (object.Equals(value, this._cellBorderColor)) return;
                this._cellBorderColor = value;
                this.NotifyChange("CellBorderColor");
            }
        }

        [Editable(0)]
        [Saved]
        [Bindable]
        [Category(typeof(ControlResources), "CjsTableBaseProxy_Props_FontColor_Category")]
        [DisplayName("Font Color")]
        public CjsColor FontColor
        {
            get
            {
                return this._fontColor;
            }
            // FontColor, BackgroundColor and the two header colours each have their own field, so
            // changing one raises only its own notification.
            set
            {
                if (object.Equals(value, this._fontColor)) return;
                this._fontColor = value;
                this.NotifyChange("FontColor");
            }
        }

        [Editable(0)]
        [Saved]
        [Bindable]
        [Category(typeof(ControlResources), "CjsTableBaseProxy_Props_HeaderBackgroundColor_Category")]
        [DisplayName("Header Background Color")]
        public CjsColor HeaderBackgroundColor
        {
            get
            {
                return this._headerBackgroundColor;
            }
            // Header colours are stored apart from the body colours, so the header can be styled
            // on its own without touching BackgroundColor or FontColor.
            set
            {
                if (object.Equals(value, this._headerBackgroundColor)) return;
                this._headerBackgroundColor = value;
                this.NotifyChange("HeaderBackgroundColor");
            }
        }

        [Editable(0)]
        [Saved]
        [Bindable]
        [Category(typeof(ControlResources), "CjsTableBaseProxy_Props_HeaderFontColor_Category")]
        [DisplayName("Header Font Color")]
        public CjsColor HeaderFontColor
        {
            get
            {
                return this._headerFontColor;
            }
            set
            {
                if (object.Equals(value, this._headerFontColor)) return;
                this._headerFontColor = value;
                this.NotifyChange("HeaderFontColor");
            }
        }

        [Editable(0)]
        [Saved]
        [Bindable]
        [Category(typeof(ControlResources), "CjsTableBaseProxy_Props_BackgroundColor_Category")]
        [DisplayName("Background Color")]
        public CjsColor BackgroundColor
        {
            get
            {
                return this._backgroundColor;
            }
            // Same early-return check; reassigning the current background colour does nothing.
            set
            {
                if (object.Equals(value, this._backgroundColor)) return;
                this._backgroundColor = value;
                this.NotifyChange("BackgroundColor");
            }
        }

        /// <summary>
        /// The font family to use for the control.
        /// </summary>
        [Editable(0)]
        [Saved]
        [Bindable]
        [Category(typeof(ControlResources), "CjsTableBaseProxy_Props_FontFamily_Category")]
        [DisplayName("Font Family")]
        [TypeEditor("webhmi_filteredcomboboxeditor", typeof(SafeFontsProvider))]
        public string FontFamily
        {
            get
            {
                return this._fontFamily;
            }
            // A null name and an empty name compare unequal, so switching between them notifies;
            // the setter accepts any string, not only the entries the TypeEditor's provider
            // offers.
            set
            {
                if (object.Equals(value, this._fontFamily)) return;
                this._fontFamily = value;
                this.NotifyChange("FontFamily");
            }
        }

        /// <summary>
        /// Toggles the display of the font bold.
        /// </summary>
        [Editable(0)]
        [Saved]
        [Bindable]
        [Category(typeof(ControlResources), "CjsTableBaseProxy_Props_Bold_Category")]
        [DisplayName("Bold")]
        public bool Bold
        {
            get
            {
                return this._bold;
            }
            // Setting false to true notifies once; setting true again returns early without a
            // second notification.
            set
            {
                if (object.Equals(value, this._bold)) return;
                this._bold = value;
                this.NotifyChange("Bold");
            }
        }

        /// <summary>
        /// The font size to be used in the control.
        /// </summary>
        [Editable(0)]
        [Saved]
        [Bindable]
        [Category(typeof(ControlResources), "CjsTableBaseProxy_Props_FontSize_Category")]
        [DisplayName("Font Size")]
        public int FontSize
        {
            get
            {
                return this._fontSize;
            }
            // Kept in this class's own _fontSize field; the setter accepts any int, including zero
            // or negative sizes.
            set
            {
                if (object.Equals(value, this._fontSize)) return;
                this._fontSize = value;
                this.NotifyChange("FontSize");
            }
        }

        [Editable(0)]
        [Saved]
        [Bindable]
        [Category(typeof(ControlResources), "CjsTableBaseProxy_Props_Readonly_Category")]
        [DisplayName("Read-only")]
        public bool Readonly
        {
            get
            {
                return this._readonly;
            }
            // This class stores and announces Readonly but does nothing else with it, so its
            // effect depends on whatever reads the property.
            set
            {
                if (object.Equals(value, this._readonly)) return;
                this._readonly = value;
                this.NotifyChange("Readonly");
            }
        }
    }
}
