/*
 * Shows sample projects as an IView exported through composition, and is picked only when the view
 * model type is exactly SampleProjectsProvider and not a derived type. A double-click asks that
 * provider to open its selected project, and the projects grid takes keyboard focus once it loads.
 */
namespace Cognex.Designer.Remote.Editor.ProjectSelection.View
{

    using System;
    using System.Composition;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using ViewModel;

    /// <summary>
    /// Interaction logic for SampleProjectsView.xaml
    /// </summary>
    [Export(typeof(IView))]
    public partial class SampleProjectsView : UserControl, IView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SampleProjectsView"/> class.
        /// </summary>
        public SampleProjectsView()
        {
            this.InitializeComponent();
        }

        /// <inheritdoc />
        public bool Supports(Type viewModelType) => viewModelType == typeof(SampleProjectsProvider);

        private void OnProjectDoubleClicked(object sender, MouseButtonEventArgs e) {
            // If the DataContext is null or not a SampleProjectsProvider, the double-click is
            // ignored.
            if (this.DataContext is SampleProjectsProvider sampleProjectsProvider) {
                // The provider's SelectedProject at the moment of the click is passed unchanged.
                sampleProjectsProvider.RequestOpen(sampleProjectsProvider.SelectedProject);
            }
        }

        private void OnProjectsGridLoaded(object sender, RoutedEventArgs e) {
            // Focus goes to the element that raised Loaded, and any sender that is not a UIElement
            // is skipped.
            var item = sender as UIElement;
            if (item is null) {
                return;
            }

            item.Focus();
        }
    }
}
