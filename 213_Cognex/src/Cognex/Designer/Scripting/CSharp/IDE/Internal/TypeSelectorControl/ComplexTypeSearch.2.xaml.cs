using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;
using Cognex.Designer.Themes.Controls;

namespace Cognex.Designer.Scripting.CSharp.IDE.Internal.TypeSelectorControl
{
	/// <summary>
	/// Interaction logic for ComplexTypeSearch.xaml
	/// </summary>
	public partial class ComplexTypeSearch : DesignerDialogWindow
	{
		private readonly ComplexTypeSelectorViewModel _mViewModel;

		public ComplexTypeSearch(ICSharpTypeProvider typeService)
		{
			InitializeComponent();

			// Setting DialogResult closes the window shown with ShowDialog, so cancel and accept
			// from the view model end the dialog.
			_mViewModel = new ComplexTypeSelectorViewModel(typeService) {CancelMethod = delegate { DialogResult = false; }};
			DataContext = _mViewModel;

			_mViewModel.AcceptMethod = () => DialogResult = true;

			// Must run after the view model is created, because the binding uses it as its source.
			BindExcludeCondition();
		}

		/// <summary>
		/// Gets or sets the condition to check if a type should be filtered out.
		/// </summary>
		/// <value>
		/// The condition to check if a type should be filtered out.
		/// </value>
		public Predicate<CustomTypeDefinition> ExcludeCondition
		{
			get { return (Predicate<CustomTypeDefinition>) GetValue(ExcludeConditionProperty); }
			set { SetValue(ExcludeConditionProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="ExcludeCondition"/> dependency property
		/// </summary>
		public static readonly DependencyProperty ExcludeConditionProperty = DependencyProperty.Register("ExcludeCondition", typeof (Predicate<CustomTypeDefinition>),
		    typeof (ComplexTypeSearch), new PropertyMetadata(null));


		/// <summary>
		/// Gets or sets the search string.
		/// </summary>
		/// <value>
		/// The search string.
		/// </value>
		public string SearchString
		{
			get { return _mViewModel.SearchText; }
			set { _mViewModel.SearchText = value; }
		}

		/// <summary>
		/// Gets or sets the selected type.
		/// </summary>
		/// <value>
		/// The selected type.
		/// </value>
		public object SelectedType
		{
			get { return _mViewModel.SelectedItem; }
			set { _mViewModel.SetSelectedType(value); }
		}

		private void SearchTextBox_PreviewKeyUp(object sender, KeyEventArgs e)
		{
			// KeyUp rather than KeyDown, so the text box has already processed the Down key before
			// focus moves to the tree.
			if (e.Key != Key.Down)
				return;
			// Focus stays in the search box when no types match, since an empty tree has nothing
			// to select.
			if (TypesTreeView.Items.Count <= 0)
				return;
			TypesTreeView.Focus();
		}

		private void TypesTreeView_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key != Key.Up)
				return;
			if (TypesTreeView.Items.Count == 0)
			{
				SearchTextBox.Focus();
			}
			else
			{
				// Up only returns to the search box from the first root item; on any other item
				// the tree handles Up itself.
				if (TypesTreeView.Items[0] != _mViewModel.SelectedItem)
					return;
				SearchTextBox.Focus();
			}
		}

		private void TypesTreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			_mViewModel.SelectedItem = e.NewValue;
		}

		private void BindExcludeCondition()
		{
			// The binding path reuses the dependency property's registered name, so the view model
			// must expose a property named ExcludeCondition; TwoWay lets a value set on the dialog
			// reach the view model and back.
			var binding = new Binding(ExcludeConditionProperty.Name)
			              	{
			              		Source = _mViewModel,
			              		Mode = BindingMode.TwoWay
			              	};

			SetBinding(ExcludeConditionProperty, binding);
		}
	}
}
