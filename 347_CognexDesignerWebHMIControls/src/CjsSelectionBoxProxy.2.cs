/*
 * Describes a selection-box control for the Web HMI designer as a set of attributed properties.
 * Each property is backed by a private field and announced through the inherited NotifyChange only
 * when the assigned value differs from the stored one. Content holds the table of rows,
 * DisplayColumn and ValueColumn name columns in it, and SelectedIndex and SelectedValue carry the
 * current choice. No setter reads another property, so keeping them consistent is up to whoever
 * assigns them. CornerRadius and CornerRadiusUnit are redeclared only to add [Saved], while their
 * values stay in the base class.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Database;


namespace Cognex.Designer.WebHMI.Controls
{
    [DefaultComponentName("SelectionBox")]
    [Description(typeof(ControlResources), "CjsSelectionBoxProxy_Description")]
    [TypeName("CjsSelectionBox")]
    [DisplayName("SelectionBox")]
    [Category("Controls")]
    public class CjsSelectionBoxProxy : CjsControlWithFontProxy
    {
        /// <summary>
        /// Until a setter assigns them, the fields keep the language defaults: null for the table
        /// and the strings, and 0 for the selected index.
        /// </summary>
        private TableData _content;
        private string _displayColumn;
        private string _valueColumn;
        private int _selectedIndex;
        private string _selectedValue;
        private string _toolTip;

        [Bindable]
        [Saved]
        [Category(typeof(ControlResources), "CjsSelectionBoxProxy_Props_Content_Category")]
        [DisplayName("Content")]
        [TypeEditor("webhmi_listeditor")]
        [Published(Cognex.Designer.Core.Tags.TagCreationOption.Required)]
        [Editable(Editable.True)]
        public TableData Content
        {
            get
            {
                return _content;
            }
            set
            {
                // Static object.Equals accepts null on either side. Whether a different TableData
                // instance with the same rows counts as unchanged depends on TableData's own
                // Equals.
                if (!Equals(value, _content))
                {
                    _content = value;
                    // The literal passed to NotifyChange must match the property name exactly, so
                    // renaming the property means changing this string too.
                    NotifyChange("Content");
                }
            }
        }

        
        [Bindable]
        [Saved]
        [Category(typeof(ControlResources), "CjsSelectionBoxProxy_Props_DisplayColumn_Category")]
        [DisplayName("Display Column")]
        [Editable(Editable.True)]
        public string DisplayColumn
        {
            get
            {
                return _displayColumn;
            }
            set
            {
                // String != compares text, so reassigning equal text raises no notification, while
                // null and an empty string count as different.
                if (value != _displayColumn)
                {
                    _displayColumn = value;
                    NotifyChange("DisplayColumn");
                }
            }
        }

       
        [Bindable]
        [Saved]
        [Category(typeof(ControlResources), "CjsSelectionBoxProxy_Props_ValueColumn_Category")]
        [DisplayName("Value Column")]
        [Editable(Editable.True)]
        public string ValueColumn
        {
            get
            {
                return _valueColumn;
            }
            set
            {
                if (value != _valueColumn)
                {
                    _valueColumn = value;
                    NotifyChange("ValueColumn");
                }
            }
        }

        
        [Bindable]
        [Saved]
        [Category(typeof(ControlResources), "CjsSelectionBoxProxy_Props_SelectedIndex_Category")]
        [DisplayName("Selected Index")]
        [Published(Cognex.Designer.Core.Tags.TagCreationOption.Required)]
        [Editable(Editable.True)]
        public int SelectedIndex
        {
            get
            {
                return _selectedIndex;
            }
            set
            {
                // Any int is stored, including -1 or an index past the last row of Content.
                // Nothing here checks the range or updates SelectedValue to match.
                if (value != _selectedIndex)
                {
                    _selectedIndex = value;
                    NotifyChange("SelectedIndex");
                }
            }
        }
        
        [Bindable]
        [Saved]
        [Category(typeof(ControlResources), "CjsSelectionBoxProxy_Props_SelectedValue_Category")]
        [DisplayName("Selected Value")]
        [Editable(Editable.True)]
        [TypeEditor("webhmi_disabled")]
        [Published(Cognex.Designer.Core.Tags.TagCreationOption.Required)]
        public string SelectedValue
        {
            get
            {
                return _selectedValue;
            }
            set
            {
                // Setting SelectedValue leaves SelectedIndex as it was. For example, assigning "B"
                // while SelectedIndex is 0 keeps the index at 0.
                if (value != _selectedValue)
                {
                    _selectedValue = value;
                    NotifyChange("SelectedValue");
                }
            }
        }
        
        
        
        [Saved]
        [Bindable]
        [Category(typeof(ControlResources), "CjsSelectionBoxProxy_Props_ToolTip_Category")]
        [DisplayName("ToolTip")]
        [Editable(Editable.True)]
        public string ToolTip
        {
            get
            {
                return _toolTip;
            }
            set
            {
                if (value != _toolTip)
                {
                    _toolTip = value;
                    NotifyChange("ToolTip");
                }
            }
        }


        
        /// <summary>
        /// The new modifier hides the base CornerRadius so this declaration can carry [Saved].
        /// Reads and writes go straight to base, so any notification comes only from the base
        /// setter. Code holding a base-typed reference uses the base property directly.
        /// </summary>
        [Saved]
        public new int CornerRadius
        {
            get
            {
                return base.CornerRadius;
            }
            set
            {
                base.CornerRadius = value;
            }
        }
        
        /// <summary>
        /// Follows the same forwarding pattern as CornerRadius, adding [Saved] to the base
        /// CornerRadiusUnit.
        /// </summary>
        [Saved]
        public new CjsCornerRadiusUnit CornerRadiusUnit
        {
            get
            {
                return base.CornerRadiusUnit;
            }
            set
            {
                base.CornerRadiusUnit = value;
            }
        }
    }
}
