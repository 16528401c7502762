using System;

using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI
{
  /// <summary>
  /// Column that edits through the grouped multi-column drop-down instead of the base single-list
  /// editor.
  /// </summary>
  public class GridViewIndicatedMultiComboBoxColumn : GridViewIndicatedComboBoxColumn
  {
    public GridViewIndicatedMultiComboBoxColumn()
    {
      DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
    }

    public GridViewIndicatedMultiComboBoxColumn(string fieldName)
      : base(fieldName)
    {
      DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
    }

    public GridViewIndicatedMultiComboBoxColumn(string uniqueName, string fieldName)
      : base(uniqueName, fieldName)
    {
      DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
    }

    /// <summary>Gets the default editor, a multi column dropdown list editor.</summary>
    public override IInputEditor GetDefaultEditor()
    {
      // This type must match the one returned by GetDefaultEditorType.
      var editor = new MultiColumnDropDownListElement();

      return editor;
    }

    /// <summary>Initializes the editor.</summary>
    /// <param name="editor">The <see cref="MultiColumnDropDownListElement"/> instance to initialize.</param>
    public override void InitializeEditor(IInputEditor editor)
    {
      // The base initialization is not called, so editors that are not a
      // RadMultiColumnComboBoxElement get no initialization at all.
      var richBox = editor as RadMultiColumnComboBoxElement;
      if (richBox != null)
      {
        // The popup grid shares the hosting control's BindingContext so both bind through the same
        // currency managers. It is assigned only when the two differ.
        if (richBox.EditorControl.BindingContext != richBox.ElementTree.Control.BindingContext)
        {
          richBox.EditorControl.BindingContext = richBox.ElementTree.Control.BindingContext;
        }
        // RadGridFilteringRowElement does not raise the ValueChanging event when MultiColumnDropDownList editor eddits
        // in a filter control, so we have to do this to make the filter work.
        // In the regular cell context we have to keep the DataSource to make the underlying items highlight.
        if (richBox.EditorElement.Parent is GridFilterCellElement && FilteringMode == GridViewFilteringMode.DisplayMember)
        {
          // The data source is cleared first so the members change while unbound, then rebound. In
          // a filter cell the value member is the display member, so the filter compares display
          // text.
          richBox.DataSource = null;
          richBox.ValueMember = DisplayMember;
          richBox.DisplayMember = DisplayMember;
          richBox.DataSource = DataSource;
        }
        else if (richBox.DataSource != DataSource || richBox.DisplayMember != DisplayMember || richBox.ValueMember != ValueMember)
        {
          richBox.DataSource = null;
          richBox.DisplayMember = DisplayMember;
          richBox.ValueMember = ValueMember;
          richBox.DataSource = DataSource;
        }
        // This fixes a problem where the grouped popup opens with an item selected instead of the first item.
        richBox.EditorControl.CurrentRow = null;
        richBox.AutoCompleteMode = AutoCompleteMode;
        richBox.DropDownStyle = DropDownStyle;
      }
    }

    /// <summary>Gets the type of the default editor.</summary>
    /// <returns>The type of the default editor.</returns>
    public override Type GetDefaultEditorType()
    {
      return typeof(MultiColumnDropDownListElement);
    }
  }
}
