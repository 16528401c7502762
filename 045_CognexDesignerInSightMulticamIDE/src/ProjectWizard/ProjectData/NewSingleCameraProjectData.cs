/*
 * Extends blank-project data with one CameraData reference for ISingleCameraProjectData; the
 * getter returns the very object that was set, and null before any assignment.
 */
using Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.ProjectData.Intefaces;
using Cognex.Designer.Remote.Editor.ProjectData;

namespace Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.ProjectData
{
    class NewSingleCameraProjectData : NewBlankProjectData, ISingleCameraProjectData
    {
      public CameraData CameraData
      {
        get { return m_cameraInfo; }
        set { m_cameraInfo = value; }
      }

      private CameraData m_cameraInfo;
    }
}
