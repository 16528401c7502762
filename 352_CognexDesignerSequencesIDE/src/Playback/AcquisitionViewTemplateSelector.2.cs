/*
 * Chooses the WPF template for acquisition items. Any IAcquisitionViewModel gets a new template
 * showing the provider's view type, or DefaultAcquisitionViewTemplate when no provider exists.
 * Other items get null. The provider is looked up once, in the static constructor.
 */
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Sequences.IDE.Playback;
using Cognex.Designer.Sequences.IDE.Sequence;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Sequences.IDE.Playback
{
    class AcquisitionViewTemplateSelector : DataTemplateSelector
    {
        static AcquisitionViewTemplateSelector()
        {
            // In design mode the provider stays null, so the default view is used.
            if (WpfApplication.IsInDesignMode())
                return;

            _templateProvider = Locator.Current.GetInstanceOrDefault<IAcquisitionViewTemplateProvider>();
        }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (!(item is IAcquisitionViewModel))
                return null;

            var factory = new FrameworkElementFactory(_templateProvider?.ViewTemplateType ?? typeof(DefaultAcquisitionViewTemplate));
            var dataTemplate = new DataTemplate
            {
                DataType = typeof(IAcquisitionViewModel),
                VisualTree = factory,
            };
            return dataTemplate;
        }

        private static readonly IAcquisitionViewTemplateProvider _templateProvider;
    }
}
