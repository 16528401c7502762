/*
 * Exported to composition as an IDocumentProvider, this provider for InSightToolBlock subjects
 * builds spreadsheet editors and their property and toolbox panels, all on the provider's
 * ModeProvider.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Database;
using Cognex.Designer.Editor;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.InSight;
using System.Composition;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock
{
	[Export(typeof(IDocumentProvider))]
	public partial class SpreadsheetDocumentProvider : DocumentProvider<InSightToolBlock>
	{
		protected override EditorContent GetPropertyEdit()
		{
			return new SpreadsheetBlockProperties(ModeProvider);
		}

		protected override EditorContent GetToolboxEdit()
		{
			return new ToolboxEdit(ModeProvider);
		}

		public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
		{
			// The object initializer assigns Subject only after the SpreadsheetEditor constructor
			// has run, so the constructor cannot see it.
			var c = new SpreadsheetEditor(ModeProvider, editorRegistry, spreadsheetDesign) { Subject = subject };
			return c;
		}
	}
}
