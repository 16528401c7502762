/*
 * Adds a Help menu entry that asks the injected help system to show the user guide, logging and
 * reporting any failure instead of letting it escape the command.
 */
using System;
using System.Composition;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.Documentation;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.VisionPro.IDE.Internal.Actions.Help
{
	// The namespace Cognex.Designer.Resources would take the name Resources before the file's usings.
	using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources;
	[Export(typeof(IMenuAction))]
	internal class DesignerUserGuideMenuAction : MenuActionBase
	{
		private readonly ILogger _log;
		private readonly IHelpSystem _helpSystem;

		[ImportingConstructor]
		public DesignerUserGuideMenuAction(IHelpSystem helpSystem)
		{
			_helpSystem = helpSystem;
			DisplayName = Resources.CognexDesignerUserGuide;
			Path = "Help\\CognexDesignerUserGuide";
			Position = 0.1;
			ActionType = ActionType.MenuItem;
			// This logger name is the same string the other Help actions use, so their warnings
			// share one category.
			_log = LogManager.GetLogger("Cognex.Designer.VisionPro.IDE.Internal.Actions");
		}

		protected override bool CanExecute(object obj)
		{
			return true;
		}

		protected override void OnExecute(object obj)
		{
			// Every exception type is caught here; the full exception goes to the log while the
			// user sees only a fixed message.
			try
			{
				_helpSystem.ShowHelp();
			}
			catch (Exception ex)
			{
				_log.WarnException("Exception in opening help documentation.", ex);
				MessageBoxHelper.ShowError(Resources.ErrorOpeningCognexDesignerUserGuide, Resources.Error);
			}
		}
	}
}
