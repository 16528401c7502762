namespace Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.ViewModels.Interfaces
{
    /// <summary>
    /// One camera that the wizard offers for a new project.
    /// </summary>
    public interface ICameraViewModel
    {
        string CameraId { get; }

        bool IsAttached { get; }

        bool IsSelected { get; set; }

        bool ShowLiveImage { get; set; }
    }
}
