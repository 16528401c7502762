/*
 * Picks the data template for a camera selector view model from how many cameras it lists: one
 * camera gets SingleCameraTemplate, two to four share FourCameraTemplate, and any other count uses
 * UniversalTemplate.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.ViewModels;
using Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.ViewModels.Interfaces;

namespace Cognex.Designer.InSight.Multicam.IDE.ProjectWizard
{
    internal class CameraViewTemplateSelector : DataTemplateSelector
    {
        public DataTemplate SingleCameraTemplate { get ; set ; }
        public DataTemplate FourCameraTemplate { get ; set ; }
        public DataTemplate UniversalTemplate { get ; set ; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // The item must be a CameraSelectorViewModel; any other object or null makes the cast
            // yield null, and reading Cameras then throws NullReferenceException.
            int cameraCount = (item as CameraSelectorViewModel).Cameras.Count();
            switch (cameraCount)
            {
                case 1:
                    DataTemplate template = SingleCameraTemplate;
                    return template;
                case 2:
                case 3:
                case 4:
                    return FourCameraTemplate;
                // Zero cameras land here too, as do five or more; for example, 6 cameras gets
                // UniversalTemplate.
                default:
                    return UniversalTemplate;
            }
        }
    }
}
