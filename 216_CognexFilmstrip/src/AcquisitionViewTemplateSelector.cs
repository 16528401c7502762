/*
 * Chooses the view for each filmstrip cell. Acquisition view models get a template built from the
 * hosting FilmstripControl's AcquisitionViewTemplateType, or from DefaultAcquisitionViewTemplate
 * when that is null; other items get null.
 */
using System.Windows;
using System.Windows.Controls;
using Cognex.Filmstrip.Helpers;

namespace Cognex.Filmstrip
{
    internal class AcquisitionViewTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (!(item is IAcquisitionViewModel))
                return null;

            var factory = new FrameworkElementFactory(container.TryFindParent<FilmstripControl>().AcquisitionViewTemplateType ?? typeof(DefaultAcquisitionViewTemplate));
            return new DataTemplate(typeof(IAcquisitionViewModel)) { VisualTree = factory };
        }
    }
}
