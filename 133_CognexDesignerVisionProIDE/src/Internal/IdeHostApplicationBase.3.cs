/*
 * Controls the document layout when the VisionPro IDE host loads and closes. On load it runs
 * post-load upgraders, lets the base class load, then either restores the saved Run layout or, if
 * either no-documents startup flag is set, closes all documents and opens a default page and the
 * first task. On closing it saves the layout for the current mode.
 */
using System;
using System.Linq;

using Cognex.Designer.Resources;
using Cognex.Designer.Resources.IDE;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.Controls.Internal;

namespace Cognex.Designer.VisionPro.IDE.Internal
{
    /// <summary>
    /// Derives from <see cref="Cognex.Designer.VisionPro.Common.HostApplicationBase"/> to create the master VisionPro
    /// application class. This implementation derivation is only used by the VisionPro IDE.
    /// </summary>
    public abstract partial class IdeHostApplicationBase : Cognex.Designer.VisionPro.Common.HostApplicationBase
    {
        protected override void OnLoaded()
        {
            // Runs ahead of base.OnLoaded, so the trace and any upgraders finish before the base
            // class's load work.
            this.OnLoadingCompleted();

            base.OnLoaded();

            if (!this.StartupInfo.Exists(StartupPreferencesPageResources.NoDocs) && !this.StartupInfo.Exists(StartupPreferencesPageResources.DoNotLoadDocs))
            {
                this.DocumentManager.LoadLayout(DevEnvMode.Run, false, true);
            }
            else
            {
                this.DocumentManager.LoadLayout(DevEnvMode.Run, true, false);
                this.DocumentManager.CloseAllDocuments();

                // Open the default page (largest first) and the first task by name
                this.DocumentManager.OpenEditor(this.Project.FindComponents<Page>().OrderBy(p => !p.IsDefault).ThenByDescending(p => p.Width * p.Height).First(), "");
                // First throws here too when the project has no tasks.
                this.DocumentManager.OpenEditor(this.Project.FindComponents<Cognex.Designer.Sequences.Internal.Task>().OrderBy(t => t.Name).First(), "");
            }
        }

        private void OnApplicationClosing(object sender, EventArgs e)
        {
            // A mode other than Run or Setup saves no layout.
            var mode = this.deployer.Mode;
            if (mode == DevEnvMode.Run)
            {
                if (this.StartupPreferences.ShouldNotLoadDocsOnStart)
                {
                    // Documents are closed before saving, so the saved Run layout holds no open
                    // documents.
                    this.DocumentManager.CloseAllDocuments();
                    this.DocumentManager.SaveLayout(DevEnvMode.Run, true);
                }
                else
                {
                    this.DocumentManager.SaveLayout(DevEnvMode.Run, false);
                }
            }
            else if (mode == DevEnvMode.Setup)
            {
                this.DocumentManager.SaveLayout(DevEnvMode.Setup, false);
            }
        }

        private void OnLoadingCompleted()
        {
            this.Logger.Trace(IdeApplicationResources.ApplicationLoadingCompleted);

            if (this.Application.HasPostLoadUpgraders)
            {
                this.Application.RunPostLoadUpgraders();
            }
        }
    }
}
