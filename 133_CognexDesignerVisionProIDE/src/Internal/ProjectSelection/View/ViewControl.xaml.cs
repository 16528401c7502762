/*
 * Hosts the view that the service locator's ViewLocator finds for the runtime type of the
 * DataContext, replacing Content whenever a non-null DataContext arrives.
 */
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;
namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.View
{

	public partial class ViewControl : UserControl
	{
		public ViewControl()
		{
			InitializeComponent();
			if (!WpfApplication.IsInDesignMode())
			{
				DataContextChanged += ViewControl_DataContextChanged;
			}
		}

		private void ViewControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// A null DataContext leaves the previously shown view in place instead of clearing
			// Content.
			if (e.NewValue != null)
			{
				var viewType = e.NewValue.GetType();
				var viewLocator = Locator.Current.GetInstance<ViewLocator>();
				var view = viewLocator.FindView(viewType);
				Content = view;
			}
		}
	}
}
