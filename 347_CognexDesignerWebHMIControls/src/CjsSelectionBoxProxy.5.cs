using Cognex.Designer.Core;
using Cognex.Designer.Database;
using Cognex.Designer.Sequences;

namespace Cognex.Designer.WebHMI.Controls
{
  /// <summary>
  /// This class defines a selection box in the designer environment.
  /// </summary>
  [Description( typeof( ControlResources ), "CjsSelectionBoxProxy_Description" )]
  [TypeName( "CjsSelectionBox" )]
  [DefaultComponentName( "SelectionBox" )]
  [DisplayName( "Selection Box" )]
  [Category( "User Inputs" )]
  public class CjsSelectionBoxProxy : CjsControlWithFontProxy
  {
    /// <summary>
    /// Content is not checked against DisplayColumn or ValueColumn here; those names may refer to
    /// columns the table does not have.
    /// </summary>
    private ITabularData _content;
    private string _displayColumn;
    private string _valueColumn;
    private int _selectedIndex = -1;
    private string _selectedValue;
    private string _toolTip;

    /// <summary>
    /// Gets or sets the content which should be shown in the selection box.
    /// </summary>
    /// <value>Element should implement the <see cref="ITabularData" /> interface.</value>
    /// <category>WebHMI_Selectionbox_Props_Content</category>
    /// <defaultValue>None</defaultValue>
    [Published]
    [Bindable]
    [Editable]
    [DisplayName( "Content" )]
    [Category( typeof( ControlResources ), "CjsSelectionBoxProxy_Props_Content_Category" )]
    [TypeEditor( "webhmi_listeditor" )]
    [Saved]
    public ITabularData Content
    {
      get
      {
        return _content;
      }
      set
      {
        // object.Equals falls back to the content's own Equals, so a new table that compares equal
        // to the current one raises no change notification.
        if (!object.Equals( value, _content ))
        {
          _content = value;
          NotifyChange( "Content" );
        }
      }
    }

    /// <summary>
    /// Gets or sets the display column for the Content. The item list combo box uses the column set as the displayed item.
    /// </summary>
    /// <value>The name of a column of the content.</value>
    /// <category>WebHMI_Selectionbox_Props_Content</category>
    /// <defaultValue>None</defaultValue>
    [Saved]
    [Editable]
    [Bindable]
    [DisplayName( "Display Column" )]
    [Category( typeof( ControlResources ), "CjsSelectionBoxProxy_Props_DisplayColumn_Category" )]
    public string DisplayColumn
    {
      get
      {
        return _displayColumn;
      }
      set
      {
        // Equal strings raise no notification; null and an empty string count as different values,
        // so switching between them does notify.
        if (!object.Equals( value, _displayColumn ))
        {
          _displayColumn = value;
          NotifyChange( "DisplayColumn" );
        }
      }
    }

    /// <summary>
    /// Gets or sets the value column for the Content. This determines the value written to the selected value when the user selects an item.
    /// </summary>
    /// <value>The name of a column of the content.</value>
    /// <category>WebHMI_Selectionbox_Props_Content</category>
    /// <defaultValue>None</defaultValue>
    [Editable]
    [Saved]
    [Bindable]
    [Category( typeof( ControlResources ), "CjsSelectionBoxProxy_Props_ValueColumn_Category" )]
    [DisplayName( "Value Column" )]
    public string ValueColumn
    {
      get
      {
        return _valueColumn;
      }
      set
      {
        // The same rule as DisplayColumn: only a real change of the column name is reported.
        if (!object.Equals( value, _valueColumn ))
        {
          _valueColumn = value;
          NotifyChange( "ValueColumn" );
        }
      }
    }

    /// <summary>
    /// The selected index of the selection box.
    /// </summary>
    /// <value>The default value is -1, which means that nothing is selected.</value>
    /// <hmi>Values can be read and set.</hmi>
    /// <category>WebHMI_Selectionbox_Props_Current</category>
    /// <defaultValue>-1</defaultValue>
    [Bindable]
    [Published]
    [Editable]
    [DisplayName( "Selected Index" )]
    [Category( typeof( ControlResources ), "CjsSelectionBoxProxy_Props_SelectedIndex_Category" )]
    [Saved]
    public int SelectedIndex
    {
      get
      {
        return _selectedIndex;
      }
      set
      {
        // SelectedIndex is not kept in step with SelectedValue or checked against the row count;
        // -1 or any index past the content is stored as given.
        if (value != _selectedIndex)
        {
          _selectedIndex = value;
          NotifyChange( "SelectedIndex" );
        }
      }
    }

    /// <summary>
    /// The value of the ValueColumn of the selected item. This string will not editable.
    /// </summary>
    /// <value>The content of the selected item in the selection box.</value>
    /// <hmi>Values can be read and set.</hmi>
    /// <category>WebHMI_Selectionbox_Props_Current</category>
    /// <defaultValue>None</defaultValue>
    [DisplayName( "Selected Value" )]
    [Bindable]
    [Editable]
    [Published]
    [Category( typeof( ControlResources ), "CjsSelectionBoxProxy_Props_SelectedValue_Category" )]
    [Saved]
    [TypeEditor( "webhmi_disabled" )]
    public string SelectedValue
    {
      get
      {
        return _selectedValue;
      }
      set
      {
        // SelectedValue changes only through this setter; picking a new SelectedIndex does not
        // update it here.
        if (!object.Equals( value, _selectedValue ))
        {
          _selectedValue = value;
          NotifyChange( "SelectedValue" );
        }
      }
    }

    /// <summary>
    /// Gets or sets a tool tip for the selection box.
    /// </summary>
    /// <value>Text string which is shown as a tool tip.</value>
    /// <category>WebHMI_Selectionbox_Props_Behavior</category>
    /// <defaultValue>None</defaultValue>
    [Editable]
    [Bindable]
    [Category( typeof( ControlResources ), "CjsSelectionBoxProxy_Props_ToolTip_Category" )]
    [Saved]
    [DisplayName( "ToolTip" )]
    public string ToolTip
    {
      get
      {
        return _toolTip;
      }
      set
      {
        if (!object.Equals( value, _toolTip ))
        {
          _toolTip = value;
          // ToolTip is saved and bindable but not published, unlike Content, SelectedIndex and
          // SelectedValue.
          NotifyChange( ("ToolTip") );
        }
      }
    }

    /// <summary>
    /// Gets or sets the corners radius attribute.
    /// </summary>
    /// <category>WebHMI_Shape_Props_Shape</category>
    /// <defaultValue>1</defaultValue>
    [Saved]
    public new int CornerRadius
    {
      // This redeclaration hides the base member only to add the Saved attribute; storage and
      // change reporting stay with the base property.
      get
      {
        return base.CornerRadius;
      }
      set
      {
        // Any change notification for the corner radius comes from the base setter, not from this
        // class.
        base.CornerRadius = value;
      }
    }

    /// <summary>
    /// Gets or sets the corners radius unit attribute.
    /// </summary>
    /// <category>WebHMI_Shape_Props_Shape</category>
    /// <defaultValue>RelativeToShape</defaultValue>
    [Saved]
    public new CjsCornerRadiusUnit CornerRadiusUnit
    {
      get
      {
        return base.CornerRadiusUnit;
      }
      // As with CornerRadius, this only adds Saved over the base property.
      set
      {
        base.CornerRadiusUnit = value;
      }
    }

    /// <summary>
    /// Initializes a new instance of the selection box.
    /// </summary>
    public CjsSelectionBoxProxy()
    {
    }
  }
}
