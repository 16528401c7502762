/*
 * Adds a Help entry that passes the support web address from HelpSystem to Process.Start, logging
 * and reporting the error when a FileNotFoundException occurs.
 */
using System.Composition;
using System.Diagnostics;
using System.IO;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.VisionPro.IDE.Exports.Internal;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.VisionPro.IDE.Internal.Actions.Help
{
	// The namespace Cognex.Designer.Resources would take the name Resources before the file's usings.
	using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources;
	[Export(typeof(IMenuAction))]
	internal class WebSupportMenuAction : MenuActionBase
	{
		private readonly ILogger _log;

		public WebSupportMenuAction()
		{
			base.Path = "Help\\SupportPage";
			_log = LogManager.GetLogger("Cognex.Designer.VisionPro.IDE.Internal.Actions");
			base.DisplayName = Resources.SupportOnWeb;
			base.Position = 0.3;
			base.ActionType = ActionType.MenuItem;
		}
		protected override bool CanExecute(object obj)
		{
			return true;
		}

		protected override void OnExecute(object obj)
		{
			// Only FileNotFoundException is handled; other exceptions thrown by Process.Start
			// leave this method.
			try
			{
				// AbsoluteUri gives the full, escaped form of the address, which is also the text
				// the error message shows.
				Process.Start(HelpSystem.SupportWebLink.AbsoluteUri);
			}
			catch (FileNotFoundException ex)
			{
				_log.WarnException("exception: ", ex);
				MessageBoxHelper.ShowError(string.Format(Resources.ErrorNavigatingTo0, HelpSystem.SupportWebLink.AbsoluteUri), Resources.Error);

			}
		}
	}
}
