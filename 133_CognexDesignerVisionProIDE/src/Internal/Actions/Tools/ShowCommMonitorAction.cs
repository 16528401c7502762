/*
 * Adds an always-enabled menu entry that asks the document manager to show the CommCardMonitor
 * tool window, found by its view model's static ID.
 */
using System.Composition;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.VisionPro.IDE.Internal.ToolWindows.CommCardMonitor;

namespace Cognex.Designer.VisionPro.IDE.Internal.Actions.Tools
{
	[Export(typeof(IMenuAction))]
	internal class ShowCommMonitorAction : MenuActionBase
	{
		private readonly IDocumentManager _documentManager;

		protected override bool CanExecute(object obj)
		{
			return true;
		}

		protected override void OnExecute(object obj)
		{
			_documentManager.ShowToolWindow(CommCardMonitorToolViewModel.StaticId);
		}
	}
}
