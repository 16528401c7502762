/*
 * Chooses the run-mode indicator view by building a template from the view type given by a located
 * provider, falling back to SaveStatusReminder.
 */
using System.Windows;
using System.Windows.Controls;

using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;

namespace Cognex.Designer.IDE.Internal
{
    internal class IdeRunModeIndicatorTemplateSelector : DataTemplateSelector
    {
        static IdeRunModeIndicatorTemplateSelector()
        {
            // In the designer the locator is skipped, leaving the provider null so the fallback
            // type is used.
            if (WpfApplication.IsInDesignMode())
            {
                return;
            }

            UserInterfaceTemplateProvider = Locator.Current.GetInstanceOrDefault<IIdeRunModeIndicatorTemplateProvider>();
        }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var templateProvider = UserInterfaceTemplateProvider;
            // Item and container are ignored; only the provider decides the type.
            var templateType = templateProvider?.ViewTemplateType ?? typeof(SaveStatusReminder);

            var template = new DataTemplate();
            // The factory creates a fresh instance of the type each time the template is applied.
            var factory = new FrameworkElementFactory(templateType);
            template.VisualTree = factory;
            return template;
        }

        private static readonly IIdeRunModeIndicatorTemplateProvider UserInterfaceTemplateProvider;
    }
}
