/*
 * Lazily creates one shared ViDi training Control whose workspaces live in a "Workspaces" folder
 * under the current project's local storage. The first read of ViDiControl makes the only creation
 * attempt. A configuration switch, a license failure or any other exception leaves the control
 * null for the rest of this instance's life. A nested workspace manager recreates the folder on
 * demand, so a deleted folder does not break later listings or new workspace paths.
 */
using Cognex.Configuration;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Spreadsheet.ViDi.Editor;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Generic;
using System.Composition;
using System.IO;

namespace Cognex.Designer.Spreadsheet.ViDi.IDE
{
    [Shared, Export(typeof(IViDiControlProvider))]
    public class ViDiControlProvider : IDisposable, IViDiControlProvider
    {
        /// <summary>
        /// Workspace manager bound to the project's "Workspaces" folder. The constructor creates
        /// the folder and passes its full path to ChangeWorkspaceDirectory before the manager is
        /// handed to the Control.
        /// </summary>
        private class ProjectWorkspaceManager : MoveableWorkspaceManager
        {
            private readonly IProjectLocalStorage projectLocalStorage;

            public ProjectWorkspaceManager(IProjectLocalStorage projectLocalStorage)
            {
                this.projectLocalStorage = projectLocalStorage;
                EnsureWorkspaceDirectory();
            }

            public void EnsureWorkspaceDirectory()
            {
                var workspaceDirectory = GetWorkspaceDirectory();
                if (!workspaceDirectory.Exists)
                    workspaceDirectory.Create();
                ChangeWorkspaceDirectory(workspaceDirectory.FullName);
            }

            public DirectoryInfo GetWorkspaceDirectory() => new(projectLocalStorage.GetAbsoluteProjectPath("Workspaces"));

            /// <summary>
            /// Re-runs the folder check before every listing, so the folder is recreated and
            /// re-applied if it was removed since the last call.
            /// </summary>
            public override Dictionary<string, string> Workspaces
            {
                get
                {
                    EnsureWorkspaceDirectory();
                    return base.Workspaces;
                }
            }

            public override string NewWorkspacePath(string name)
            {
                EnsureWorkspaceDirectory();

                return base.NewWorkspacePath(name);
            }
        }

        private static readonly ILogger Logger = LogManager.GetLogger(typeof(ViDiControlProvider));
        private readonly IProjectLocalStorage projectLocalStorage;

        private ViDi2.Training.Local.Control? viDiControl;
        private bool initialized;
        private ProjectWorkspaceManager? workspaceManager;

        [ImportingConstructor]
        public ViDiControlProvider(IProjectLocalStorage projectLocalStorage)
        {
            this.projectLocalStorage = projectLocalStorage;
        }

        /// <summary>
        /// Only usable after ViDiControl has run with the kill switch off, because only that path
        /// assigns workspaceManager.
        /// </summary>
        public DirectoryInfo WorkspaceDirectory => workspaceManager!.GetWorkspaceDirectory();

        public ViDi2.Training.Local.Control? ViDiControl
        {
            get
            {
                if (initialized)
                {
                    return viDiControl;
                }

                // The flag is set before the try block, so a failed or disabled attempt is never
                // retried. Every later read returns the stored value, which is null in those
                // cases.
                initialized = true;

                try
                {
                    // The switch defaults to false. When it is true, neither the manager nor the
                    // Control is created.
                    if (!AppConfiguration.GetOrDefault(@"Cognex.Designer.ViDi/KillViDiSpreadsheetEntirely", false))
                    {
                        workspaceManager = new ProjectWorkspaceManager(projectLocalStorage);
                        viDiControl = new ViDi2.Training.Local.Control(new ViDi2.Training.Local.LibraryAccess(workspaceManager), default(ViDi2.GpuMode), null, false);
                    }
                    else
                    {
                        Logger.Fatal("Devkit has been configured to entirely remove the ViDi Spreadsheet - you won't get symbolic tool results." +
                            " Please contact Eric Johnston if you didn't authorize this warning.");
                        viDiControl = null;
                        return null;
                    }
                }
                catch (ViDi2.LicenseException ex)
                {
                    // A license failure is only logged at info level, and the property returns
                    // null.
                    Logger.InfoException("Selected solution to be recorded requires a license for this computer. This feature will be disabled.", ex);
                }
                catch (Exception ex)
                {
                    Logger.FatalException(@"Failed to initialize ViDi2.Training.Local.Control, custom actions will not work.", ex);
                }

                return viDiControl;
            }
        }

        public void ForceInvalidateWorkspaceList()
        {
            workspaceManager?.EnsureWorkspaceDirectory();
            // Reads the field rather than the property, so asking for a refresh never triggers the
            // lazy creation of the Control.
            if (!initialized) return;
            if (viDiControl is not null)
                viDiControl.ForceWorkspaceListRefresh();
        }

        /// <summary>
        /// Leaves initialized set, so ViDiControl returns null after disposal instead of building a
        /// new Control.
        /// </summary>
        public void Dispose()
        {
            viDiControl?.Dispose();
            viDiControl = null;
        }
    }
}
