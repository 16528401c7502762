/*
 * Exported view for CustomTemplateProjectsProvider. A double-click asks the view model to open its
 * selected project, and the element raising the second handler takes keyboard focus.
 */
using System;
using System.Composition;
using System.Windows.Controls;
using System.Windows.Input;
using Cognex.Designer.Remote.Editor.ProjectSelection.ViewModel;

namespace Cognex.Designer.Remote.Editor.ProjectSelection.View {
    /// <summary>
    /// Interaction logic for CustomTemplateProjectsView.xaml
    /// </summary>
    [Export(typeof(IView))]
    public partial class CustomTemplateProjectsView : UserControl, IView {
        public CustomTemplateProjectsView() {
            InitializeComponent();
        }

        /// <summary>
        /// Only the exact provider type matches.
        /// </summary>
        public bool Supports(Type viewModelType) {
            return viewModelType == typeof(CustomTemplateProjectsProvider);
        }
        
        void OnDoubleClick(object sender, MouseButtonEventArgs e) {
            // When DataContext is null or another type, the double-click does nothing.
            CustomTemplateProjectsProvider viewModel = DataContext as CustomTemplateProjectsProvider;
            if (viewModel != null) {
                viewModel.RequestOpen(viewModel.SelectedProject);
            }
        }
        
        void OnFocusOnObjCreated(object sender, System.Windows.RoutedEventArgs e) {
            // Senders that are not UIElements are ignored.
            System.Windows.UIElement uiElement = sender as System.Windows.UIElement;
            if (sender is System.Windows.UIElement) {
                uiElement.Focus();
            }
        }
    }
}
