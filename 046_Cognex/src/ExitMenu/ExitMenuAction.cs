/*
 * Exports a MEF menu action for exiting: a Cancel-type item with a localized name and an exit
 * icon, which is always enabled and, when run, asks the window host service obtained through
 * AppServiceLocator to close.
 */
using System.Composition;
using AppHost;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.InSight.IDE.Properties;
using Cognex.Designer.Themes;
using Cognex.Explorer.Common.AppServices;

namespace ExitMenu
{
	[Export(typeof(IMenuAction))]
	internal class ExitMenuAction : MenuActionBase
	{
		[ImportingConstructor]
		public ExitMenuAction(IHostApplication hostApplication)
		{
			this.hostApplication = hostApplication;
			base.Path = ResourceStrings.sSu1hRQkJ(708);
			base.ActionType = ActionType.Cancel;
			base.DisplayName = Resources.E_xit;
			base.Image = Images.ExitIcon;
			base.Position = 3.1;
		}

		protected override void OnExecute(object parameter)
		{
			// AppServiceLocator must already hold an app service here; this passes false, whereas
			// HostApplicationShell.CloseApplication passes true.
			AppServiceLocator.GetAppService().GetService<IWindowHostService>().RequestClose(false);
		}

		protected override bool CanExecute(object parameter)
		{
			// Enabled whatever the parameter is.
			return true;
		}

		private readonly IHostApplication hostApplication;
	}
}
