/*
 * Shows a dialog for searching and picking a type, with search text, selection and filtering all
 * held in a ComplexTypeSelectorViewModel built from the given type provider. The constructor makes
 * the view model the DataContext and gives it accept and cancel callbacks, which close the dialog
 * with a true or false result. It also binds the window's ExcludeCondition two-way to the view
 * model's. Key handlers let the arrow keys move focus between the search box and the type tree.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Data;
using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;
using Cognex.Designer.Themes.Controls;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Scripting.CSharp.IDE.Internal.TypeSelectorControl
{
    /// <summary>
    /// Interaction logic for ComplexTypeSearch.xaml
    /// </summary>
    public partial class ComplexTypeSearch : DesignerDialogWindow, IComponentConnector
    {
        private readonly ComplexTypeSelectorViewModel viewModel;

        /// <summary>
        /// Registered as a dependency property so the exclusion predicate can be bound; it defaults
        /// to null.
        /// </summary>
        public static readonly DependencyProperty ExcludeConditionProperty = DependencyProperty.Register(
            "ExcludeCondition",
            typeof(Predicate<CustomTypeDefinition>),
            typeof(ComplexTypeSearch),
            new PropertyMetadata(null));

        public ComplexTypeSearch(ICSharpTypeProvider typeService)
        {
            InitializeComponent();
            
            viewModel = new ComplexTypeSelectorViewModel(typeService);
            DataContext = viewModel;
            // Setting DialogResult closes a window opened with ShowDialog and becomes its return
            // value.
            viewModel.CancelMethod = CancelView;
            viewModel.AcceptMethod = AcceptView;
            // The two-way binding forwards a predicate set on the window to the view model and
            // reflects the view model's changes back.
            Binding exlcudeConditionBinding = new Binding("ExcludeCondition") {Source = viewModel};
            exlcudeConditionBinding.Mode = BindingMode.TwoWay;
            BindingOperations.SetBinding(this, ExcludeConditionProperty, exlcudeConditionBinding);
        }

        public Predicate<CustomTypeDefinition> ExcludeCondition
        {
            get { return (Predicate<CustomTypeDefinition>)GetValue(ExcludeConditionProperty); }
            set
            {
                SetValue(ExcludeConditionProperty, value);
            }
        }

        public string SearchString
        {
            get { return viewModel.SearchText; }
            set { viewModel.SearchText = value; }
        }

        public object SelectedType
        {
            get { return viewModel.SelectedItem; }
            set { viewModel.SetSelectedType(value); }
        }

        private void AcceptView()
        {
            DialogResult = true;
        }

        private void CancelView()
        {
            DialogResult = false;
        }

        private void SearchTextBox_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            // Down arrow moves focus into the tree only if it has items to select.
            if (e.Key == Key.Down && TypesTreeView.Items.Count > 0)
            {
                TypesTreeView.Focus();
            }
        }

        private void TypesTreeView_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Up arrow returns to the search box when the tree is empty or its first item is
            // selected, since there is nothing above it.
            if (e.Key == Key.Up && (TypesTreeView.Items.Count == 0 || TypesTreeView.Items[0] == viewModel.SelectedItem))
            {
                SearchTextBox.Focus();
            }
        }

        private void TypesTreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // WPF's TreeView.SelectedItem cannot be set from outside, so the selection is copied
            // into the view model here.
            viewModel.SelectedItem = e.NewValue;
        }
    }
}
