/*
 * Handles project load and close for the IDE host. On load, it runs post-load upgraders and then
 * the base load. It then either restores the interactive layout or, when startup asks to open a
 * sequence or compare a device, resets the documents and opens a chosen page and task. On project
 * close, it saves the layout for the current mode.
 */
namespace Cognex.Designer.VisionPro.IDE.Internal
{
    using System;
    using System.Linq;

    using Cognex.Designer.VisionPro.Common;

    using DevEnvMode = Cognex.Designer.Editor.Modes.DevEnvMode;
    using Page = Cognex.Designer.HMI.Controls.Internal.Page;
    using SequenceTask = Cognex.Designer.Sequences.Internal.Task;

    public abstract partial class IdeHostApplicationBase : HostApplicationBase
    {
        protected override void OnLoaded()
        {
            // Upgraders run before base.OnLoaded, so the base loading steps see the upgraded
            // project.
            this.RunPostLoadUpgrades();

            base.OnLoaded();

            // Either startup key on its own switches to the document-reset path below.
            if (!this.StartupInfo.Exists("OpenSequence") && !this.StartupInfo.Exists("PM_CompareDevice"))
            {
                this.DocumentManager.LoadLayout(DevEnvMode.Interactive, false, true);
                return;
            }

            this.DocumentManager.LoadLayout(DevEnvMode.Interactive, true, false);
            this.DocumentManager.CloseAllDocuments();

            // OrderBy puts the default page first, because false sorts before true, and then the
            // largest area. For example, a default 800x600 page beats a non-default 1920x1080
            // page. First throws if the model has no pages.
            this.DocumentManager.OpenEditor(this.Model.FindComponents<Page>().OrderBy(p => !p.IsDefault).ThenByDescending(p => p.Width * p.Height).First(), string.Empty);
            // Opens the alphabetically first task; First throws when there are no tasks.
            this.DocumentManager.OpenEditor(this.Model.FindComponents<SequenceTask>().OrderBy(t => t.Name).First(), string.Empty);
        }

        private void ProjectManager_ProjectClosing(object sender, EventArgs args)
        {
            DevEnvMode mode = this.ModeManager.Mode;

            // Modes other than Interactive and Model save no layout.
            switch (mode)
            {
                case DevEnvMode.Interactive:
                    if (this.IdeSettings.ShouldNotLoadDocsOnStart)
                    {
                        // Documents are closed before the Interactive layout is saved, and the
                        // save is called with true in this case rather than false.
                        this.DocumentManager.CloseAllDocuments();
                        this.DocumentManager.SaveLayout(DevEnvMode.Interactive, true);
                    }
                    else
                    {
                        this.DocumentManager.SaveLayout(DevEnvMode.Interactive, false);
                    }
                    break;
                case DevEnvMode.Model:
                    this.DocumentManager.SaveLayout(DevEnvMode.Model, false);
                    break;
            } // switch
        }

        private void RunPostLoadUpgrades()
        {
            this.Logger.Trace("Running post-load project upgraders.");

            // Skips the call when no post-load upgraders are registered; the trace above is logged
            // either way.
            if (this.ProjectUpgradeService.HasPostLoadUpgraders)
            {
                this.ProjectUpgradeService.RunPostLoadUpgraders();
            }
        }
    }
}
