/*
 * Edits a string-to-string dictionary through an advanced editor whose content reads "Expand". The
 * click handler opens a modal list window centred on the editor's window and seeded with the
 * current value. It writes the window's value back only when the dialog is accepted.
 */
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.Internal.Windows;
using System;
using System.Collections.Generic;
using System.Windows;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
  internal class ListEditor : AdvancedTypeEditor
  {
    public override void Attach(object initialValue, Type expectedDataType, object[] options)
    {
      base.Attach(initialValue, expectedDataType, options);
    }

    protected override void SetControlProperties()
    { 
      base.SetControlProperties();
      Editor.contentHost.Content = "Expand";
    }
    private void Editor_ExpandButtonClicked(object sender, EventArgs e)
    {
      var dialog = new ListEditorWindow();
      dialog.Owner = Window.GetWindow(Editor);
      // The cast throws if the current value is not a Dictionary<string, string>.
      dialog.Value = (Dictionary<string, string>)this.GetValue();
      dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
      // ShowDialog returns a nullable bool, and cancelling or closing leaves Editor.Value
      // unchanged.
      if (dialog.ShowDialog() == true)
      {
        Editor.Value = dialog.Value;
      }
    }
  }
}
