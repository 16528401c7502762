/*
 * Adds a Help entry that opens a README file located through the WkMvReg environment variable,
 * logging and reporting any failure to start it.
 */
using System;
using System.Composition;
using System.Diagnostics;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Core;
using Cognex.Designer.VisionPro.IDE.Exports.Internal;

namespace Cognex.Designer.VisionPro.IDE.Internal.Actions.Help
{
	// The namespace Cognex.Designer.Resources would take the name Resources before the file's usings.
	using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources;
	[Export(typeof(IMenuAction))]
	internal class VisionProDocumentationMenuAction : MenuActionBase
	{
		private readonly ILogger _log = LogManager.GetLogger("Cognex.Designer.VisionPro.IDE.Internal.Actions");

		/// <summary>
		/// Expanded once when the type is initialised; if WkMvReg is undefined,
		/// ExpandEnvironmentVariables leaves the placeholder as it is and that literal text is what
		/// Process.Start receives.
		/// </summary>
		private static readonly string MachineVisionGuideUri = Environment.ExpandEnvironmentVariables(@"%WkMvReg%/README.md");

		[ImportingConstructor]
		public VisionProDocumentationMenuAction(ISystemInformation systemInformation)
		{
			// Both the menu text and the menu path are built from HelpSystem's brand name, so the
			// path follows that name.
			base.DisplayName = string.Format(Resources._0OnlineDocumentation, HelpSystem.CognexDesignerBrandName);
			base.Path = "Help\\" + HelpSystem.CognexDesignerBrandName + "OnlineDocumentation";
			base.Position = 1.3;
			base.ActionType = ActionType.WebNavigation;
		}
		protected override bool CanExecute(object obj)
		{
			return true;
		}


		protected override void OnExecute(object obj)
		{
			// Any exception is caught; the error message names the expanded path, so the user can
			// see which location was tried.
			try
			{
				Process.Start(MachineVisionGuideUri);

			}
			catch (Exception ex)
			{
				_log.WarnException("Exception in opening help documentation.", ex);
				MessageBoxHelper.ShowError(string.Format(Resources.ErrorNavigatingTo0, MachineVisionGuideUri), Resources.Error);

			}
		}
	}
}
