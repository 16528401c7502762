/*
 * Chooses the WPF data template for acquisition preview view models. A provider, looked up once
 * through the service locator, may supply the view type; otherwise the default preview control is
 * used. Each call for an item implementing IAcquisitionPreviewViewModel builds a new template
 * whose visual tree creates that view type. Any other item gets null.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Sequences.IDE.Playback.Preview
{
    internal class AcquisitionPreviewTemplateSelector : DataTemplateSelector
    {
        private static readonly IAcquisitionPreviewTemplateProvider AcquisitionPreviewTemplateProvider;

        static AcquisitionPreviewTemplateSelector()
        {
            // In design mode the locator is skipped, so the provider stays null and GetViewType
            // falls back to the default view.
            if (WpfApplication.IsInDesignMode())
                return;

            AcquisitionPreviewTemplateProvider = Locator.Current.GetInstanceOrDefault<IAcquisitionPreviewTemplateProvider>(null);
        }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is IAcquisitionPreviewViewModel)
            {
                var template = new DataTemplate { DataType = typeof(IAcquisitionPreviewViewModel) };
                var factory = new FrameworkElementFactory(GetViewType());
                template.VisualTree = factory;

                return template;
            }

            return null;
        }

        private static Type GetViewType()
        {
            var provider = AcquisitionPreviewTemplateProvider;
            return (provider != null ? provider.ViewTemplateType : null) ?? typeof(DefaultAcquisitionPreviewTemplate);
        }
    }
}
