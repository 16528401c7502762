/*
 * Shows a view model in a modal, centered window whose content is the view that ViewLocator finds
 * for the view model's type. If the view model implements IRequestClose, its RequestClose event
 * sets DialogResult and closes the window. ShowDialog is the entry point.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;
namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.View
{
	public partial class ViewDialog : Window
	{
		private IRequestClose _viewModel;

		public ViewDialog()
		{
			InitializeComponent();
			Loaded += ViewDialog_Loaded;
			DataContextChanged += ViewDialog_DataContextChanged;
			WindowHelper.HideMinimizeMaximizeButtons(this);
		}

		public static bool? ShowDialog(object viewModel, string title = null)
		{
			var viewDialog = new ViewDialog { Title = title ?? "", DataContext = viewModel};
			return WindowManager.ShowCenteredDialog(viewDialog);
		}

		private void ViewModel_RequestClose(object sender, RequestCloseEventArgs e)
		{
			DialogResult = e.DialogResult;
			Close();
		}

		private void AddViewModelCloseRequested(object viewModel)
		{
			// Unsubscribe from the previous view model first so it can no longer close this
			// dialog. A view model without IRequestClose leaves _viewModel null.
			if (_viewModel != null)
				_viewModel.RequestClose -= ViewModel_RequestClose;

			_viewModel = viewModel as IRequestClose;

			if (_viewModel != null)
				_viewModel.RequestClose += ViewModel_RequestClose;
		}

		private void ViewDialog_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			AddViewModelCloseRequested(e.NewValue);

			if (e.NewValue != null)
			{
				var viewType = e.NewValue.GetType();
				var viewLocator = Locator.Current.GetInstance<ViewLocator>();
				var view = viewLocator.FindView(viewType);
				Content = view;
			}
		}

		private void ViewDialog_Loaded(object sender, RoutedEventArgs e)
		{
			// Once loaded, moves keyboard focus to the next element in tab order so the dialog
			// opens ready for input.
			var focusRequest = new TraversalRequest(FocusNavigationDirection.Next);
			MoveFocus(focusRequest);
		}

	}
}
