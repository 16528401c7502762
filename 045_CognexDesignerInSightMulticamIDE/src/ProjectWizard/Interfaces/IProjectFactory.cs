using System.Collections.Generic;
using System.Threading.Tasks;
using Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.ProjectData.Intefaces;
using Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.ViewModels.Interfaces;
using Cognex.Designer.Remote.Editor.ProjectData;

namespace Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.Interfaces
{
    /// <summary>
    /// Makes the data of a new project and opens it.
    /// </summary>
    public interface IProjectFactory
    {
        TProjectType CreateBlankProject<TProjectType>() where TProjectType : IProjectData, new();

        TProjectType CreateSingleCameraProject<TProjectType>(ICameraViewModel camera) where TProjectType : ISingleCameraProjectData, new();

        TProjectType CreateMultiCameraProject<TProjectType>(IEnumerable<ICameraViewModel> cameras) where TProjectType : IMultiCameraProjectData, new();

        Task<bool> TryOpenProjectAsync(IProjectData project);
    }
}
