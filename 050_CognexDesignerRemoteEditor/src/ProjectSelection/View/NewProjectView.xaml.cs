namespace Cognex.Designer.Remote.Editor.ProjectSelection.View {
    using System;
    using System.Composition;
    using System.Windows.Controls;
    using ViewModel;

    /// <summary>
    /// Interaction logic for NewProjectView.xaml
    /// </summary>
    [Export(typeof(IView))]
    public partial class NewProjectView : UserControl, IView {
        /// <inheritdoc />
        public bool Supports(Type viewModelType) => viewModelType == typeof(NewProjectViewModel);
    }
}
