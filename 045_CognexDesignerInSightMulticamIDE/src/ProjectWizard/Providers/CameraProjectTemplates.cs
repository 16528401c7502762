using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.Interfaces;
using Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.ProjectData;
using Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.ViewModels;
using Cognex.Designer.Remote.Editor.ProjectData;
using Cognex.Designer.Remote.Editor.ProjectWizard;
using Cognex.Designer.Remote.Editor.Wizard;

namespace Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.Providers
{
    // The wizard's built-in templates (ProjectTemplateProvider offers them). The camera templates
    // have one setup page, the camera selector; the project data is made from the cameras selected
    // there when the wizard reads it. Titles and descriptions: no resource of the part gives them,
    // the texts are chosen. No icon file is named anywhere: IconPath is null.

    /// <summary>A project with one camera: the first camera selected on the camera page.</summary>
    internal class SingleCameraProjectTemplate : IProjectTemplate
    {
        private readonly IProjectFactory mProjectFactory;
        private readonly CameraSelectorViewModel mCameraSelector;

        public SingleCameraProjectTemplate(ICameraViewModelFactory cameraViewModelFactory, IProjectFactory projectFactory)
        {
            mProjectFactory = projectFactory;
            mCameraSelector = new CameraSelectorViewModel(cameraViewModelFactory.CreateViewModels().ToList()) { IsMulti = false };
        }

        public string Title => "Single camera";

        public string Description => "A project with one camera.";

        public string IconPath => null;

        public IProjectData ProjectData => mProjectFactory.CreateSingleCameraProject<NewSingleCameraProjectData>(mCameraSelector.SelectedCameras.FirstOrDefault());

        public IEnumerable<IWizardPage> SetupPages => new IWizardPage[] { mCameraSelector };
    }

    /// <summary>A project whose selected cameras acquire independently of each other.</summary>
    internal class MultiCameraIndependentProjectTemplate : IProjectTemplate
    {
        private readonly IProjectFactory mProjectFactory;
        private readonly CameraSelectorViewModel mCameraSelector;

        public MultiCameraIndependentProjectTemplate(ICameraViewModelFactory cameraViewModelFactory, IProjectFactory projectFactory)
        {
            mProjectFactory = projectFactory;
            mCameraSelector = new CameraSelectorViewModel(cameraViewModelFactory.CreateViewModels().ToList()) { IsMulti = true };
        }

        public string Title => "Multiple cameras, independent";

        public string Description => "A project whose cameras acquire independently.";

        public string IconPath => null;

        public IProjectData ProjectData => mProjectFactory.CreateMultiCameraProject<NewMultiCameraIndependentProjectData>(mCameraSelector.SelectedCameras.ToList());

        public IEnumerable<IWizardPage> SetupPages => new IWizardPage[] { mCameraSelector };
    }

    /// <summary>A project whose selected cameras acquire together.</summary>
    internal class MultiCameraSynchronousProjectTemplate : IProjectTemplate
    {
        private readonly IProjectFactory mProjectFactory;
        private readonly CameraSelectorViewModel mCameraSelector;

        public MultiCameraSynchronousProjectTemplate(ICameraViewModelFactory cameraViewModelFactory, IProjectFactory projectFactory)
        {
            mProjectFactory = projectFactory;
            mCameraSelector = new CameraSelectorViewModel(cameraViewModelFactory.CreateViewModels().ToList()) { IsMulti = true };
        }

        public string Title => "Multiple cameras, synchronous";

        public string Description => "A project whose cameras acquire together.";

        public string IconPath => null;

        public IProjectData ProjectData => mProjectFactory.CreateMultiCameraProject<NewMultiCameraSynchronousProjectData>(mCameraSelector.SelectedCameras.ToList());

        public IEnumerable<IWizardPage> SetupPages => new IWizardPage[] { mCameraSelector };
    }

    /// <summary>A project without cameras; no setup page.</summary>
    internal class BlankProjectTemplate : IProjectTemplate
    {
        private readonly IProjectFactory mProjectFactory;

        public BlankProjectTemplate(IProjectFactory projectFactory)
        {
            mProjectFactory = projectFactory;
        }

        public string Title => "Blank project";

        public string Description => "A project without cameras.";

        public string IconPath => null;

        public IProjectData ProjectData => mProjectFactory.CreateBlankProject<NewBlankProjectData>();

        public IEnumerable<IWizardPage> SetupPages => Enumerable.Empty<IWizardPage>();
    }
}
