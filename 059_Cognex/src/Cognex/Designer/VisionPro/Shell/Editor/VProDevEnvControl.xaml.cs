/*
 * Hosts the VisionPro development environment as a document. On start it publishes its app
 * service, loads resources, reads logging settings from a file beside the assembly and builds the
 * start page view model. It then either loads a project straight from the startup options or shows
 * the start page. Saving switches to design mode, saves the project and shuts the host down, and
 * stopping disposes the service locator.
 */
using System;
using System.IO;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.Common;
using Cognex.Designer.VisionPro.Common.Internal;
using Cognex.Designer.VisionPro.IDE.Exports;
using Cognex.Designer.VisionPro.IDE.Exports.Internal;
using Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection;
using Cognex.Designer.VisionPro.IDE.Internal.StartPage;
using Cognex.Designer.VisionPro.Implementation;
using Cognex.Designer.VisionPro.Shell.Editor.Exports;
using Cognex.Documentation;
using Cognex.Explorer.Integration;
using Cognex.ServiceLocator;
using NLog;
using NLog.Config;
using Startup;

namespace Cognex.Designer.VisionPro.Shell.Editor
{
	public partial class VProDevEnvControl : DocumentBase
	{
		private StartPageViewModel startPageViewModel;

		public VProDevEnvControl()
		{
			this.InitializeComponent();
		}

		private void OnProjectChanged(ProjectDescriptor project)
		{
			base.Title = project.DisplayName;
			this.ToolTip = project.ProjectPath;
		}

		/// <summary>
		/// Follows startup completion rather than edits, so once startup is complete this is always
		/// true.
		/// </summary>
		public override bool HasChanges
		{
			get { return BootStrapper.IsStartUpComplete; }
		}

		protected override void OnSaveChanges()
		{
			// A save may be requested from another thread. The method is re-run synchronously on
			// the UI thread, and the off-thread call then returns without doing the work twice.
			if (!this.Dispatcher.CheckAccess())
			{
				this.Dispatcher.Invoke(new Action(this.OnSaveChanges));
				return;
			}
			IDevEnvModeProvider instance = Locator.Current.GetInstance<IDevEnvModeProvider>(null);
			bool flag = instance.Mode == DevEnvMode.Design;
			// Any mode other than Design is switched to Design before the project is saved.
			if (!flag)
			{
				instance.ChangeMode(DevEnvMode.Design);
			}
			Locator.Current.GetInstance<IProjectDialogService>(null).Save();
			// Shutdown comes after the save; the host's shutdown-complete handler then closes the
			// window through Shell.AppHost.
			Locator.Current.GetInstance<IHostApplication>(null).Shutdown();
		}

		protected override void OnStarted()
		{
			base.OnStarted();
			// This must come before shutdown, because ShellHostApplication.OnShutdownComplete
			// reads Shell.AppHost.
			Shell.AppHost = this.AppHost;
			BootStrapper.LoadResources();

			base.Title = Titles.DEVICE_COMMISSION;
			LogManager.Configuration = new XmlLoggingConfiguration(Path.Combine(new FileInfo(this.GetType().Assembly.Location).DirectoryName, "dlls.nlog.config"));
			IdeSystemInformation ideSystemInformation = new IdeSystemInformation();
			ideSystemInformation.ExecutingAssembly = base.GetType().Assembly;
			// This has to be set before ShellStartupInfo is constructed, because its constructor
			// copies these arguments into its options.
			ShellStartupInfo.StartupArguments = this.ExecutingArguments;
			ShellStartupInfo startupInfo = new ShellStartupInfo();
			IWindowManager windowManager = new ShellWindowManager();
			IHelpSystem helpSystem = new HelpSystem();
			this.startPageViewModel = new StartPageViewModel(ContentHost, ideSystemInformation, new VisionProUserFolders(ideSystemInformation), windowManager, startupInfo, helpSystem);
			this.startPageViewModel.ProjectChanged += this.OnProjectChanged;
			// When this option is present, the project loads at once and the start page view is
			// never assigned to the content host.
			if (startupInfo.Exists(Constants.GIG5000_OPTION))
			{
				ProjectLoadParameters loadParameters = ProjectLoadParameters.CreateFromStartupInfo(startupInfo);
				this.startPageViewModel.LoadProject(loadParameters);
				return;
			}
			this.ContentHost.Content = new StartPageView
			{
				DataContext = this.startPageViewModel
			};
		}

		protected override void OnStopped()
		{
			base.OnStopped();
			// The locator is disposed only when it implements IDisposable.
			IDisposable disposable = Locator.Current as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
		}
	}
}
