namespace Cognex.Designer.Remote.Editor.ProjectSelection.View {
    using System;
    using System.Composition;
    using System.Windows.Controls;
    using ViewModel;

    /// <summary>
    /// Interaction logic for ProjectSelectorView.xaml
    /// </summary>
    [Export(typeof(IView))]
    public partial class ProjectSelectorView : UserControl, IView {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectSelectorView"/> class.
        /// </summary>
        public ProjectSelectorView() {
            // Builds the XAML tree; the view is created through its System.Composition export as
            // an IView.
            InitializeComponent();
        }

        /// <inheritdoc />
        public bool Supports(Type viewModelType) => viewModelType == typeof(ProjectSelectorViewModel);
    }
}
