using System.ComponentModel;
using System.Windows.Forms;

namespace Cognex.InSight.EZBuilderView.Controls
{
  // The designer-placed controls of the EasyBuilder panes (the forms' InitializeComponent creates
  // them). They are the plain Windows Forms controls that EasyBuilderControlFactory makes for the
  // panes it builds in code, so both kinds look alike.

  /// <summary>A caption on an EasyBuilder pane.</summary>
  [ToolboxItem(true)]
  public class EZLabel : System.Windows.Forms.Label
  {
  }

  /// <summary>A push button on an EasyBuilder pane.</summary>
  [ToolboxItem(true)]
  public class EZButton : System.Windows.Forms.Button
  {
  }

  /// <summary>A check box on an EasyBuilder pane.</summary>
  [ToolboxItem(true)]
  public class EZCheckBox : System.Windows.Forms.CheckBox
  {
  }

  /// <summary>A drop-down list on an EasyBuilder pane.</summary>
  [ToolboxItem(true)]
  public class EZComboBox : System.Windows.Forms.ComboBox
  {
  }

  /// <summary>A text box on an EasyBuilder pane.</summary>
  [ToolboxItem(true)]
  public class EZTextBox : System.Windows.Forms.TextBox
  {
  }
}
