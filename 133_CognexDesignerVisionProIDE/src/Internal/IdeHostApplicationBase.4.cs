/*
 * Handles IDE startup and shutdown. On shutdown it saves the window layout to a file chosen by the
 * current mode. When components load, it runs any post-load project upgraders first, then loads
 * Layout.xml. In a Run startup it also opens editors for the project's first Page and first Task.
 */
using System;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.VisionPro.Common;

namespace Cognex.Designer.VisionPro.IDE.Internal
{
    public abstract partial class IdeHostApplicationBase : HostApplicationBase
    {
        
        private void HostApplication_ApplicationShuttingDown(object sender, EventArgs e)
        {
            // Only Run and Edit save a layout; any other mode saves nothing.
            switch (this.devEnvModeProvider.Mode)
            {
                case DevEnvMode.Run:
                    this.documentManager.SaveLayout("LayoutRun.xml");
                    break;
                case DevEnvMode.Edit:
                    this.documentManager.SaveLayout("Layout.xml");
                    break;
            }
        }

        private void LoadApplicationComponents(object sender, EventArgs e)
        {
            this.UpgradeProject();
            // First() throws if the project has no Page or no Task, so a Run startup needs at
            // least one of each.
            if (this.startupInfo.Exists("Run"))
            {
                this.documentManager.LoadLayout("Layout.xml", true, false);
                this.documentManager.OpenEditor(this.project.FindComponents<Page>().First(), "");
                this.documentManager.OpenEditor(this.project.FindComponents<Task>().First(), "");
            }
            else
            {
                this.documentManager.LoadLayout("Layout.xml", false, true);
            }
        }

        /// <summary>
        /// Called before any layout or editor is loaded, so the editors opened afterwards work on
        /// the upgraded project.
        /// </summary>
        private void UpgradeProject()
        {
            this.logger.Trace("project has upgraders to run");
            if (this.projectUpgradeService.HasPostLoadUpgraders)
                this.projectUpgradeService.RunPostLoadUpgraders();
        }
    }
}
