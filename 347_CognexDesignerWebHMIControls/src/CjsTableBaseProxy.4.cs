/*
 * Holds the styling and read-only settings shared by table controls as private fields behind
 * designer properties marked editable, bindable and saved. Every setter follows one pattern: it
 * compares the incoming value with the stored one through object.Equals, and only when they differ
 * stores the value and then calls NotifyChange with that property's resource key. The fields are
 * the only state; nothing here reads one property from another. FontFamily is the one property
 * given a type editor, a filtered combo box whose choices come from SafeFontsProvider.
 */
using Cognex.Designer.Resources;
using Cognex.Designer.Core;
using Cognex.Designer.WebHMI.Controls.DataProviders;

namespace Cognex.Designer.WebHMI.Controls
{
    /// <summary>
    /// The design-time object that represents a base for tables.
    /// </summary>
    [DisplayName("parse_error")]
    [TypeName("CjsTableBase")]
    [Description(typeof(ControlResources), "CjsTableBaseProxy_Description")]
    [Category("parse_error")]
    public abstract class CjsTableBaseProxy : CjsControlWithFontProxy
    {
        /// <summary>
        /// Each field backs exactly one public property below and is changed only through that
        /// property's setter, so any change made through the property reaches NotifyChange.
        /// </summary>
        private CjsBorderStyle _cellBorderStyle;
        private int _cellBorderSize;
        private CjsColor _cellBorderColor;
        private CjsColor _fontColor;
        private CjsColor _headerBackgroundColor;
        private CjsColor _headerFontColor;
        private CjsColor _backgroundColor;
        /// <summary>
        /// Starts as null until assigned, so a table that never had FontFamily set reports null.
        /// </summary>
        private string _fontFamily;
        private bool _bold;
        /// <summary>
        /// Starts at 0 and has no range check, so zero or negative sizes are stored and notified
        /// like any other value.
        /// </summary>
        private int _fontSize;
        /// <summary>
        /// Backs Readonly; false by default, so the table starts editable unless set otherwise.
        /// </summary>
        private bool _readonly;

        /// <summary>
        /// Gets or sets the cell border's style.
        /// </summary>
        [Bindable(true)]
        [Editable(true)]
        [Saved()]
        [DisplayName("Cell Border Style")]
        [Category(typeof(ControlResources), "CjsTableBaseProxy_Props_CellBorderStyle_Category")]
        public CjsBorderStyle CellBorderStyle
        {
            get
            {
                return _cellBorderStyle;
            }
            set
            {
                // The equality guard keeps redundant notifications out: setting CellBorderStyle to
                // its current value does nothing, so listeners only hear about real changes.
                if (!object.Equals(value, _cellBorderStyle))
                {
                    _cellBorderStyle = value;

                    // The field is written before NotifyChange, so anything reacting to the
                    // notification and reading CellBorderStyle already sees the new value.
                    this.NotifyChange(ControlResources.CjsTableBaseProxy_CellBorderStyle_DescriptionProperty);
                }
            }
        }

        /// <summary>
        /// Gets or sets the cell's border size.
        /// </summary>
        [Editable(true)]
        [DisplayName("Cell Border Size")]
        [Category(typeof(ControlResources), "CjsTableBaseProxy_Props_CellBorderSize_Category")]
        [Bindable(true)]
        [Saved()]
        public int CellBorderSize
        {
            get
            {
                return _cellBorderSize;
            }
            set
            {
                // For an int this compares by value: going from 1 to 1 skips the body, while going
                // from 1 to 2 stores 2 and sends exactly one notification.
                if (!object.Equals(value, _cellBorderSize))
                {
                    _cellBorderSize = value;

                    this.NotifyChange(ControlResources.CjsTableBaseProxy_CellBorderSize_DescriptionProperty);
                }
            }
        }

        /// <summary>
        /// Gets or sets the cell's border color.
        /// </summary>
        [Editable(true)]
        [DisplayName("Cell Border Color")]
        [Category(typeof(ControlResources), "CjsTableBaseProxy_Props_CellBorderColor_Category")]
        [Bindable(true)]
        [Saved()]
        public CjsColor CellBorderColor
        {
            get
            {
                return _cellBorderColor;
            }
            set
            {
                // Whether two colors count as equal depends on CjsColor's own Equals; if it
                // compares by reference, an equal but distinct color object still triggers a
                // notification.
                if (!object.Equals(value, _cellBorderColor))
                {
                    _cellBorderColor = value;

                    this.NotifyChange(ControlResources.CjsTableBaseProxy_CellBorderColor_DescriptionProperty);
                }
            }
        }

        /// <summary>
        /// Gets or sets the row text color.
        /// </summary>
        [Editable(true)]
        [DisplayName("Font Color")]
        [Category(typeof(ControlResources), "CjsTableBaseProxy_Props_FontColor_Category")]
        [Bindable(true)]
        [Saved()]
        public CjsColor FontColor
        {
            get
            {
                return _fontColor;
            }
            set
            {
                // Same guard as the other setters; a duplicate FontColor assignment is ignored
                // without notifying.
                if (!object.Equals(value, _fontColor))
                {
                    _fontColor = value;

                    this.NotifyChange(ControlResources.CjsTableBaseProxy_FontColor_DescriptionProperty);
                }
            }
        }

        /// <summary>
        /// Gets or sets the table header's background color.
        /// </summary>
        [DisplayName("Header Background Color")]
        [Category(typeof(ControlResources), "CjsTableBaseProxy_Props_HeaderBackgroundColor_Category")]
        [Bindable(true)]
        [Editable(true)]
        [Saved()]
        public CjsColor HeaderBackgroundColor
        {
            get
            {
                return _headerBackgroundColor;
            }
            set
            {
                // Only a value that differs from the stored header background reaches the
                // store-then-notify steps below.
                if (!object.Equals(value, _headerBackgroundColor))
                {
                    _headerBackgroundColor = value;

                    this.NotifyChange(ControlResources.CjsTableBaseProxy_HeaderBackgroundColor_DescriptionProperty);
                }
            }
        }

        /// <summary>
        /// Gets or sets the table header's text color.
        /// </summary>
        [Editable(true)]
        [DisplayName("Header Font Color")]
        [Category(typeof(ControlResources), "CjsTableBaseProxy_Props_HeaderFontColor_Category")]
        [Bindable(true)]
        [Saved()]
        public CjsColor HeaderFontColor
        {
            get
            {
                return _headerFontColor;
            }
            set
            {
                if (!object.Equals(value, _headerFontColor))
                {
                    _headerFontColor = value;

                    // Each property passes its own resource key, so a copied setter must have its
                    // key changed too or the wrong property will be reported as changed.
                    this.NotifyChange(ControlResources.CjsTableBaseProxy_HeaderFontColor_DescriptionProperty);
                }
            }
        }


        #region Hidden Properties
        /// <summary>
        /// Gets or sets the background color of the control.
        /// </summary>
        [Editable(true)]
        [DisplayName("Background Color")]
        [Category(typeof(ControlResources), "CjsTableBaseProxy_Props_BackgroundColor_Category")]
        [Bindable(true)]
        [Saved()]
        public CjsColor BackgroundColor
        {
            get
            {
                return _backgroundColor;
            }
            set
            {
                // This property keeps its own _backgroundColor field and its own resource key
                // rather than reading or writing through a base member.
                if (!object.Equals(value, _backgroundColor))
                {
                    _backgroundColor = value;

                    this.NotifyChange(ControlResources.CjsTableBaseProxy_BackgroundColor_DescriptionProperty);
                }
            }
        }

        /// <summary>
        /// Gets or sets the font's family.
        /// </summary>
        [Editable(true)]
        [DisplayName("Font Family")]
        [Category(typeof(ControlResources), "CjsTableBaseProxy_Props_FontFamily_Category")]
        [Bindable(true)]
        [TypeEditor("webhmi_filteredcomboboxeditor", typeof(SafeFontsProvider))]
        [Saved()]
        public string FontFamily
        {
            get
            {
                return _fontFamily;
            }
            set
            {
                // object.Equals treats two nulls as equal and null against any string as
                // different, so clearing a set font family or setting one from null both notify,
                // while a repeated null does not.
                if (!object.Equals(value, _fontFamily))
                {
                    _fontFamily = value;

                    this.NotifyChange(ControlResources.CjsTableBaseProxy_FontFamily_DescriptionProperty);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the text is bold.
        /// </summary>
        [Editable(true)]
        [DisplayName("Bold")]
        [Category(typeof(ControlResources), "CjsTableBaseProxy_Props_Bold_Category")]
        [Bindable(true)]
        [Saved()]
        public bool Bold
        {
            get
            {
                return _bold;
            }
            set
            {
                // A repeated Bold value is filtered out here; only an actual flip between true and
                // false notifies.
                if (!object.Equals(value, _bold))
                {
                    _bold = value;

                    this.NotifyChange(ControlResources.CjsTableBaseProxy_Bold_DescriptionProperty);
                }
            }
        }

        /// <summary>
        /// Gets or sets the the text's size.
        /// </summary>
        [Editable(true)]
        [DisplayName("Font Size")]
        [Category(typeof(ControlResources), "CjsTableBaseProxy_Props_FontSize_Category")]
        [Bindable(true)]
        [Saved()]
        public int FontSize
        {
            get
            {
                return _fontSize;
            }
            set
            {
                // Any int is accepted here; the only filter is equality with the current size, so
                // 12 then 12 notifies once and 12 then 14 notifies twice.
                if (!object.Equals(value, _fontSize))
                {
                    _fontSize = value;

                    this.NotifyChange(ControlResources.CjsTableBaseProxy_FontSize_DescriptionProperty);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the control is read-only.
        /// </summary>
        [Editable(true)]
        [Category(typeof(ControlResources), "CjsTableBaseProxy_Props_Readonly_Category")]
        [DisplayName("Read-only")]
        [Bindable(true)]
        [Saved()]
        public bool Readonly
        {
            get
            {
                return _readonly;
            }
            set
            {
                // Setting Readonly to its current value is ignored; a real change is stored before
                // NotifyChange runs.
                if (!object.Equals(value, _readonly))
                {
                    _readonly = value;

                    this.NotifyChange(ControlResources.CjsTableBaseProxy_Readonly_DescriptionProperty);
                }
            }
        }
        #endregion
    }
}
