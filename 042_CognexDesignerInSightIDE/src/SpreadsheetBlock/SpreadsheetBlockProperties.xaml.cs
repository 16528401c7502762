/*
 * Binds this panel to the active spreadsheet editor and turns the end of a cell-name edit into a
 * commit or revert on that row's entry.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Extensions;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock
{
	/// <summary>
	/// Interaction logic for SpreadsheetBlockProperties.xaml
	/// </summary>
	public partial class SpreadsheetBlockProperties : EditorContent
	{
		public SpreadsheetBlockProperties( IDevEnvModeProvider modeProvider ) : base( modeProvider )
		{
			InitializeComponent();
		}

		protected override void OnEditorChanged()
		{
			base.OnEditorChanged();
			// The 'as' cast leaves the data context null when the active editor is not a
			// SpreadsheetEditor.
			DataContext = ActiveEditor as SpreadsheetEditor;
		}

		private void CellNameDataGrid_CellEditEnding( object sender , DataGridCellEditEndingEventArgs e )
		{
			if ( CellNameColumn == e.Column )
			{
				var parent = (DependencyObject)e.EditingElement;
				if ( null == parent ) return;

				// The editing element takes on the row's data context, so this reads that row's
				// entry; rows holding any other type are ignored.
				var cellNameEntry = parent.GetValue( DataContextProperty ) as CellNameEntry;
				if ( null == cellNameEntry ) return;

				// DataGridEditAction has only Commit and Cancel, so a cancelled edit reverts the
				// name.
				if ( DataGridEditAction.Commit == e.EditAction )
				{
					cellNameEntry.CommitEditableNameCommand.SafeExecute();
				}
				else
				{
					cellNameEntry.RevertEditableNameCommand.SafeExecute();
				}
			}
		}
	}
}
