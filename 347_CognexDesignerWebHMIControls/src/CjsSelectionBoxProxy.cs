/*
 * Holds the designer-side settings of a selection box: a tabular Content source, the DisplayColumn
 * and ValueColumn strings, the selection as SelectedIndex and SelectedValue, and a tool tip. Each
 * setter skips an equal value; otherwise it stores the field and calls the inherited NotifyChange
 * with the property name written as a literal. The index and the value are stored independently:
 * nothing here derives one from the other or checks either against Content. CornerRadius and
 * CornerRadiusUnit are redeclared only to add Saved, and both forward to the inherited members.
 */
namespace Cognex.Designer.WebHMI.Controls
{
    using System.Runtime.CompilerServices;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Tags;

    [
    DefaultComponentName("SelectionBox"), DisplayName("Selection Box"), CategoryAttribute("User Inputs"), Description(typeof(ControlResources), "CjsSelectionBoxProxy_Description"), TypeName("CjsSelectionBox")
    ]
    public class CjsSelectionBoxProxy : CjsControlWithFontProxy
    {
        /// <summary>
        /// None of these fields has an initializer, so _content, the column names, _selectedValue
        /// and _toolTip start null, and _selectedIndex starts at 0, not -1.
        /// </summary>
        [AccessedThroughProperty("Content")]
        private Cognex.Designer.Database.ITabularData _content;
        [AccessedThroughProperty("DisplayColumn")]
        private string _displayColumn;
        [AccessedThroughProperty("ValueColumn")]
        private string _valueColumn;
        [AccessedThroughProperty("SelectedIndex")]
        private int _selectedIndex;
        [AccessedThroughProperty("SelectedValue")]
        private string _selectedValue;
        [AccessedThroughProperty("ToolTip")]
        private string _toolTip;

        [Category(typeof(ControlResources), "CjsSelectionBoxProxy_Props_Content_Category"), DisplayName("Content"), Published(TagCreationOption.POCO), Editable, TypeEditor("webhmi_listeditor"), Bindable, Saved]
        public Cognex.Designer.Database.ITabularData Content
        {
            get
            {
                return this._content;
            }
            set
            {
                // object.Equals uses reference equality unless the ITabularData implementation
                // overrides Equals, so assigning a new instance that holds the same rows still
                // notifies.
                if (object.Equals(value, this._content)) {
                    return;
                }
                this._content = value;
                // The name is a string literal rather than nameof, so renaming the property also
                // requires changing this literal; otherwise listeners receive the old name.
                this.NotifyChange("Content");
            }
        }

        [Category(typeof(ControlResources), "CjsSelectionBoxProxy_Props_DisplayColumn_Category"), DisplayName("Display Column"), Editable, Bindable, Saved]
        public string DisplayColumn
        {
            get
            {
                return this._displayColumn;
            }
            set
            {
                // The column name is not looked up in Content, so any string, including null or
                // one that names no column, is stored and notified.
                if (object.Equals(value, this._displayColumn)) {
                    return;
                }
                this._displayColumn = value;
                this.NotifyChange("DisplayColumn");
            }
        }

        [Category(typeof(ControlResources), "CjsSelectionBoxProxy_Props_ValueColumn_Category"), DisplayName("Value Column"), Editable, Bindable, Saved]
        public string ValueColumn
        {
            get
            {
                return this._valueColumn;
            }
            set
            {
                if (object.Equals(value, this._valueColumn)) {
                    return;
                }
                this._valueColumn = value;
                this.NotifyChange("ValueColumn");
            }
        }

        [Category(typeof(ControlResources), "CjsSelectionBoxProxy_Props_SelectedIndex_Category"), DisplayName("Selected Index"), Published(TagCreationOption.POCO), Editable, Bindable, Saved]
        public int SelectedIndex
        {
            get
            {
                return this._selectedIndex;
            }
            set
            {
                // There is no range check against Content: negative indices and indices past the
                // last row are stored as given. Setting the index leaves SelectedValue unchanged.
                if (object.Equals(value, this._selectedIndex)) {
                    return;
                }
                this._selectedIndex = value;
                this.NotifyChange("SelectedIndex");
            }
        }

        [Category(typeof(ControlResources), "CjsSelectionBoxProxy_Props_SelectedValue_Category"), DisplayName("Selected Value"), Published(TagCreationOption.POCO), Editable, Bindable, TypeEditor("webhmi_disabled"), Saved]
        public string SelectedValue
        {
            get
            {
                return this._selectedValue;
            }
            set
            {
                // For example, writing "A" when the value is already "A" returns early. A change
                // here does not move SelectedIndex.
                if (object.Equals(value, this._selectedValue)) {
                    return;
                }
                this._selectedValue = value;
                this.NotifyChange("SelectedValue");
            }
        }

        [Category(typeof(ControlResources), "CjsSelectionBoxProxy_Props_ToolTip_Category"), DisplayName("ToolTip"), Editable, Bindable, Saved]
        public string ToolTip
        {
            get
            {
                return this._toolTip;
            }
            set
            {
                if (object.Equals(value, this._toolTip)) {
                    return;
                }
                this._toolTip = value;
                this.NotifyChange("ToolTip");
            }
        }

        /// <summary>
        /// The new modifier hides the inherited CornerRadius rather than overriding it, so code
        /// holding a base-typed reference reaches the base member directly. Both accessors forward
        /// to base, which keeps storage and change handling there; the Saved attribute is the only
        /// addition.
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
        /// This follows the same forwarding pattern as CornerRadius, adding Saved to the inherited
        /// unit setting; a base-typed caller likewise bypasses this declaration.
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
