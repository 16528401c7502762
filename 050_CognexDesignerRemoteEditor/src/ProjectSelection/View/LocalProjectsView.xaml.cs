/*
 * Shows local projects as an IView exported through composition, and is picked only when the view
 * model type is exactly LocalProjectsProvider. A double-click asks that provider to open its
 * selected project, and the projects grid takes keyboard focus once it loads.
 */
namespace Cognex.Designer.Remote.Editor.ProjectSelection.View {

    using System;
    using System.Composition;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using ViewModel;

    /// <summary>
    /// Interaction logic for LocalProjectsView.xaml
    /// </summary>
    [Export(typeof(IView))]
    public partial class LocalProjectsView : UserControl, IView {
        /// <summary>
        /// Initializes a new instance of the <see cref="LocalProjectsView"/> class.
        /// </summary>
        public LocalProjectsView() {
            InitializeComponent();
        }

        /// <inheritdoc />
        public bool Supports(Type viewModelType) => viewModelType == typeof(LocalProjectsProvider);

        private void OnProjectDoubleClicked(object sender, MouseButtonEventArgs e) {
            // If the DataContext is null or of another type, the pattern match fails and the
            // double-click does nothing.
            if (this.DataContext is LocalProjectsProvider localProjectsProvider) {
                // The provider's SelectedProject at the moment of the click is passed as it is.
                localProjectsProvider.RequestOpen(localProjectsProvider.SelectedProject);
            }
        }

        private void OnProjectsGridLoaded(object sender, RoutedEventArgs e) {
            // Focus goes to whichever element raised Loaded, and a sender that is not a UIElement
            // is ignored.
            var item = sender as UIElement;
            if (item is null) {
                return;
            }

            item.Focus();
        }
    }
}
