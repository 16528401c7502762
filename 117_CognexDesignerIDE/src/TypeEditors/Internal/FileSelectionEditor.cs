/*
 * An advanced editor that opens a file dialog when its expand button is clicked and writes the
 * chosen path into both the editor's Value and its hosted content. The handler is subscribed once
 * in the constructor, and Attach shows the initial value.
 */
using Microsoft.Win32;
using System;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Core;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
  [ExportTypeEditor("file", new Type[] { }) ]
  internal class FileSelectionEditor : AdvancedTypeEditor
  {
    public FileSelectionEditor()
    {
      this.Editor.ExpandClicked += new EventHandler(this.OnEditorOnExpandClicked);
    }

    public override void Attach(object initialValue, Type expectedDataType, object[] options)
    {
      base.Attach(initialValue, expectedDataType, options);
      Editor.HostedContent = initialValue;
    }

    protected override void SetControlProperties()
    {
      base.SetControlProperties();
    }

    private void OnEditorOnExpandClicked(object sender, EventArgs e)
    {
      OpenFileDialog openFileDialog = new OpenFileDialog();
      // Options[0] is the dialog filter, so at least one option must exist before expanding.
      openFileDialog.Filter = Convert.ToString(Options[0]);
      bool? nullable = openFileDialog.ShowDialog();
      // Cancelling or closing the dialog returns false or null, leaving the current value
      // unchanged.
      if (!nullable.GetValueOrDefault())
        return;
      this.Editor.Value = openFileDialog.FileName;
      this.Editor.HostedContent = openFileDialog.FileName;
    }
  }
}
