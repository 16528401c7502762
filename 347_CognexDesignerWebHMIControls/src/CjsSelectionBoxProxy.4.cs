/*
 * Holds the design-time state of a selection box control: a table of choices, the names of the
 * columns used for its text and its value, the current selection and a tooltip. Every setter
 * follows one pattern. It compares the new value with the stored one using the static Equals. Only
 * when they differ does it store the value and call NotifyChange with the property name, so
 * assigning an unchanged value raises nothing. The corner radius settings are kept in the base
 * class and only redeclared here with extra attributes.
 */
using System;
using System.Composition;
using System.Windows;

using Cognex.Diagnostics;
using Cognex.Designer.Core;
using Cognex.Designer.Database;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Resources;

namespace Cognex.Designer.WebHMI.Controls
{
    [DisplayName("SelectionBox")]
    [Category("Controls")]
    [TypeName("CjsSelectionBox")]
    [Description(typeof(ControlResources), "CjsSelectionBoxProxy_Description")]
    [DefaultComponentName("SelectionBox")]
    public class CjsSelectionBoxProxy : CjsControlWithFontProxy
    {
        /// <summary>
        /// The table of choices. Nothing here checks that DisplayColumn or ValueColumn name columns
        /// that exist in it.
        /// </summary>
        private TableData _content;
        private string _displayColumn;
        private string _valueColumn;
        private int _selectedIndex;
        private string _selectedValue;
        private string _toolTip;

        #region Properties

        [Saved]
        [Bindable]
        [Editable(true)]
        [DisplayName("Content")]
        [Category(typeof(ControlResources), "CjsSelectionBoxProxy_Props_Content_Category")]
        [Published(TagCreationOption.ReadWrite)]
        [TypeEditor("webhmi_listeditor")]
        public TableData Content {
            get { return _content; }
            set {
                // The static two-argument Equals treats two nulls as equal and otherwise calls
                // value.Equals(_content). Whether a new TableData counts as a change therefore
                // depends on how that type defines equality.
                if (!Equals(value, _content))
                {
                    _content = value;
                    NotifyChange(nameof(Content));
                }
            }
        }

        [Saved]
        [Bindable]
        [Editable(true)]
        [DisplayName("Display Column")]
        [Category(typeof(ControlResources), "CjsSelectionBoxProxy_Props_DisplayColumn_Category")]
        public string DisplayColumn {
            get { return _displayColumn; }
            set {
                // Column names are stored as given, so null, empty or unknown names are all
                // accepted.
                if (!Equals(value, _displayColumn)) {
                    _displayColumn = value;
                    NotifyChange(nameof(DisplayColumn));
                }
            }
        }

        [Saved]
        [Bindable]
        [Editable(true)]
        [DisplayName("Value Column")]
        [Category(typeof(ControlResources), "CjsSelectionBoxProxy_Props_ValueColumn_Category")]
        public string ValueColumn {
            get { return _valueColumn; }
            set {
                if (!Equals(value, _valueColumn)) {
                    _valueColumn = value;
                    NotifyChange(nameof(ValueColumn));
                }
            }
        }

        [Saved]
        [Bindable]
        [Editable(true)]
        [DisplayName("Selected Index")]
        [Category(typeof(ControlResources), "CjsSelectionBoxProxy_Props_SelectedIndex_Category")]
        [Published(TagCreationOption.ReadWrite)]
        public int SelectedIndex {
            get { return _selectedIndex; }
            set {
                // For ints, Equals compares the boxed values, so setting 3 when the index is
                // already 3 raises no notification. The index is not checked against the number of
                // rows, and setting it does not touch SelectedValue.
                if (!Equals(value, _selectedIndex)) {
                    _selectedIndex = value;
                    NotifyChange(nameof(SelectedIndex));
                }
            }
        }

        [Saved]
        [Bindable]
        [Editable(true)]
        [DisplayName("Selected Value")]
        [Category(typeof(ControlResources), "CjsSelectionBoxProxy_Props_SelectedValue_Category")]
        [Published(TagCreationOption.ReadWrite)]
        [TypeEditor("webhmi_disabled")]
        public string SelectedValue {
            get { return _selectedValue; }
            set {
                // Independent of SelectedIndex: setting either one leaves the other field
                // unchanged in this class.
                if (!Equals(value, _selectedValue)) {
                    _selectedValue = value;
                    NotifyChange(nameof(SelectedValue));
                }
            }
        }

        [Saved]
        [Bindable]
        [Editable(true)]
        [DisplayName("ToolTip")]
        [Category(typeof(ControlResources), "CjsSelectionBoxProxy_Props_ToolTip_Category")]
        public string ToolTip {
            get { return _toolTip; }
            set {
                if (!Equals(value, _toolTip)) {
                    _toolTip = value;
                    NotifyChange(nameof(ToolTip));
                }
            }
        }

        #region Location and Position

        /// <summary>
        /// The getter and setter forward to the base member, so the value lives in the base class.
        /// This declaration hides the base property in order to carry the Saved attribute.
        /// </summary>
        [Saved]
        public int CornerRadius {
            get { return base.CornerRadius; }
            set { base.CornerRadius = value; }
        }

        /// <summary>
        /// Forwards to the base member in the same way as CornerRadius, for the unit of the radius.
        /// </summary>
        [Saved]
        public CjsCornerRadiusUnit CornerRadiusUnit {
            get { return base.CornerRadiusUnit; }
            set { base.CornerRadiusUnit = value; }
        }

        #endregion Location and Position

        #endregion Properties
    
    }
}
