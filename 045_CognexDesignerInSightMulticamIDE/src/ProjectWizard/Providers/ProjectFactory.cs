/*
 * Creates new project data objects for the project wizard and opens them. Each Create method
 * instantiates the requested project type, sets its path to the shared temporary project path, and
 * attaches camera data that carries only each camera's id.
 * TryCreateSingleCameraProjectWithFirstCamera builds a single-camera project from the first
 * attached camera. TryOpenProjectAsync passes a project to the first imported executor that
 * supports its runtime type, holding the background waiter open while the executor runs.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Threading.Tasks;
using Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.Interfaces;
using Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.ProjectData;
using Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.ProjectData.Intefaces;
using Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.Providers.Interfaces;
using Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.ViewModels.Interfaces;
using Cognex.Designer.Remote.Editor.Interfaces;
using Cognex.Designer.Remote.Editor.ProjectData;
using Cognex.Designer.Remote.Editor.ProjectSelection;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.Providers
{
  /// <summary>
  /// With [Shared], one instance serves both exported contracts, so IProjectFactory and
  /// IDefaultProjectFactory resolve to the same object.
  /// </summary>
  [Shared]
  [Export(typeof(IProjectFactory))]
  [Export(typeof(IDefaultProjectFactory))]
  internal class ProjectFactory : IProjectFactory, IDefaultProjectFactory
  {
    private readonly ICameraViewModelFactory mCameraViewModelFactory;
    private readonly IBackgroundWaiter mBackgroundWaiter;
    /// <summary>
    /// The import order matters: TryOpenProjectAsync uses the first executor that supports a
    /// project's type.
    /// </summary>
    private readonly IProjectDataExecutor[] mProjectDataExecutors;
    private readonly IProjectsProviderFactory mProjectsProviderFactory;
    private readonly ITempProjectPathProvider mTempProjectPathProvider;

    [ImportingConstructor]
    public ProjectFactory(ICameraViewModelFactory cameraViewModelFactory, IBackgroundWaiter backgroundWaiter, [ImportMany] IProjectDataExecutor[] projectDataExecutors, IProjectsProviderFactory projectsProviderFactory, ITempProjectPathProvider tempProjectPathProvider)
    {
      mCameraViewModelFactory = cameraViewModelFactory;
      mBackgroundWaiter = backgroundWaiter;
      mProjectDataExecutors = projectDataExecutors;
      mProjectsProviderFactory = projectsProviderFactory;
      mTempProjectPathProvider = tempProjectPathProvider;
    }

    public TProjectType CreateBlankProject<TProjectType>() where TProjectType : IProjectData, new()
    {
      var projectData = new TProjectType();

      projectData.ProjectPath = mTempProjectPathProvider.TempProjectPath;

      return projectData;
    }

    /// <summary>
    /// A null camera is allowed and gives a project whose CameraData is null.
    /// </summary>
    public TProjectType CreateSingleCameraProject<TProjectType>(ICameraViewModel camera) where TProjectType : ISingleCameraProjectData, new()
    {
      CameraData cameraData = null;
      if (camera != null)
      {
        cameraData = new CameraData
                     {
                         Id = camera.CameraId
                     };
      }

      var projectData = new TProjectType();

      projectData.ProjectPath = mTempProjectPathProvider.TempProjectPath;
      projectData.CameraData = cameraData;

      return projectData;
    }

    public TProjectType CreateMultiCameraProject<TProjectType>(IEnumerable<ICameraViewModel> cameras) where TProjectType : IMultiCameraProjectData, new()
    {
      var projectData = new TProjectType();

      projectData.ProjectPath = mTempProjectPathProvider.TempProjectPath;
      // Select is deferred, so CameraData re-reads the cameras sequence each time it is
      // enumerated. A null sequence throws here.
      projectData.CameraData = cameras.Select(c => new CameraData { Id = c.CameraId });

      return projectData;
    }

    public ISingleCameraProjectData TryCreateSingleCameraProjectWithFirstCamera()
    {
      // Only attached cameras count, and ToArray queries the factory once. If no camera is
      // attached, the method returns null instead of a project.
      var cameras = mCameraViewModelFactory.CreateViewModels().Where(x => x.IsAttached).ToArray();
      if (cameras.Length < 1)
        return null;

      var camera = cameras.First();

      return CreateSingleCameraProject<NewSingleCameraProjectData>(camera);
    }

    public async Task<bool> TryOpenProjectAsync(IProjectData project)
    {
      // The executor is matched on the project's runtime type, not on TProjectType. If no executor
      // matches, the method returns false without processing anything.
      var projectDataExecutor = mProjectDataExecutors.FirstOrDefault(p => p.Supports(project.GetType()));
      if (projectDataExecutor == null)
        return false;
      // The handle returned by Wait is disposed after Process finishes or throws, so the wait
      // always ends.
      using (mBackgroundWaiter.Wait(projectDataExecutor.ProcessMessage))
      {
        return await projectDataExecutor.Process(project);
      }
    }
  }
}
