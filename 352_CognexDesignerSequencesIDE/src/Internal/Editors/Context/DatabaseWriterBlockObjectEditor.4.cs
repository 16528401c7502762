/*
 * Opens a configuration dialog seeded with the database writer block's current table, and writes
 * the chosen table back to the block only when the dialog is accepted with a different name.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Sequences.IDE.Internal.Windows;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.UI.Utils;
using System.Composition;
using System.Windows;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
  [Export(typeof (IObjectEditor))]
  internal class DatabaseWriterBlockObjectEditor : ObjectEditor<DataBaseWriterBlock>
  {
    [ImportingConstructor]
    public DatabaseWriterBlockObjectEditor(IDevEnvModeProvider modeProvider)
      : base(modeProvider, false)
    {
    }

    public override void Open(IApplicationComponent subject, string path = "")
    {
      DatabaseWriterConfiguration writerConfiguration = new DatabaseWriterConfiguration();
      string selectedTable = ((DataBaseWriterBlock) subject).SelectedTable;
      writerConfiguration.SelectedTable = selectedTable;
      bool? nullable = WindowManager.ShowCenteredDialog((Window) writerConfiguration);
      bool flag = true;
      // Returns unless the dialog result is exactly true, so false or null leaves the block alone.
      // It also returns when the name is unchanged by ordinal string comparison, so the setter
      // never runs for a no-op.
      if (!(nullable.GetValueOrDefault() == flag & nullable.HasValue) || string.Equals(selectedTable, writerConfiguration.SelectedTable))
        return;
      ((DataBaseWriterBlock) subject).SelectedTable = writerConfiguration.SelectedTable;
    }
  }
}
