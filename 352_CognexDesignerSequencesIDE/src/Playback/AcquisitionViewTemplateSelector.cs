/*
 * Picks the WPF data template for acquisition view models, building it from a view type that an
 * application-registered provider supplies, or from the default view type when none is given.
 */
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.Sequences.IDE.Playback
{
	internal class AcquisitionViewTemplateSelector : DataTemplateSelector
	{
		#region Container
		private static readonly IAcquisitionViewTemplateProvider ViewTemplateProvider;
		#endregion

		#region Constructors
		static AcquisitionViewTemplateSelector()
		{
			// In design mode no provider is looked up, so it stays null and every template uses
			// the default view.
			if (WpfApplication.IsInDesignMode())
				return;

			ViewTemplateProvider = Locator.Current.GetInstanceOrDefault<IAcquisitionViewTemplateProvider>();
		}
		#endregion

		#region Public Methods
		public override DataTemplate SelectTemplate(object item, DependencyObject container)
		{
			// Other items get null.
			if (!(item is IAcquisitionViewModel))
				return null;

			var viewTemplate = ViewTemplateProvider?.ViewTemplateType;

			if (viewTemplate == null)
				viewTemplate = typeof(DefaultAcquisitionViewTemplate); // Backup API for when the application doesn't provide a visual template.

			// Each call builds a new template.
			return new DataTemplate
			{
				DataType = typeof(IAcquisitionViewModel),
				VisualTree = new FrameworkElementFactory(viewTemplate)
			};
		}
		#endregion
	}
}
