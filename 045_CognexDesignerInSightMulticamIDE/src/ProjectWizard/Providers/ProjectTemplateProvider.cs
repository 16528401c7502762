/*
 * Builds the list of project templates that the wizard offers. The single-camera template is
 * always included. The multi-camera independent, multi-camera synchronous and blank templates are
 * added only when SecurityFeature reports that advanced view or development mode is available.
 * Each template receives the injected camera view model factory and project factory, and the blank
 * template receives only the project factory.
 */
using System.Collections.Generic;
using System.Composition;
using Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.Interfaces;
using Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.Providers.Interfaces;
using Cognex.Designer.Remote.Editor.ProjectWizard;
using Cognex.SoftwareController.Common;

namespace Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.Providers
{
  [Export(typeof(IProjectTemplateProvider))]
  internal class ProjectTemplateProvider : IProjectTemplateProvider
  {
    private readonly ICameraViewModelFactory mCameraViewModelFactory;
    private readonly IProjectFactory mProjectFactory;

    [ImportingConstructor]
    public ProjectTemplateProvider(ICameraViewModelFactory cameraViewModelFactory, IProjectFactory projectFactory)
    {
      mCameraViewModelFactory = cameraViewModelFactory;
      mProjectFactory = projectFactory;
    }

    public IEnumerable<IProjectTemplate> GetTemplates()
    {
      // The single-camera template comes first and is the only template when neither security
      // feature is enabled.
      var templates = new List<IProjectTemplate> { new SingleCameraProjectTemplate(mCameraViewModelFactory, mProjectFactory) };
      if (SecurityFeature.IsAdvancedViewAvailable || SecurityFeature.IsDevelopmentModeAvailable)
      {
        templates.Add(new MultiCameraIndependentProjectTemplate(mCameraViewModelFactory, mProjectFactory));
        templates.Add(new MultiCameraSynchronousProjectTemplate(mCameraViewModelFactory, mProjectFactory));
        templates.Add(new BlankProjectTemplate(mProjectFactory));
      }

      return templates;
    }
  }
}
