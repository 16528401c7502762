using System;
using System.Threading.Tasks;
using Cognex.Designer.Remote.Editor.ProjectData;

namespace Cognex.Designer.InSight.Multicam.IDE.ProjectWizard
{
    /// <summary>
    /// Builds the project that a kind of project data asks for.
    /// </summary>
    public interface IProjectDataExecutor
    {
        string ProcessMessage { get; }

        bool Supports(Type projectDataType);

        Task<bool> Process(IProjectData projectData);
    }
}
