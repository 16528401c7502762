/*
 * Adds five bindable, saved designer properties to the list box proxy: scrollbar visibility and
 * four font settings. Each setter compares the new value with its backing field through
 * object.Equals. Only when they differ does it store the value and call NotifyChange with a dotted
 * path naming the changed attribute. Assigning the same value again therefore raises nothing.
 */
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls
{
    [TypeName("CjsListBox")]
    [DisplayName("ListBox")]
    [Category("Controls")]
    [Description(typeof(ControlResources), "CjsListBoxProxy_Description")]
    [DefaultComponentName("ListBox")]

    public partial class CjsListBoxProxy : CjsSelectionBoxProxy
    {
        [DisplayName("Show Scrollbar")]
        [Saved]
        [Bindable]
        [Category(typeof(ControlResources), "CjsListBoxProxy_Props_ShowScrollbar_Category")]
        [Editable(false)]
        public bool ShowScrollbar
        {
            get => showScrollbar;
            // Scrollbar visibility is reported under ListBox.Attributes rather than a Font path,
            // and that string is the only thing in the notification that names which attribute
            // changed.
            set
            {
                if(!Equals(value, showScrollbar))
                {
                    showScrollbar = value;
                    NotifyChange("ListBox.Attributes.ShowScrollbar");
                }
            }
        }

        [Category(typeof(ControlResources), "CjsListBoxProxy_Props_FontSize_Category")]
        [DisplayName("Font Size")]
        [Saved]
        [Bindable]
        [Editable(false)]
        public int FontSize
        {
            get => fontSize;
            set
            {
                if (!Equals(value, fontSize))
                {
                    fontSize = value;
                    NotifyChange("Font.FontSize");
                }
            }
        }

        [Editable(false)]
        [Saved]
        [TypeEditor("webhmi_filteredcomboboxeditor", typeof(Cognex.Designer.WebHMI.Controls.DataProviders.SafeFontsProvider))]
        [DisplayName("Font Family")]
        [Category(typeof(ControlResources), "CjsListBoxProxy_Props_FontFamily_Category")]
        [Bindable]
        public string FontFamily
        {
            get => fontFamily;
            set
            {
                if (!Equals(value, fontFamily))
                {
                    fontFamily = value;
                    NotifyChange("Font.fontFamily");
                }
            }
        }

        [Editable(false)]
        [Category(typeof(ControlResources), "CjsListBoxProxy_Props_FontColor_Category")]
        [DisplayName("Font Color")]
        [Bindable]
        [Saved]
        public CjsColor FontColor
        {
            get => fontColor;
            // object.Equals defers to CjsColor's own Equals here, so that type's idea of two equal
            // colors decides whether Font.FontColor is raised.
            set
            {
                if (!Equals(value, fontColor))
                {
                    fontColor = value;
                    NotifyChange("Font.FontColor");
                }
            }
        }

        [Saved]
        [DisplayName("Bold")]
        [Category(typeof(ControlResources), "CjsListBoxProxy_Props_Bold_Category")]
        [Bindable]
        [Editable(false)]
        public bool Bold
        {
            get => isBold;
            set
            {
                if (!Equals(value, isBold))
                {
                    isBold = value;
                    NotifyChange("Font.Bold");
                }
            }
        }
    }
}
