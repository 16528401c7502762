/*
 * Adds a settable sequence of CameraData entries to the blank-project data to satisfy
 * IMultiCameraProjectData; the sequence stays null until assigned.
 */
using Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.ProjectData.Intefaces;
using Cognex.Designer.Remote.Editor.ProjectData;

namespace Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.ProjectData
{
    class NewMultiCameraIndependentProjectData : NewBlankProjectData, IMultiCameraProjectData
    {
      public System.Collections.Generic.IEnumerable<CameraData> CameraData { get; set; }
    }
}
