/*
 * Runs the IDE host's startup and shutdown handling. On load it first runs any pending post-load
 * project upgraders and then restores the Automation layout. When either of two startup entries is
 * present, it closes the restored documents and opens editors for one page and one task from the
 * project register. On shutdown it saves the layout for the current dev-environment mode, first
 * closing all documents when the experimental setting asks that documents not load on start. The
 * document manager and mode provider come from the global service locator; the other collaborators
 * are injected.
 */
using System;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.VisionPro.Common;
using Cognex.Designer.VisionPro.IDE.Internal.Upgrader;
using Cognex.ServiceLocator;

namespace Cognex.Designer.VisionPro.IDE.Internal
{
	public abstract class IdeHostApplicationBase : HostApplicationBase
	{
        private readonly IDocumentManager documentManager;
        private readonly IDevEnvModeProvider devEnvModeProvider;
        private readonly ExperimentalSettings experimentalSettings;
        private readonly Diagnostics.Logging.ILogger logger = Diagnostics.Logging.LogManager.GetLogger<IdeHostApplicationBase>();
        private readonly IProjectUpgradeService projectUpgradeService;
        private readonly IRegister projectRegister;
        private readonly IStartupInfo startupInfo;

        protected IdeHostApplicationBase(
            IApplicationServiceController serviceController,
            IStartupInfo startupInfo,
            IRegister register,
            ExperimentalSettings experimentalSettings,
            IProjectUpgradeService projectUpgradeService)
            : base(serviceController)
        {
            this.startupInfo = startupInfo;
            this.projectRegister = register;
            // Subscribed here so the layout is saved on shutdown without subclasses doing
            // anything.
            this.ApplicationShuttingDown += OnApplicationShuttingDown;
            this.experimentalSettings = experimentalSettings;
            // Resolved once from the global locator, so the document manager and mode provider
            // must be registered before this host is constructed.
            this.documentManager = ServiceLocator.Locator.Current.GetInstance<IDocumentManager>();
            this.devEnvModeProvider = ServiceLocator.Locator.Current.GetInstance<IDevEnvModeProvider>();
            this.projectUpgradeService = projectUpgradeService;
        }

        protected override void OnLoaded()
        {
            // Post-load upgraders run before the base load handling and before any layout is
            // restored.
            this.UpdateUi();
            base.OnLoaded();

            if (this.startupInfo.Exists(Images.ToolEditSequenceExploreSimulateAll))
            {
                this.documentManager.LoadLayout(DevEnvMode.Automation, true, false);
            }
            else if (this.startupInfo.Exists(Images.GroupEditIoAuthor))
            {
                this.documentManager.LoadLayout(DevEnvMode.Automation, true, false);
            }
            else
            {
                // Without either startup entry, the layout is restored with different flags and
                // its documents stay open.
                this.documentManager.LoadLayout(DevEnvMode.Automation, false, true);
                return;
            }

            // Clears whatever the restored layout opened, so only the two editors below remain.
            this.documentManager.CloseAllDocuments();

            // A default page sorts first because false orders before true, then the larger area
            // wins: with no default page, 1024x768 (786432) beats 800x600 (480000). First throws
            // if the project has no pages.
            var page = projectRegister.FindComponents<Page>()
                .OrderBy(p => !p.IsDefault)
                .ThenByDescending(p => p.Width * p.Height)
                .First();
            this.documentManager.OpenEditor(page, "");

            // Picks the alphabetically first task by name; First throws if there are no tasks.
            var task = projectRegister.FindComponents<Task>()
                .OrderBy(t => t.Name)
                .First();
            this.documentManager.OpenEditor(task, "");
        }

        private void OnApplicationShuttingDown(object sender, EventArgs e)
        {
            var mode = this.devEnvModeProvider.Mode;

            if (mode == DevEnvMode.Automation)
            {
                // Documents are closed before saving, so the saved layout holds no open documents.
                if (experimentalSettings.ShouldNotLoadDocsOnStart)
                {
                    this.documentManager.CloseAllDocuments();
                    this.documentManager.SaveLayout(mode, true);
                }
                else
                {
                    this.documentManager.SaveLayout(mode, false);
                }
            }
            else if (mode == DevEnvMode.HMI)
            {
                // Modes other than Automation and HMI save no layout.
                this.documentManager.SaveLayout(mode, false);
            }
        }

        private void UpdateUi()
        {
            this.logger.Trace("Update UI on startup");

            // Upgraders run only when the service reports that some are pending.
            if (this.projectUpgradeService.HasPostLoadUpgraders)
            {
                this.projectUpgradeService.RunPostLoadUpgraders();
            }
        }
	}
}
