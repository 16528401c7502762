using System.Threading.Tasks;
using Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.ProjectData.Intefaces;
using Cognex.Designer.Remote.Editor.ProjectData;

namespace Cognex.Designer.Remote.Editor.Interfaces
{
    /// <summary>
    /// Makes and opens the project that is used when the user chooses none.
    /// </summary>
    public interface IDefaultProjectFactory
    {
        ISingleCameraProjectData TryCreateSingleCameraProjectWithFirstCamera();

        Task<bool> TryOpenProjectAsync(IProjectData project);
    }
}
