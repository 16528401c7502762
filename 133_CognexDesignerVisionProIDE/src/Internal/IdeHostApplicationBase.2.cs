/*
 * Finishes start-up and shutdown for the VisionPro IDE host. On load, any post-load project
 * upgraders run before the base load logic, and then the design-mode layout is restored. When a
 * file was given on the command line, the project's first page and first task are also opened. On
 * close, the layout of the active mode is saved to that mode's layout path.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Cognex.CommandLine;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Editor;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.VisionPro.Common;
using Cognex.Designer.VisionPro.IDE.Internal.Logging;
using Cognex.Designer.VisionPro.IDE.Internal.Upgrader;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Core;
using Cognex.ServiceLocator;
using Cognex.Designer.VisionPro.IDE.Properties;

namespace Cognex.Designer.VisionPro.IDE.Internal
{
    /// <summary>
    /// Base class for VisionPro host applications.
    /// </summary>
    public abstract partial class IdeHostApplicationBase : HostApplicationBase
    {
        #region Host Finalization

        /// <summary>
        /// After the window is initialized, this method runs the post-load upgraders,
        /// loads the layout and opens the editors.
        /// </summary>
        protected override void OnLoaded()
        {
            // Upgraders run first, ahead of the base load logic and of any editor opened below.
            RunPostLoadUpgraders();

            base.OnLoaded();

            if (m_startupInfo.Exists(CommandLineArguments.OptFile))
            {
                m_documentManager.LoadLayout(Resources.DesignModeLayoutPath, true, false);
                // Enumerable.First throws when the sequence is empty, so a project opened from the
                // command line must contain at least one Page and one Task.
                m_documentManager.OpenEditor(m_project.FindComponents<Page>().First(), "");
                m_documentManager.OpenEditor(m_project.FindComponents<Task>().First(), "");
            }
            else
            {
                m_documentManager.LoadLayout(Resources.DesignModeLayoutPath, false, true);
            }
        }


        private void RegisterCloseCallback(object sender, EventArgs e)
        {
            DevEnvMode devEnvMode = m_modeManager.Mode;

            // Only Design and Operate have layout paths; in any other mode nothing is saved.
            if (devEnvMode == DevEnvMode.Design)
            {
                m_documentManager.SaveLayout(Resources.DesignModeLayoutPath);
            }
            else if (devEnvMode == DevEnvMode.Operate)
            {
                m_documentManager.SaveLayout(Resources.OperateModeLayoutPath);
            }
        }

        private void RunPostLoadUpgraders()
        {
            m_logger.Trace("Running post-load project upgraders.");

            // When no upgraders are registered, only the trace message above is written.
            if (m_projectUpgradeService.HasPostLoadUpgraders)
            {
                m_projectUpgradeService.RunPostLoadUpgraders();
            }
        }

        #endregion Host Finalization
    }
}
