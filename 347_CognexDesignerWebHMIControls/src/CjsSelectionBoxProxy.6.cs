using System;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Database;
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls {
  /// <summary>
  /// Represents the a proxy of the SelectionBox control.
  /// </summary>
  [CategoryAttribute("Controls")]
  [DisplayName("SelectionBox")]
  [DefaultComponentName("SelectionBox")]
  [Description(typeof(ControlResources), "CjsSelectionBoxProxy_Description")]
  [TypeName("CjsSelectionBox")]
  public class CjsSelectionBoxProxy : CjsControlWithFontProxy {

    /// <summary>
    /// Saved designer settings for the drop-down; each setter below raises a change notice only
    /// when the new value differs from the stored one, so reassigning an equal value stays silent.
    /// </summary>
    private TableData _content;
    private string _displayColumn;
    private string _valueColumn;
    private int _selectedIndex;
    private string _selectedValue;
    private string _toolTip;

    /// <summary>
    /// The content of SelectionBox.
    /// </summary>
    [Bindable()]
    [Category("Frequently Used")]
    [DisplayName("Content")]
    [Editable(EditableAttribute.EditValueModes.HiddenInComponentEditor)]
    [Published(TagCreationOption.AllowRead)]
    [TypeEditor("webhmi_listeditor")]
    [Saved]
    public TableData Content {
      get {
        return _content;
      }
      set {
        // Equals on TableData falls back to reference comparison unless that type overrides it, so
        // a new table with identical rows still counts as a change and notifies.
        if (!Equals(value, _content)) {
          _content = value;
          NotifyChange("Content");
        }
      }
    }
    /// <summary>
    /// The column from the content to display
    /// </summary>
    [Bindable]
    [Category("Frequently Used")]
    [DisplayName("Display Column")]
    [Editable(EditableAttribute.EditValueModes.HiddenInComponentEditor)]
    [Saved]
    public string DisplayColumn {
      get {
        return _displayColumn;
      }
      set {
        // The column names are compared as strings with no check against the columns of Content,
        // so a name missing from the table is accepted.
        if (!Equals(value, _displayColumn)) {
          _displayColumn = value;
          NotifyChange("DisplayColumn");
        }
      }
    }
    /// <summary>
    /// The column from the content to use as value
    /// </summary>
    [Bindable]
    [Category("Frequently Used")]
    [DisplayName("Value Column")]
    [Editable(EditableAttribute.EditValueModes.HiddenInComponentEditor)]
    [Saved]
    public string ValueColumn {
      get {
        return _valueColumn;
      }
      set {
        if (!Equals(value, _valueColumn)) {
          _valueColumn = value;
          NotifyChange("ValueColumn");
        }
      }
    }
    /// <summary>
    /// The index of the selected option starting from 0.
    /// </summary>
    [Bindable]
    [Category("Content")]
    [DisplayName("Selected Index")]
    [Editable(EditableAttribute.EditValueModes.HiddenInComponentEditor)]
    [Published(TagCreationOption.AllowRead)]
    [Saved]
    public int SelectedIndex {
      get {
        return _selectedIndex;
      }
      set {
        // Boxed int comparison; assigning the same index again raises no notice, so listeners see
        // each distinct index once.
        if (!Equals(value, _selectedIndex)) {
          _selectedIndex = value;
          NotifyChange("SelectedIndex");
        }
      }
    }
    /// <summary>
    /// The value of the currently selected option.
    /// </summary>
    [Bindable]
    [Category("Content")]
    [DisplayName("Selected Value")]
    [Editable(EditableAttribute.EditValueModes.HiddenInComponentEditor)]
    [Published(TagCreationOption.AllowRead)]
    [TypeEditor("webhmi_disabled")]
    [Saved]
    public string SelectedValue {
      get {
        return _selectedValue;
      }
      set {
        // SelectedValue is stored separately from SelectedIndex, and setting one never updates the
        // other here.
        if (!Equals(value, _selectedValue)) {
          _selectedValue = value;
          NotifyChange("SelectedValue");
        }
      }
    }
    /// <summary>
    /// Sets the tool tip text on mouse hover.
    /// </summary>
    [Bindable()]
    [Category("Common")]
    [DisplayName("ToolTip")]
    [Editable(EditableAttribute.EditValueModes.HiddenInComponentEditor)]
    [Saved]
    public string ToolTip {
      get {
        return _toolTip;
      }
      set {
        if (!Equals(value, _toolTip)) {
          _toolTip = value;
          NotifyChange("ToolTip");
        }
      }
    }
    /// <summary>
    /// The corner radius in the unit specified by CornerRadiusUnit.
    /// </summary>
    [Saved()]
    public new int CornerRadius {
      // Redeclared with new only so the Saved attribute applies; storage and any notices stay in
      // the base property.
      get {
        return base.CornerRadius;
      }
      set {
        base.CornerRadius = value;
      }
    }
    /// <summary>
    /// The unit of CornerRadius.
    /// </summary>
    [Saved()]
    public new CjsCornerRadiusUnit CornerRadiusUnit {
      // Same pattern as CornerRadius: the value lives in the base class, this member only adds
      // Saved.
      get {
        return base.CornerRadiusUnit;
      }
      set {
        base.CornerRadiusUnit = value;
      }
    }
  }
}
