/*
 * Modal dialog for choosing a type: the constructor creates a view model, makes it the DataContext
 * and hands it cancel and accept actions that set DialogResult to false or true. SelectedType and
 * SearchString read and write the view model directly, and ExcludeCondition is kept in sync with
 * the view model's property through a two-way binding. Tree selection changes are pushed into the
 * view model, and arrow keys move focus between the search box and the tree.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Cognex.Designer.Core.Internal.TypeLoader;

namespace Cognex.Designer.IDE.Controls.Internal.TypeBrowser
{
	public partial class ComplexTypeSearch : Window
	{
		/// <summary>
		/// Registered with empty metadata, so the value is null until set.
		/// </summary>
		public static readonly DependencyProperty ExcludeConditionProperty = DependencyProperty.Register("ExcludeCondition", typeof(Predicate<CustomTypeDefinition>), typeof(ComplexTypeSearch), new PropertyMetadata());

		public Predicate<CustomTypeDefinition> ExcludeCondition
		{
			get
			{
				return (Predicate<CustomTypeDefinition>)GetValue(ExcludeConditionProperty);
			}
			set
			{
				SetValue(ExcludeConditionProperty, value);
			}
		}

		public object SelectedType
		{
			get
			{
				return viewModel.SelectedItem;
			}
			set
			{
				viewModel.SetSelectedType(value);
			}
		}

		public string SearchString
		{
			get
			{
				return viewModel.SearchText;
			}
			set
			{
				viewModel.SearchText = value;
			}
		}

		public ComplexTypeSearch()
		{
			InitializeComponent();
			viewModel = new ComplexTypeSelectorViewModel();
			DataContext = viewModel;
			viewModel.CancelMethod = new Action(Cancel);
			viewModel.AcceptMethod = new Action(Accept);
			// Must run after viewModel is assigned, since the binding uses it as its Source.
			BindExcludeCondition();
		}

		private void BindExcludeCondition()
		{
			// The path resolves against viewModel, not DataContext, because Source is set
			// explicitly.
			Binding binding = new Binding("ExcludeCondition");
			binding.Source = viewModel;
			binding.Mode = BindingMode.TwoWay;
			SetBinding(ExcludeConditionProperty, binding);
		}

		private void SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			viewModel.SelectedItem = e.NewValue;
		}

		private void Cancel()
		{
			DialogResult = new bool?(false);
		}

		private void Accept()
		{
			DialogResult = new bool?(true);
		}

		private void TextBox_PreviewKeyUp(object sender, KeyEventArgs e)
		{
			// Focus moves to the tree only when it has at least one item.
			if (e.Key == Key.Down && TypesTreeView.Items.Count > 0)
			{
				TypesTreeView.Focus();
			}
		}

		private void TreeView_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			// Up returns focus to the search box only if the tree is empty or the first top-level
			// item is the selected one.
			if (e.Key == Key.Up && (TypesTreeView.Items.Count == 0 || TypesTreeView.Items[0] == viewModel.SelectedItem))
			{
				SearchTextBox.Focus();
			}
		}

		private ComplexTypeSelectorViewModel viewModel;
	}
}
