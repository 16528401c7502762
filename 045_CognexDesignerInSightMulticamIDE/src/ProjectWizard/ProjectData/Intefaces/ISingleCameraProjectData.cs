using Cognex.Designer.Remote.Editor.ProjectData;

namespace Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.ProjectData.Intefaces
{
    /// <summary>
    /// Data of a new project that uses one camera.
    /// </summary>
    public interface ISingleCameraProjectData : IProjectData
    {
        CameraData CameraData { get; set; }
    }
}
