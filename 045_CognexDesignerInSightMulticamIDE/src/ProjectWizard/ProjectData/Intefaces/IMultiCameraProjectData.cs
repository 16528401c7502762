using System.Collections.Generic;
using Cognex.Designer.Remote.Editor.ProjectData;

namespace Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.ProjectData.Intefaces
{
    /// <summary>
    /// Data of a new project that uses several cameras.
    /// </summary>
    public interface IMultiCameraProjectData : IProjectData
    {
        IEnumerable<CameraData> CameraData { get; set; }
    }
}
