using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Cognex.Designer.Remote;
using Cognex.Designer.Remote.IDE;
using Cognex.Designer.Spreadsheet.ViDi.IDE;
using Cognex.Designer.Spreadsheet.ViDi.IDE.Properties;
using Cognex.Designer.Remote.FileSystem;
using Cognex.Diagnostics;
using ViDi2;
using ViDi2.Training;
using Cognex.Designer.Utils.Operations;
using Cognex.Designer.Utils.Extensions;
using Cognex.Designer.Spreadsheet.ViDi;

namespace Workspace.Synchronization
{
	// A remote synchronizer provides operations for synchronizing support files with the connected remote.
	// This synchronizer handles runtime workspaces for the ViDi spreadsheet support.
	internal partial class WorkspaceSynchronizer : IRemoteSynchronizer, IViDiWorkspaceSynchronizer, IDisposable
	{
		// Implement methods declared in "IRemoteSynchronizer"...

		public async Task SynchronizeFromRemoteAsync(IRemoteConnection connection)
		{
			// Get the descriptors for the stepped scope...
			var steps = workspaceManagement.GetAllRuntimeWorkspaces().Select((f, i) => new StepDescriptor<FileInfo>(f.Name, 1.0, f)).ToArray();

			// Obtain the stepped progress scope...
			using (var scope = progressScopeProvider.CreateScope(Resources.SynchronizingRuntimeWorkspaces, steps))
			{
				// One file-system operation context is shared by every file copy in this pass and
				// disposed only after the last one finishes.
				using (var fileSystemContext = await fileSystemProvider.FileSystem.CreateOperationContextAsync())
				{
					foreach (var step in steps)
					{
						var localFile = step.AssociatedData;
						// Each step carries weight 1.0, so progress advances evenly per file
						// regardless of its size.
						scope.TransitionToStep(step);
						scope.Report(Resources.SendingRuntimeWorkspace);

						// Unlike the upload direction, there is no catch here: a failed copy ends
						// the whole pass and skips the remaining files.
						await CopyFileToControllerAsync(connection, localFile.FullName, fileSystemContext, scope, false);
					}
				}
			}

        }
        /// <summary>
        /// When no runtime license is present, nothing is transferred and no progress scope is
        /// shown; the force flag is not consulted.
        /// </summary>
        public async Task SynchronizeToRemoteAsync(IRemoteConnection connection, bool force)
		{
			// Our first step is to ensure that there is actually a license to avoid uploading to the remote unnecessarily.
			
			if (workspaceManagement.HasLicense(LicenseType.ViDiRuntime))
			{
				// Walk through all the workspaces and generate a step descriptor for each one.
				var workspaceSteps = workspaceManagement.Workspaces.Select((w, i) => new StepDescriptor<IWorkspace>(w.DisplayName, 1.0, w)).ToArray();

				// Obtain the stepped progress scope...
				using (var scope = progressScopeProvider.CreateScope(Resources.GeneratingRuntimeWorkspaces, workspaceSteps))
				{
					using (var fileSystemContext = await fileSystemProvider.FileSystem.CreateOperationContextAsync())
					{
						foreach (var workspaceStep in workspaceSteps)
						{
							var workspaceBeingGenerated = workspaceStep.AssociatedData;
							scope.TransitionToStep(workspaceStep);

							try
							{
								// The shared context and scope let the transfer report its own
								// sub-progress within this workspace's step.
								await TransferWorkspaceFilesAsync(connection, workspaceBeingGenerated, fileSystemContext, scope);
							}
							catch (Exception ex)
							{
								// A failure is logged and the loop moves on, so one broken
								// workspace does not stop the others from being transferred.
								logger.ErrorException($"An error occurred generating the runtime '{workspaceBeingGenerated.DisplayName}' workspace.", ex);
							}
						}
					}
				}
			}

        }
    }
}
