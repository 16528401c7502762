/*
 * Builds the preview template for acquisition view models at runtime, using the view type of an
 * optionally located provider or DefaultAcquisitionPreviewTemplate when none is available.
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
		private static readonly IAcquisitionPreviewTemplateProvider Provider;


		static AcquisitionPreviewTemplateSelector()
		{
			// In the designer the locator is not consulted, so Provider stays null and the default
			// view is used.
			if (WpfApplication.IsInDesignMode())
				return;

			Provider = Locator.Current.GetInstanceOrDefault<IAcquisitionPreviewTemplateProvider>();
		}

		public override DataTemplate SelectTemplate(object item, DependencyObject container)
		{
			// Items that are not preview view models get no template.
			if (!(item is IAcquisitionPreviewViewModel viewModel))
				return null;
			Type templateType = Provider?.ViewTemplateType
				?? typeof(DefaultAcquisitionPreviewTemplate);

			var factory = new FrameworkElementFactory(templateType);

			return new DataTemplate()
			{
				DataType = typeof(IAcquisitionPreviewViewModel),
				VisualTree = factory,
			};
		}
	}
}
